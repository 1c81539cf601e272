// Stand-in for the Unity engine (not Unity itself): time, input set by the host, ray casts against
// box colliders, immediate-mode GUI kept for the host to read, and level loading.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime = 0.02f;
		public static float timeSinceLevelLoad;
	}

	// Set by the host; what goes down lasts one frame.
	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<string> held = new HashSet<string>();	// keys and buttons held
		public static HashSet<string> down = new HashSet<string>();	// buttons pressed this frame
		public static bool mouseButtonDown;	// the left button pressed this frame
		public static Vector3 mousePosition;	// in GUI coordinates
		public static string inputString = "";	// typed this frame

		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0; }
		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }

		internal static void EndFrame()
		{
			down.Clear();
			mouseButtonDown = false;
			inputString = "";
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
		public static bool lockCursor;
	}

	public static class Debug
	{
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Application
	{
		public static int loadedLevel;

		// Empties the scene; the new level's time starts from zero.
		public static void LoadLevel(int index)
		{
			foreach (GameObject g in Host.scene.ToArray())
				Object.DestroyNow(g);
			Host.destroys.Clear();
			loadedLevel = index;
			Time.timeSinceLevelLoad = 0;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = float.PositiveInfinity)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, distance);
		}

		// The nearest box the ray enters within the distance; a box around the origin is not hit.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = distance };
			foreach (BoxCollider box in Host.Components<BoxCollider>())
			{
				float enter = 0, exit = hitInfo.distance;
				for (int i = 0; i < 3; i++)
				{
					float low = box.transform.position[i] - box.size[i] / 2 - ray.origin[i], high = low + box.size[i];
					if (ray.direction[i] == 0)
					{
						if (low > 0 || high < 0) exit = -1;
						continue;
					}
					float t1 = low / ray.direction[i], t2 = high / ray.direction[i];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter > 0 && enter <= exit)
				{
					hitInfo.distance = enter;
					hitInfo.collider = box;
				}
			}
			hitInfo.point = ray.origin + ray.direction * hitInfo.distance;
			return hitInfo.collider;
		}
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color contentColor = Color.white;
		public static List<Rect> boxes = new List<Rect>();	// drawn by Box this frame
		public static List<string> labels = new List<string>();	// drawn by Label this frame
		static int control, focus;

		internal static void Begin()
		{
			boxes.Clear();
			labels.Clear();
			control = 0;
		}

		public static void Box(Rect position, string text) { boxes.Add(position); }
		public static void Label(Rect position, string text) { labels.Add(text); }
		public static bool Button(Rect position, string text) { return Input.GetMouseButtonDown(0) && position.Contains(Input.mousePosition); }

		// Takes the focus when the mouse button goes down inside it; adds the typed text while focused.
		public static string TextField(Rect position, string text)
		{
			control++;
			if (Button(position, text))
				focus = control;
			return focus == control ? text + Input.inputString : text;
		}
	}

	public class GUISkin { public GUIStyle box = new GUIStyle(); }
	public class GUIStyle { public GUIStyleState normal = new GUIStyleState(); }
	public class GUIStyleState { public Texture2D background; }

	public static class GUILayout
	{
		public static void Label(string text) { GUI.labels.Add(text); }
		public static float HorizontalSlider(float value, float leftValue, float rightValue) { return Mathf.Clamp(value, leftValue, rightValue); }
	}
}
