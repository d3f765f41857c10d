// Stand-in for the Unity engine: an object of the scene, holding its components and its place in the Transform tree.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool keep;
		internal readonly bool inScene;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool scene)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			inScene = scene;
			if (scene)
				EngineHost.objects.Add(this);
		}

		public Transform transform { get; }

		public GameObject gameObject
		{
			get { return this; }
		}

		public string tag { get; set; } = "Untagged";

		public int layer { get; set; }

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public bool active
		{
			get { return activeSelf; }
			set
			{
				if (activeSelf == value)
					return;
				activeSelf = value;
				if (!inScene)
					return;
				// Only this object's own scripts are woken or disabled here, while in Unity its
				// active children are enabled and disabled along with it.
				if (value)
					Wake();
				else
					foreach (Component c in components.ToArray())
						if (c is MonoBehaviour m)
						{
							if (m.awoken && m.on)
								EngineHost.Call(m, "OnDisable");
							m.StopAllCoroutines();
						}
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.SetActiveRecursively(state);
		}

		public static GameObject Find(string name)
		{
			string[] path = name.TrimStart('/').Split('/', 2);
			foreach (GameObject g in EngineHost.objects)
				if (g.activeSelf && g.name == path[0] && (path.Length == 1 || g.transform.parentT is null))
				{
					if (path.Length == 1)
						return g;
					Transform t = g.transform.Find(path[1]);
					// Only the found object's own flag is checked, so an inactive object between
					// it and the root doesn't hide it, unlike Unity.
					if (t is not null && t.gameObject.activeSelf)
						return t.gameObject;
				}
			return null;
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			Attach(c);
			if (inScene && activeSelf && c is MonoBehaviour m)
				EngineHost.Wake(m);
			return c;
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			List<T> found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}

		void Collect<T>(List<T> found, bool includeInactive) where T : Component
		{
			// Children are searched whatever this flag is, so components under an inactive parent
			// are collected too, while Unity leaves out everything inactive in the hierarchy
			// unless includeInactive is set.
			if (includeInactive || activeSelf)
				foreach (Component c in components)
					if (c is T t)
						found.Add(t);
			foreach (Transform child in transform.children)
				child.gameObject.Collect(found, includeInactive);
		}

		public void SendMessageUpwards(string methodName, SendMessageOptions options)
		{
			EngineHost.Send(this, methodName, null, false, options, true);
		}

		// Awake (once) and OnEnable for the scripts of an object that has become active.
		void Wake()
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour m && !m.destroyed)
					EngineHost.Wake(m);
		}

		internal void WakeTree()
		{
			if (activeSelf)
				Wake();
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.WakeTree();
		}

		// A copy of this tree in the scene, its scripts not yet woken and their fields not yet copied.
		internal static GameObject Copy(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name, true);
			g.activeSelf = src.activeSelf;
			g.tag = src.tag;
			g.layer = src.layer;
			g.hideFlags = src.hideFlags;
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
				if (c is not Transform)
				{
					Component k = (Component)c.Copy();
					g.Attach(k);
					map[c] = k;
				}
			foreach (Transform child in src.transform.children)
			{
				Transform t = Copy(child.gameObject, map).transform;
				t.parentT = g.transform;
				g.transform.children.Add(t);
			}
			return g;
		}

		internal override void Kill()
		{
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Kill();
			foreach (Component c in components.ToArray())
				c.Kill();
			transform.parentT?.children.Remove(transform);
			EngineHost.objects.Remove(this);
			transform.destroyed = true;
			destroyed = true;
		}
	}
}
