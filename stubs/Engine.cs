// Stand-in for the Unity engine's player loop (UnityEngine): the scene's objects, Instantiate,
// Destroy and the frame. The host (player/) builds the scenes and calls Frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroy_queue = new List<Object>();
		internal static string level_to_load;
		// the host's scenes: whether one is in this build, and how to build it
		public static Predicate<string> in_build;
		public static Action<string> build_scene;
		public static int frame_count;

		internal static List<GameObject> Live()
		{
			List<GameObject> live = new List<GameObject>();
			foreach (GameObject g in objects) if (!g.destroyed) live.Add(g);
			return live;
		}

		// the player builds prefabs outside the scene: Find, tags and the frame do not see them
		public static GameObject Prefab(GameObject g)
		{
			objects.Remove(g);
			foreach (Transform t in g.transform.children) Prefab(t.gameObject);
			return g;
		}

		public static void LoadLevel(string name)
		{
			if (in_build != null && in_build(name)) level_to_load = name;
			else Debug.Log("scene " + name + " is not in this build");
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = clone_tree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (!(pair.Key is MonoBehaviour)) continue;
				for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
						if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly) f.SetValue(pair.Value, remap(f.GetValue(pair.Key), map));
				((MonoBehaviour)pair.Value).enabled = ((MonoBehaviour)pair.Key).enabled;
			}
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			return original is GameObject ? copy : map[original];
		}

		static GameObject clone_tree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.components.Clear();
			map[source] = copy;
			foreach (Component c in source.components)
			{
				Component n = c.copy();
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
				if (n is Transform t) copy.transform = t;
			}
			if (parent != null) copy.transform.attach(parent);
			foreach (Transform child in source.transform.children.ToArray()) clone_tree(child.gameObject, copy.transform, map);
			return copy;
		}

		static object remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (value is Array a)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(remap(n.GetValue(i), map), i);
				return n;
			}
			return value;
		}

		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static void call(Component c, string method)
		{
			if (!methods.TryGetValue((c.GetType(), method), out MethodInfo m))
				methods[(c.GetType(), method)] = m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null) return;
			// as in Unity, a script's exception is logged and the frame goes on
			try { m.Invoke(c, null); }
			catch (TargetInvocationException e)
			{
				if (e.InnerException is QuitException) throw e.InnerException;
				Debug.Log("error in " + c.GetType().Name + "." + method + ": " + e.InnerException);
			}
		}

		static List<MonoBehaviour> scripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in Live()) foreach (Component c in g.components) if (c is MonoBehaviour b) list.Add(b);
			return list;
		}

		// one frame: Start (once, before the first Update), Update, OnGUI; then Destroy and LoadLevel take effect
		public static void Frame()
		{
			// Only Start, Update and OnGUI are called here; Unity also calls Awake, OnEnable,
			// FixedUpdate and LateUpdate.
			List<MonoBehaviour> list = scripts();
			foreach (MonoBehaviour b in list)
				if (b.enabled && !b.started) { b.started = true; call(b, "Start"); }
			foreach (MonoBehaviour b in list)
				if (b.enabled && b.started) call(b, "Update");
			// OnGUI is called once a frame here; Unity calls it once per GUI event, at least for
			// layout and repaint each frame.
			foreach (MonoBehaviour b in scripts())
				if (b.enabled && b.started) call(b, "OnGUI");
			end_of_frame();
			Input.next_frame();
			frame_count++;
		}

		static void end_of_frame()
		{
			while (destroy_queue.Count > 0)
			{
				Object[] queue = destroy_queue.ToArray();
				destroy_queue.Clear();
				foreach (Object o in queue) destroy(o);
			}
			objects.RemoveAll(g => g.destroyed);
			if (level_to_load != null)
			{
				string name = level_to_load;
				level_to_load = null;
				Load(name);
			}
		}

		// all objects but those kept on load go, and the host builds the named scene
		public static void Load(string name)
		{
			foreach (GameObject g in Live()) if (!g.keep_on_load && g.transform.parent == null) destroy(g);
			objects.RemoveAll(g => g.destroyed);
			Application.loaded_level_name = name;
			build_scene(name);
		}

		static void destroy(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (Transform t in g.transform.children.ToArray()) destroy(t.gameObject);
				foreach (Component c in g.components) if (c is MonoBehaviour) call(c, "OnDestroy");
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour) call(c, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		// a fresh engine: no objects, no input, time running
		public static void Reset()
		{
			objects.Clear();
			destroy_queue.Clear();
			level_to_load = null;
			frame_count = 0;
			Time.timeScale = 1;
			Input.next_frame();
		}
	}
}
