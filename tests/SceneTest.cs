using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene of the stand-in with no input, and plays it with the frame loop.
public abstract class SceneTest
{
	protected SceneTest()
	{
		Application.LoadLevel(1);
		Input.axes.Clear();
		Input.held.Clear();
		Input.down.Clear();
		Input.mouseButtonDown = false;
	}

	protected static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
			Host.Frame();
	}

	protected static void AssertNear(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.001f, expected + " expected, " + actual + " found");
	}

	protected static GameObject Box(string name, float x, float y, float width = 1, float height = 1)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, 0);
		made.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
		return made;
	}

	protected static GameObject Prefab(GameObject made)
	{
		Host.scene.Remove(made);
		return made;
	}

	protected static GameObject Player(float x, float y)
	{
		GameObject player = Box("Player", x, y);
		player.tag = "Player";
		player.AddComponent<Rigidbody>();
		player.AddComponent<EntityStats>();
		player.AddComponent<Damageable>();
		return player;
	}

	// A laser gun at the owner's centre with its laser and on-hit prefabs; its shots need a main camera.
	protected static LaserGun Gun(GameObject owner)
	{
		GameObject camera = new GameObject("Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		GameObject gunObject = new GameObject("Gun");
		gunObject.transform.parent = owner.transform;
		gunObject.transform.position = owner.transform.position;
		LaserGun gun = gunObject.AddComponent<LaserGun>();
		gun.gunPoint = gunObject.transform;
		gun.laserRender = Prefab(new GameObject("Laser"));
		gun.laserRender.AddComponent<LineRenderer>();
		gun.laserRender.AddComponent<Laser>();
		gun.onHit = Prefab(new GameObject("Hit"));
		gun.shotClip = new AudioClip { length = 1 };
		return gun;
	}

	// A creature standing 0.8 above the ground at x; the player must be in the scene first.
	protected static GameObject Creature(float x)
	{
		GameObject creature = Box("Creature", x, 0.8f, 1, 1.6f);
		creature.AddComponent<Animation>();
		creature.AddComponent<CreatureAim>();
		creature.AddComponent<PlatformMovement>();
		return creature;
	}

	// The HUD and its score screen, disabled until the game ends; the player must be in the scene first.
	protected static HUD Hud()
	{
		GameObject hud = new GameObject("HUD");
		ScoreGUI score = new GameObject("Score").AddComponent<ScoreGUI>();
		score.hud = hud;
		score.enabled = false;
		return hud.AddComponent<HUD>();
	}

	// Works in a folder of its own, with Assets/score.xml holding the text.
	protected static void ScoreFile(string text)
	{
		string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(Path.Combine(folder, "Assets"));
		Directory.SetCurrentDirectory(folder);
		File.WriteAllText("Assets/score.xml", text);
	}

	protected static void Click(float x, float y)
	{
		Input.mouseButtonDown = true;
		Input.mousePosition = new Vector3(x, y, 0);
		Run(1);
	}
}
