// Stand-in for the Unity engine (not Unity itself): the components and assets the scripts use. Nothing
// is drawn or heard; each keeps what it was told, for the host to read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component { }

	// Made by the host, which sends OnCollisionEnter itself.
	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Collider otherCollider;
	}

	public class RequireComponent : System.Attribute
	{
		public RequireComponent(System.Type requiredComponent) { }
	}

	// An axis-aligned box around its object's position, for Physics.Raycast.
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class CharacterController : Collider
	{
		public bool isGrounded;	// what the host's scene says

		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Host.All().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
		}
	}

	public class GUITexture : Behaviour
	{
		public Color color;
	}

	public class GUIText : Behaviour { }

	public class Renderer : Behaviour
	{
		public Material material = new Material();
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public Color startColor, endColor;
		public float startWidth, endWidth;

		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Shader shader;
		public Texture mainTexture;

		public void SetTexture(string propertyName, Texture texture) { mainTexture = texture; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Shader : Object { }

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, isPlaying;
		public float volume = 1;
		public List<AudioClip> oneShots = new List<AudioClip>();	// what PlayOneShot played

		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }

		// Plays the clip from a new object at the position, removed once the clip has run.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			GameObject one = new GameObject("One shot audio");
			one.transform.position = position;
			AudioSource source = one.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
			Destroy(one, clip.length);
		}
	}

	// Plays a named state until its length, at its speed, has passed; the host sets the lengths.
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState current;	// the state played last
		float startTime;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
					states[name] = new AnimationState { name = name };
				return states[name];
			}
		}

		public bool isPlaying { get { return current != null && (Time.timeSinceLevelLoad - startTime) * current.speed < current.length; } }

		public void Play(string animation)
		{
			current = this[animation];
			startTime = Time.timeSinceLevelLoad;
		}
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1, length;
	}
}
