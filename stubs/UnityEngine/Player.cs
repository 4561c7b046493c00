// A stand-in for the Unity 4 engine, not the engine: a minimal player loop and the static classes
// that the game's scripts call. What a device would give (screen, touches, keys, tilt, the GUI
// button clicked) is set by the host through internal members; GUI and gizmo calls are logged.
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	internal static class PlayerLoop
	{
		internal static List<Component> components = new List<Component>();
		internal static List<string> log = new List<string>();

		// Awake for every new behaviour, then Start, before its first Update.
		internal static void Frame()
		{
			log.Clear();
			Application.isPlaying = true;
			foreach (MonoBehaviour b in Behaviours())
			{
				if (!b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake");
				}
			}
			foreach (MonoBehaviour b in Behaviours())
			{
				if (!b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			if (Time.timeScale != 0)
			{
				// Unity calls FixedUpdate zero or more times per frame, once for each fixed step
				// of game time that has passed; this stub calls it exactly once per frame, and not
				// at all while timeScale is zero.
				SendAll("FixedUpdate");
			}
			SendAll("Update");
			SendAll("LateUpdate");
			SendAll("OnGUI");
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
		}

		internal static void EditorPass()
		{
			log.Clear();
			Application.isPlaying = false;
			SendAll("OnDrawGizmos");
		}

		internal static void LoadLevel()
		{
			components.Clear();
			Time.timeSinceLevelLoad = 0;
			Application.levelToLoad = -1;
		}

		static List<MonoBehaviour> Behaviours()
		{
			return components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c);
		}

		static void SendAll(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.enabled && b.active)
				{
					Send(b, message);
				}
			}
		}

		static void Send(MonoBehaviour b, string message)
		{
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
			{
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		internal static string Number(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
	}

	public static class Input
	{
		internal static List<Touch> touchList = new List<Touch>();
		internal static List<string> keysDown = new List<string>();

		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static Vector3 acceleration { get; internal set; }

		public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
	}

	public static class Screen
	{
		/// <summary>
		/// Unity reports the device's real resolution; here the size starts at 1920 by 1080 and
		/// changes only when the host sets it.
		/// </summary>
		public static int width { get; internal set; } = 1920;
		public static int height { get; internal set; } = 1080;
	}

	public static class Time
	{
		internal const float step = 0.02f;
		public static float timeScale = 1;

		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		/// <summary>
		/// Unity measures deltaTime from the real frame time; here it is always the 0.02 step times
		/// timeScale, so a paused frame has a deltaTime of zero.
		/// </summary>
		public static float deltaTime { get { return step * timeScale; } }
		public static float fixedDeltaTime { get { return step; } }
	}

	public static class Application
	{
		internal static int levelToLoad = -1;

		public static bool isPlaying { get; internal set; }

		// The host loads the level after the frame.
		public static void LoadLevel(int index) { levelToLoad = index; }
	}

	public static class Debug
	{
		public static void Log(object message) { PlayerLoop.log.Add("Log " + message); }
		public static void LogError(object message) { PlayerLoop.log.Add("Error " + message); }
	}

	public static class GUI
	{
		internal static string clicked;
		public static GUISkin skin;
		public static Matrix4x4 matrix;

		public delegate void WindowFunction(int id);

		// A control is clicked when its label, line breaks as spaces, is the one the host clicked.
		internal static bool Clicked(string kind, string text)
		{
			text = text.Replace("\r\n", " ").Replace('\n', ' ');
			PlayerLoop.log.Add(kind + " " + text);
			return text == clicked;
		}

		public static void Label(Rect position, string text) { PlayerLoop.log.Add("Label " + text); }
		public static bool Button(Rect position, string text) { return Clicked("Button", text); }

		public static void DrawTexture(Rect position, Texture2D image)
		{
			PlayerLoop.log.Add("DrawTexture " + image.name + " " + position);
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			PlayerLoop.log.Add("Window " + text);
			func(id);
			return clientRect;
		}
	}

	public class GUILayoutOption { }

	public static class GUILayout
	{
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static void Space(float pixels) { }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

		public static void Label(string text, params GUILayoutOption[] options) { PlayerLoop.log.Add("Label " + text); }
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Clicked("Button", text); }
		public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return GUI.Clicked("Toggle", text) != value; }

		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
		{
			value = Mathf.Clamp(value, leftValue, rightValue);
			PlayerLoop.log.Add("Slider " + PlayerLoop.Number(value));
			return value;
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			GUI.matrix = Matrix4x4.TRS(pivotPoint, Quaternion.Euler(0, 0, angle), Vector3.one);
			PlayerLoop.log.Add("RotateAroundPivot " + PlayerLoop.Number(angle) + " " + (Vector3)pivotPoint);
		}
	}

	public static class Gizmos
	{
		public static Matrix4x4 matrix;
		public static Color color;

		public static void DrawCube(Vector3 center, Vector3 size) { Draw("DrawCube " + center + " size " + size); }
		public static void DrawSphere(Vector3 center, float radius) { Draw("DrawSphere " + center + " radius " + PlayerLoop.Number(radius)); }

		static void Draw(string shape)
		{
			PlayerLoop.log.Add(shape + " " + matrix + string.Format(CultureInfo.InvariantCulture, " colour ({0}, {1}, {2}, {3})", color.r, color.g, color.b, color.a));
		}
	}
}
