// Stand-in for the Unity engine (not Unity itself): the objects of a scene, and the frame loop that
// the host runs to play them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }

		// As in Unity, a destroyed object is equal to null and false.
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? (object)a == (object)b : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static T FindObjectOfType<T>() where T : Object
		{
			return Host.Components<T>().FirstOrDefault();
		}

		// Copies the object, its components (fields copied) and children into the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here; a Component original throws
			// InvalidCastException, while Unity copies its object and returns the copied
			// component. Fields are shallow copies, arrays aside, so references to objects inside
			// the copied hierarchy still point into the original, where Unity points them at the
			// copy.
			GameObject copy = Copy((GameObject)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in copy.GetComponentsInChildren<Component>())
				c.Call("Awake", null);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.active = original.active;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components.Skip(1))
			{
				Component clone = (Component)c.MemberwiseClone();
				foreach (FieldInfo f in clone.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (f.GetValue(clone) is Array array)
						f.SetValue(clone, array.Clone());
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}

		// Removes the object once delay seconds have passed, at the end of that frame.
		public static void Destroy(Object obj, float delay = 0f)
		{
			Host.destroys.Add(Tuple.Create(obj, Time.timeSinceLevelLoad + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject g)
			{
				foreach (GameObject o in g.Tree(false))
				{
					o.destroyed = true;
					o.components.ForEach(c => c.destroyed = true);
				}
				if (g.transform.parent) g.transform.parent.children.Remove(g.transform);
				else Host.scene.Remove(g);
			}
			else
			{
				obj.destroyed = true;
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Type.GetType("UnityEngine." + className)); }

		Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			c.Call("Awake", null);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return Tree(true).SelectMany(g => g.components).OfType<T>().ToArray(); }

		// This object and those below it, the inactive ones left out if asked.
		internal IEnumerable<GameObject> Tree(bool activeOnly)
		{
			if (activeOnly && !active) return new GameObject[0];
			return new[] { this }.Concat(transform.children.ToArray().SelectMany(t => t.gameObject.Tree(activeOnly)));
		}

		// Calls the method on each component that has it; the host delivers collisions and mouse events so.
		public void SendMessage(string methodName, object value)
		{
			// A message that no component has is ignored silently, while Unity's SendMessage logs
			// an error by default when nothing receives it.
			foreach (Component c in components.ToArray())
				c.Call(methodName, value);
		}

		/// <summary>
		/// Compares the whole name only, while Unity's Find also takes a path with slashes through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Host.All().FirstOrDefault(g => g.name == name); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.All().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

		internal void Call(string method, object argument)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { argument });
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		Transform parentTransform;
		public List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// Keeps the world position and rotation, as in Unity.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform) parentTransform.children.Remove(this);
				else Host.scene.Remove(gameObject);
				parentTransform = value;
				if (value) value.children.Add(this);
				else Host.scene.Add(gameObject);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parentTransform ? parentTransform.position + parentTransform.rotation * localPosition : localPosition; }
			set { localPosition = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position) : value; }
		}

		public Quaternion rotation
		{
			get { return parentTransform ? parentTransform.rotation * localRotation : localRotation; }
			set { localRotation = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * value : value; }
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}

	// The host's part: the level's root objects and the frame loop.
	public static class Host
	{
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<Tuple<Object, float>> destroys = new List<Tuple<Object, float>>();

		// The active objects of the scene.
		internal static IEnumerable<GameObject> All() { return scene.ToArray().SelectMany(g => g.Tree(true)); }

		internal static IEnumerable<T> Components<T>() { return All().SelectMany(g => g.components).OfType<T>(); }

		// Runs one frame: Start once before a behaviour's first message, then FixedUpdate, the
		// rigidbodies' motion, Update and OnGUI; behaviours made during the frame get their Start at its
		// end. Then the destroys that are due, and the frame's input is cleared.
		public static void Frame()
		{
			Time.timeSinceLevelLoad += Time.deltaTime;
			MonoBehaviour[] behaviours = Components<MonoBehaviour>().ToArray();
			foreach (string message in new[] { "FixedUpdate", "Update", "OnGUI", "Start" })
			{
				// Rigidbodies only move by their velocity here, with no gravity or collisions,
				// unlike Unity's physics.
				if (message == "Update")
					foreach (Rigidbody body in Components<Rigidbody>())
						body.transform.position += body.velocity * Time.deltaTime;
				if (message == "OnGUI")
					GUI.Begin();
				if (message == "Start")
					behaviours = Components<MonoBehaviour>().ToArray();
				foreach (MonoBehaviour b in behaviours)
				{
					if (!b.enabled || b.destroyed)
						continue;
					if (!b.started)
					{
						b.started = true;
						b.Call("Start", null);
					}
					if (message != "Start")
						b.Call(message, null);
				}
			}
			foreach (Tuple<Object, float> due in destroys.Where(d => d.Item2 <= Time.timeSinceLevelLoad).ToArray())
			{
				destroys.Remove(due);
				Object.DestroyNow(due.Item1);
			}
			Input.EndFrame();
		}
	}
}
