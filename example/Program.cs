/*
 * Builds one level out of GameObjects and components, then runs it frame by frame. Each turn of
 * the loop in Main sets that frame's Input, applies gravity and ground contact to the player's
 * Rigidbody in Fall, runs Host.Frame, then sends OnTriggerEnter from Triggers. The loop stops once
 * loadedLevel leaves 1, or after frame 999. Watch prints a value only when it changed, keeping the
 * last strings in seen. The touching set makes each contact report once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the host's part for one level, as the level's scene and Unity would: creates its objects, then
/// plays it with scripted input through the stand-in's frame loop, and lists the saved scores. Art and
/// sounds are blank placeholders.
/// </summary>
public static class Program
{
	static int frame;
	static Dictionary<string, string> seen = new Dictionary<string, string>();
	/// <summary>
	/// Pairs that overlapped when Triggers last ran; Tuple compares its items, so a new
	/// Tuple.Create of the same two objects finds the entry.
	/// </summary>
	static HashSet<Tuple<GameObject, GameObject>> touching = new HashSet<Tuple<GameObject, GameObject>>();

	/// <summary>
	/// The box is centred on the position: Ground at x 7.5 with width 25 spans x -5 to 20 and y -1
	/// to 0, and Platform spans x 21.5 to 33, leaving a 1.5 gap.
	/// </summary>
	static GameObject Make(string name, float x, float y, float width, float height)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, 0);
		made.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
		return made;
	}

	// A prefab: kept out of the scene, copied in by Instantiate.
	static GameObject Prefab(GameObject made)
	{
		// The GameObject constructor adds each object to Host.scene; removing it keeps the prefab
		// out of Host.All, so it gets no frame messages and Raycast misses it.
		Host.scene.Remove(made);
		return made;
	}

	static LaserGun Gun(GameObject owner, GameObject onHit)
	{
		GameObject laser = Prefab(new GameObject("Laser"));
		laser.AddComponent<LineRenderer>();
		laser.AddComponent<Laser>();
		onHit.AddComponent<ExplosionScript>().explosionPrefab = Prefab(new GameObject("Explosion"));
		GameObject gunObject = new GameObject(owner.name + " gun");
		gunObject.transform.parent = owner.transform;
		gunObject.transform.localPosition = new Vector3(0, 0.2f, 0);
		LaserGun gun = gunObject.AddComponent<LaserGun>();
		gun.gunPoint = gunObject.transform;
		gun.laserRender = laser;
		gun.onHit = onHit;
		gun.shotClip = new AudioClip { length = 0.5f };
		return gun;
	}

	static GameObject Hit(float damage)
	{
		GameObject hit = Prefab(Make("Hit", 0, 0, 0.5f, 0.5f));
		hit.AddComponent<Damager>().damageToDo = damage;
		return hit;
	}

	public static void Main()
	{
		// Comes before any object is made, as it destroys the whole scene; it also zeroes
		// timeSinceLevelLoad and sets the level the loop tests.
		Application.LoadLevel(1);
		Make("Ground", 7.5f, -0.5f, 25, 1);
		Make("Platform", 27.25f, -0.5f, 11.5f, 1);
		GameObject player = Make("Player", 0, 0.5f, 1, 1);
		player.tag = "Player";
		Rigidbody body = player.AddComponent<Rigidbody>();
		EntityStats stats = player.AddComponent<EntityStats>();
		player.AddComponent<Damageable>().hurtAudio = new AudioClip();
		player.AddComponent<CharactersController>().jumpSpeed = 5;
		FadeController fades = player.AddComponent<FadeController>();
		LaserGun playerGun = Gun(player, Hit(10));

		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraFollow>().targetTransform = player.transform;

		GameObject creature = Make("Creature", 27, 0.8f, 1, 1.6f);
		creature.AddComponent<EntityStats>();
		creature.AddComponent<Damageable>();
		Animation creatureAnimation = creature.AddComponent<Animation>();
		foreach (string state in new[] { "Run", "Idle", "Shoot1" })
			creatureAnimation[state].length = 0.3f;
		creature.AddComponent<CreatureAim>();
		creature.AddComponent<PlatformMovement>();
		LaserGun creatureGun = Gun(creature, Hit(1));

		GameObject spikes = Make("Spikes", 25.5f, -0.2f, 1, 0.5f);
		spikes.AddComponent<Damager>();
		Animation spikesAnimation = spikes.AddComponent<Animation>();
		spikesAnimation["GoInside"].length = spikesAnimation["GoOutside"].length = 0.5f;
		FollowingSpikes spikesScript = spikes.AddComponent<FollowingSpikes>();

		Make("Death pit", 35, -4, 4, 1).AddComponent<DeathPitFaller>().target = player;
		new GameObject("Falldown plane").AddComponent<FalldownPlane>();
		GameObject backdrop = new GameObject("Backdrop");
		backdrop.AddComponent<Renderer>();
		backdrop.AddComponent<Fade>().myType = VisibleTypes.Ground;
		FadeMusic music = new GameObject("Music").AddComponent<FadeMusic>();
		music.clipUpper = music.clipGround = music.clipLower = music.clipEnemy = music.clipNone = new AudioClip();

		GameObject hudObject = new GameObject("HUD");
		GameObject timeText = new GameObject("Time");
		timeText.AddComponent<GUIText>();
		timeText.transform.parent = hudObject.transform;
		HUD hud = hudObject.AddComponent<HUD>();
		hud.healthBarSize = 10;
		ScoreGUI scoreGUI = new GameObject("Score").AddComponent<ScoreGUI>();
		scoreGUI.hud = hudObject;
		scoreGUI.enabled = false;
		new GameObject("Pause").AddComponent<Pause>();

		// EndFrame never clears axes, so the player runs right at 5 units a second, 0.1 per frame,
		// until past x 35.
		Input.axes["Horizontal"] = 1;
		int step = 0;
		string[] answers = { "Ada", "happy" };
		for (frame = 1; Application.loadedLevel == 1 && frame < 1000; frame++)
		{
			// The player runs right, jumps the gap, shoots while the creature is ahead and stops over the pit.
			if (frame == 175) Input.down.Add("Jump");
			// Held entries stay until removed, so Fire1 is held for frames 228 to 239; Jump in
			// down lasts one frame.
			if (frame == 228) Input.held.Add("Fire1");
			if (frame == 240) Input.held.Remove("Fire1");
			if (player.transform.position.x > 35) Input.axes["Horizontal"] = 0;
			// On the score screen: click the name field and type, then the feeling field, then press the button.
			if (scoreGUI.enabled && frame % 5 == 0 && step < 5)
			{
				// On the 800 by 600 screen left is 320 and top 240: step 0 clicks (450, 250), step
				// 1 types Ada, step 2 clicks (450, 290), step 3 types happy, step 4 clicks (330,
				// 330).
				float left = Screen.width / 2.5f, top = Screen.height / 2.5f;
				Input.mouseButtonDown = step % 2 == 0;
				Input.mousePosition = step < 4 ? new Vector3(left + 130, top + 10 + 20 * step, 0) : new Vector3(left + 10, top + 90, 0);
				Input.inputString = step % 2 == 1 ? answers[step / 2] : "";
				step++;
			}
			// Host.Frame moves the body by its velocity before Update, so Fall's velocity counts
			// this frame and a jump set in Update counts from the next.
			Fall(body);
			Host.Frame();
			Triggers();

			if (frame % 25 == 0)
				Console.WriteLine("frame {0}: player {1}, fade {2}, score {3}, health {4}", frame, player.transform.position, fades.visibleTypes, hud.getScore(), stats.health);
			Watch("creature faces", (creature.transform.rotation * Vector3.forward).z > 0 ? "right" : "left");
			Watch("creature plays", creatureAnimation.current.name);
			Watch("creature aiming line shown", creature.GetComponent<LineRenderer>().enabled);
			Watch("creature fired at time", creatureGun.lastShotTime);
			Watch("player fired at time", playerGun.lastShotTime);
			Watch("player health", stats.health);
			Watch("kills", hud.kills);
			Watch("spikes inside", spikesScript.inside);
			Watch("score screen shown", scoreGUI.enabled);
		}
		Console.WriteLine("level {0} loaded; the scores in Assets/score.xml:", Application.loadedLevel);
		foreach (Score score in new XMLParser().LoadScore())
			Console.WriteLine("{0}. {1}: {2} ({3})", score.id, score.name, score.score, score.feeling);
	}

	static void Watch(string what, object value)
	{
		string old;
		if (seen.TryGetValue(what, out old) && old != value.ToString())
			Console.WriteLine("frame {0}: {1} {2}", frame, what, value);
		seen[what] = value.ToString();
	}

	// The host's physics for the player: gravity, and the ground below holds it up.
	static void Fall(Rigidbody body)
	{
		Vector3 velocity = body.velocity;
		RaycastHit ground;
		// Not while rising, so a jump is kept; the reach is 0.55 plus this frame's drop, 0.59 at
		// -2 per second, and the player's own box is skipped because the ray starts inside it.
		if (velocity.y <= 0 && Physics.Raycast(body.transform.position, Vector3.down, out ground, 0.55f - velocity.y * Time.deltaTime))
		{
			body.transform.position = ground.point + new Vector3(0, 0.5f, 0);
			velocity.y = 0;
		}
		else
			velocity.y += Physics.gravity.y * Time.deltaTime;
		body.velocity = velocity;
	}

	// The host's triggers: a Damager or the death pit that starts to overlap a Damageable gets OnTriggerEnter.
	static void Triggers()
	{
		Damageable[] bodies = Host.scene.SelectMany(g => g.GetComponentsInChildren<Damageable>()).ToArray();
		// Only root objects are tried as triggers; ToArray takes a snapshot so a handler adding to
		// the scene cannot change the list mid-loop.
		foreach (GameObject trigger in Host.scene.Where(g => g.GetComponent<Damager>() || g.GetComponent<DeathPitFaller>()).ToArray())
			foreach (Damageable body in bodies)
			{
				Tuple<GameObject, GameObject> pair = Tuple.Create(trigger, body.gameObject);
				BoxCollider a = trigger.GetComponent<BoxCollider>(), b = body.GetComponent<BoxCollider>();
				// Each axis needs a centre gap of at most half the summed sizes: spikes at y -0.2,
				// height 0.5, and the player at y 0.5, height 1, give 0.7 against 0.75.
				bool overlap = Enumerable.Range(0, 3).All(i => Math.Abs(a.transform.position[i] - b.transform.position[i]) <= (a.size[i] + b.size[i]) / 2);
				// Leaving drops the pair so re-entry fires again; Add is false while the pair
				// stays, so a lasting overlap sends one message.
				if (!overlap)
					touching.Remove(pair);
				else if (touching.Add(pair))
					trigger.SendMessage("OnTriggerEnter", b);
			}
	}
}
