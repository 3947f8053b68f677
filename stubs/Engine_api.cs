// Stand-in for the Unity engine (UnityEngine): screen, application, time, saved preferences, the
// immediate GUI and the engine components (renderer, camera, sound, particles). Nothing is drawn or
// played; each keeps the values the scripts give it. Only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, WindowsEditor, Android }
	public enum TextAnchor { UpperLeft, MiddleCenter }

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	internal static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class QuitException : Exception {}

	public static class Application
	{
		internal static string loaded_level_name = "";
		/// <summary>
		/// Always Android here, whatever the machine; Unity reports the platform it runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int targetFrameRate;
		public static string loadedLevelName { get { return loaded_level_name; } }
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		/// <summary>
		/// Only prints the address; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("url " + url); }
		// ends the run: the host catches it
		public static void Quit() { Debug.Log("quit"); throw new QuitException(); }
	}

	// strings kept in a plain key=value file in the folder the player runs in
	public static class PlayerPrefs
	{
		public static string path = "playerprefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> all()
		{
			if (values != null) return values;
			values = new Dictionary<string, string>();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					int i = line.IndexOf('=');
					if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
				}
			return values;
		}
		static void save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> p in all()) lines.Add(p.Key + "=" + p.Value);
			File.WriteAllLines(path, lines);
		}
		public static string GetString(string key) { return all().TryGetValue(key, out string v) ? v : ""; }
		/// <summary>
		/// Writes the file on every set; Unity keeps changes in memory until PlayerPrefs.Save or
		/// quit.
		/// </summary>
		public static void SetString(string key, string value) { all()[key] = value; save(); }
		public static void DeleteAll() { all().Clear(); save(); }
		// host side: forget what was read, so that the file is read again
		public static void Reload() { values = null; }
		public static IEnumerable<KeyValuePair<string, string>> Entries() { return all(); }
	}

	public class Texture : Object {}
	public class Texture2D : Texture {}
	public class AudioClip : Object {}

	public class Material : Object
	{
		public Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Vector2 mainTextureOffset;
		public void SetColor(string property, Color color) { colors[property] = color; }
	}

	public class GUIStyleState { public Color textColor; }
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
	}

	public static class GUI
	{
		public static int depth;
		public static Color color = new Color(1, 1, 1, 1);
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static void DrawTexture(Rect position, Texture image) {}
		public static void Label(Rect position, string text, GUIStyle style) {}
	}

	public static class GUIUtility
	{
		static Matrix4x4 about(Vector2 pivot, Matrix4x4 m)
		{
			Matrix4x4 to = Matrix4x4.identity, back = Matrix4x4.identity;
			to.m03 = pivot.x; to.m13 = pivot.y;
			back.m03 = -pivot.x; back.m13 = -pivot.y;
			return to * m * back;
		}
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot)
		{
			Matrix4x4 s = Matrix4x4.identity;
			s.m00 = scale.x; s.m11 = scale.y;
			GUI.matrix = about(pivot, s) * GUI.matrix;
		}
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			Matrix4x4 r = Matrix4x4.identity;
			float a = angle * Mathf.PI / 180;
			r.m00 = Mathf.Cos(a); r.m01 = -Mathf.Sin(a); r.m10 = Mathf.Sin(a); r.m11 = Mathf.Cos(a);
			GUI.matrix = about(pivot, r) * GUI.matrix;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public void Play() {}
	}

	// the legacy particle emitter: emits nothing, keeps its sizes
	public class ParticleEmitter : Component
	{
		public bool emit;
		public float minSize, maxSize;
	}
}
