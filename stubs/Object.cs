// Stand-in for the Unity engine (UnityEngine): objects, components, transforms and messages.
// Only the members the game's scripts call, doing plainly what Unity does; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's objects, components, transforms and message sending for the game's scripts,
	/// and adds every GameObject to the engine's object list as soon as it is constructed.
	/// </summary>
	public class HideInInspector : Attribute {}
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public string name = "";
		internal bool destroyed;

		static bool alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (!alive(a) || !alive(b)) return !alive(a) && !alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return alive(o); }
		public override bool Equals(object o) { return o is Object x ? this == x : o == null && !alive(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Unity appends the type name in parentheses; this stub returns the name alone.
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.Clone(original, position, rotation); }

		// Destroy takes effect at the end of the frame
		public static void Destroy(Object o) { if (alive(o)) Engine.destroy_queue.Add(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? (o as Component)?.gameObject;
			if (g != null) g.keep_on_load = true;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject g in Engine.Live())
			{
				if (type == typeof(GameObject)) found.Add(g);
				else foreach (Component c in g.components) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			Array a = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) a.SetValue(found[i], i);
			return (Object[])a;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool keep_on_load;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		/// <summary>
		/// Unity runs a script's Awake inside AddComponent; this stub runs none of the new
		/// component's methods here.
		/// </summary>
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			collect(type, found);
			return found.ToArray();
		}
		void collect(Type type, List<Component> found)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
			foreach (Transform t in transform.children) t.gameObject.collect(type, found);
		}

		// by method name over all the object's components; silent where nothing receives it
		public void SendMessage(string method) { send(method, null, false); }
		/// <summary>
		/// Unity's default for these overloads is RequireReceiver, which logs an error when no
		/// method receives the message; this stub stays silent, and the overload below ignores the
		/// options it is given.
		/// </summary>
		public void SendMessage(string method, object value) { send(method, value, true); }
		public void SendMessage(string method, object value, SendMessageOptions options) { send(method, value, true); }
		public void SendMessage(string method, SendMessageOptions options) { send(method, null, false); }
		void send(string method, object value, bool has_value)
		{
			if (destroyed) return;
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour)) continue;
				foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (m.Name != method) continue;
					ParameterInfo[] p = m.GetParameters();
					if (p.Length == 0) { invoke(m, c, null); break; }
					if (p.Length == 1 && has_value)
					{
						object arg = value;
						if (arg != null && !p[0].ParameterType.IsInstanceOfType(arg)) arg = Convert.ChangeType(arg, p[0].ParameterType);
						invoke(m, c, new object[] { arg });
						break;
					}
				}
			}
		}

		static void invoke(MethodInfo m, Component c, object[] args)
		{
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		/// <summary>
		/// Unity reads a name containing a slash as a path through the hierarchy; here the whole
		/// string must equal an object's name.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.Live()) if (g.name == name) return g;
			return null;
		}
		/// <summary>
		/// Unity throws for a tag not defined in its tag manager; this stub accepts any string and
		/// returns an empty array when nothing matches.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject g in Engine.Live()) if (g.tag == tag) found.Add(g);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject game_object;
		public GameObject gameObject { get { return game_object; } internal set { game_object = value; } }
		public Transform transform { get { return game_object.transform; } }
		public string tag { get { return game_object.tag; } set { game_object.tag = value; } }
		public new string name { get { return game_object.name; } set { game_object.name = value; } }
		public Renderer renderer { get { return game_object.renderer; } }
		public AudioSource audio { get { return game_object.audio; } }
		public Camera camera { get { return game_object.camera; } }
		public ParticleEmitter particleEmitter { get { return game_object.particleEmitter; } }
		public Component GetComponent(string type) { return game_object.GetComponent(type); }
		public Component GetComponent(Type type) { return game_object.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return game_object.GetComponent<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return game_object.GetComponentsInChildren(type); }
		public void SendMessage(string method) { game_object.SendMessage(method); }
		public void SendMessage(string method, object value) { game_object.SendMessage(method, value); }
		// engine components copy as they are; scripts are made anew and get their public fields
		internal virtual Component copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public static void print(object message) { Debug.Log(message); }
		internal override Component copy() { return (Component)Activator.CreateInstance(GetType()); }
	}

	public class Transform : Component
	{
		Vector3 local_position = Vector3.zero;
		Quaternion local_rotation = Quaternion.identity;
		Vector3 local_scale = new Vector3(1, 1, 1);
		Transform parent_transform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return local_position; } set { local_position = value; } }
		public Quaternion localRotation { get { return local_rotation; } set { local_rotation = value; } }
		public Vector3 localScale { get { return local_scale; } set { local_scale = value; } }
		Vector3 lossy_scale { get { return parent_transform == null ? local_scale : Vector3.Scale(parent_transform.lossy_scale, local_scale); } }
		public Vector3 position
		{
			get { return parent_transform == null ? local_position : parent_transform.point_to_world(local_position); }
			set { local_position = parent_transform == null ? value : parent_transform.point_to_local(value); }
		}
		public Quaternion rotation
		{
			get { return parent_transform == null ? local_rotation : parent_transform.rotation * local_rotation; }
			set { local_rotation = parent_transform == null ? value : Quaternion.Inverse(parent_transform.rotation) * value; }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		Vector3 point_to_world(Vector3 p) { return position + rotation * Vector3.Scale(lossy_scale, p); }
		Vector3 point_to_local(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossy_scale;
			return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
		}
		// setting the parent keeps the world position and rotation, as Unity 4 does
		public Transform parent
		{
			get { return parent_transform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				Vector3 s = lossy_scale;
				if (parent_transform != null) parent_transform.children.Remove(this);
				parent_transform = value;
				if (value != null)
				{
					value.children.Add(this);
					Vector3 ps = value.lossy_scale;
					local_scale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
				}
				else local_scale = s;
				position = p;
				rotation = r;
			}
		}
		public void Rotate(float x, float y, float z) { local_rotation = local_rotation * Quaternion.Euler(x, y, z); }
		public void Translate(Vector3 v) { position = position + rotation * v; }
		internal override Component copy()
		{
			Transform t = new Transform();
			t.local_position = local_position; t.local_rotation = local_rotation; t.local_scale = local_scale;
			return t;
		}
		internal void attach(Transform p) { parent_transform = p; p.children.Add(this); }
	}
}
