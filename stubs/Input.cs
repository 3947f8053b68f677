// Stand-in for the Unity engine (UnityEngine): touches, mouse and keys, fed by the host (player/).
// Touches do not move the mouse.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, LeftShift }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static Touch[] current = new Touch[0];
		// a key is down for one frame, so held and pressed are the same keys
		static HashSet<string> keys = new HashSet<string>();
		// no mouse here: it stays at the corner, never pressed
		public static Vector3 mousePosition { get { return Vector3.zero; } }

		public static int touchCount { get { return current.Length; } }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static Touch GetTouch(int i) { return current[i]; }
		public static bool GetKey(string name) { return keys.Contains(name); }
		public static bool GetKey(KeyCode key) { return keys.Contains(key.ToString()); }
		public static bool GetKeyDown(string name) { return keys.Contains(name); }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }

		// host side: what the next frame sees
		public static void SetTouches(params Touch[] list) { current = list; }
		public static void PressKey(string name) { keys.Add(name); }
		internal static void next_frame()
		{
			current = new Touch[0];
			keys.Clear();
		}
	}
}
