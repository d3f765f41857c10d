// Stand-in for the Unity engine: a part attached to a GameObject, and Behaviour, a part that can be switched off.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject
		{
			get { return go; }
		}

		public Transform transform
		{
			get { return go.transform; }
		}

		public override string name
		{
			get { return go.name; }
			set { go.name = value; }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return go.GetComponent<T>();
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in go.components)
				if (c.GetType().Name == type)
					return c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return go.components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return go.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			return go.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			EngineHost.Send(go, methodName, value, true, options, false);
		}

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			EngineHost.Send(go, methodName, null, false, options, false);
		}

		public void SendMessageUpwards(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			EngineHost.Send(go, methodName, null, false, options, true);
		}

		internal override void Kill()
		{
			// A Transform is never removed here and nothing is logged; Unity also keeps it but
			// logs an error.
			if (this is Transform)
				return;
			if (this is MonoBehaviour m)
			{
				if (m.awoken)
				{
					if (m.on && go.activeSelf)
						EngineHost.Call(m, "OnDisable");
					EngineHost.Call(m, "OnDestroy");
				}
				m.StopAllCoroutines();
			}
			go.components.Remove(this);
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		internal bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				if (this is MonoBehaviour m && m.awoken && go.activeSelf)
					EngineHost.Call(m, value ? "OnEnable" : "OnDisable");
			}
		}
	}
}
