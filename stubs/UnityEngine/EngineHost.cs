// Stand-in for the Unity engine: the host's side, which runs the frames, loads the scenes and sets the paths.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		// Seconds of a frame; 0 follows Application.targetFrameRate (60 when it is unset).
		public static float Step;
		// The folder that Resources.Load looks in.
		public static string ResourcesFolder;
		internal static string DataPath = Directory.GetCurrentDirectory();
		public static string StreamingAssetsPath = Path.Combine(DataPath, "StreamingAssets");
		public static string PersistentDataPath = Path.Combine(DataPath, "Persistent");
		internal static RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;

		// Set by Application.Quit; the host then calls Quit.
		public static bool QuitRequested { get; internal set; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static int frame;
		static readonly List<KeyValuePair<string, bool>> loads = new List<KeyValuePair<string, bool>>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static string[] scenes = new string[0];
		static Action<int, string> build;
		static float fixedTime;

		// Names the scenes by index and loads the first (or the one named, as the editor plays any scene); buildScene makes a scene's objects when it loads.
		public static void SetScenes(string[] names, Action<int, string> buildScene, string first = null)
		{
			scenes = names;
			build = buildScene;
			if (first != null || names.Length > 0)
				Load(first ?? names[0], false);
		}

		public static void Frame()
		{
			frame++;
			Time.Advance(Step > 0 ? Step : 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60));
			List<MonoBehaviour> fresh;
			do
			{
				fresh = Live<MonoBehaviour>().FindAll(m => !m.started && m.awoken && m.on);
				foreach (MonoBehaviour m in fresh)
					if (!m.started && Runs(m))
					{
						m.started = true;
						Call(m, "Start");
					}
			}
			while (fresh.Count > 0);
			Time.fixedPhase = true;
			while (fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				fixedTime += Time.fixedDeltaTime;
				Each("FixedUpdate");
			}
			Time.fixedPhase = false;
			Each("Update");
			foreach (MonoBehaviour m in Live<MonoBehaviour>())
			{
				foreach (Coroutine c in m.routines.ToArray())
					if (!c.done && c.frame != frame && c.Ready && !m.destroyed && m.go.activeSelf)
						c.Step();
				m.routines.RemoveAll(c => c.done);
			}
			foreach (Animation a in Live<Animation>())
				a.Sample();
			Each("LateUpdate");
			for (int i = 0; i < destroys.Count;)
			{
				KeyValuePair<Object, float> d = destroys[i];
				if (d.Value > Time.time)
				{
					i++;
					continue;
				}
				destroys.RemoveAt(i);
				if (!d.Key.destroyed)
					d.Key.Kill();
			}
			while (loads.Count > 0)
			{
				KeyValuePair<string, bool> l = loads[0];
				loads.RemoveAt(0);
				Load(l.Key, l.Value);
			}
		}

		// Sends OnApplicationQuit, as when the player closes.
		public static void Quit()
		{
			foreach (MonoBehaviour m in Live<MonoBehaviour>())
				if (m.awoken && !m.destroyed)
					Call(m, "OnApplicationQuit");
		}

		// Destroys every object and sets time and the frame count back to their start.
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed)
					g.Kill();
			destroys.Clear();
			loads.Clear();
			Time.Reset();
			fixedTime = 0f;
			frame = 0;
			QuitRequested = false;
		}

		internal static AsyncOperation RequestLoad(string name, bool additive)
		{
			loads.Add(new KeyValuePair<string, bool>(name, additive));
			return new AsyncOperation();
		}

		static void Load(string name, bool additive)
		{
			int index = Array.IndexOf(scenes, name);
			if (index < 0)
			{
				Debug.LogError("Level '" + name + "' is not in the scene list");
				return;
			}
			if (!additive)
				foreach (GameObject g in objects.ToArray())
					if (!g.destroyed && g.transform.parentT is null && !g.keep)
						g.Kill();
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			build?.Invoke(index, name);
		}

		internal static List<T> Live<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject g in objects)
				if (g.activeSelf)
					foreach (Component c in g.components)
						if (c is T t)
							found.Add(t);
			return found;
		}

		static bool Runs(MonoBehaviour m)
		{
			return m.on && !m.destroyed && m.go.activeSelf;
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour m in Live<MonoBehaviour>())
				if (m.started && Runs(m))
					Call(m, message);
		}

		internal static void Wake(MonoBehaviour m)
		{
			if (!m.awoken)
			{
				m.awoken = true;
				Call(m, "Awake");
			}
			if (Runs(m))
				Call(m, "OnEnable");
		}

		internal static void Call(MonoBehaviour m, string message)
		{
			// The method's return value is dropped, so an IEnumerator Start only builds its
			// iterator and its body never runs, unlike Unity, which runs it as a coroutine.
			MethodInfo mi = Pick(Methods(m.GetType(), message), null, false);
			if (mi is not null)
				Invoke(m, mi, null);
		}

		internal static void Send(GameObject go, string message, object value, bool hasValue, SendMessageOptions options, bool upwards)
		{
			bool received = false;
			for (GameObject g = go; g is not null; g = upwards ? g.transform.parentT?.gameObject : null)
				if (g.activeSelf)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour m)
						{
							MethodInfo mi = Pick(Methods(m.GetType(), message), value, hasValue);
							if (mi is not null)
							{
								received = true;
								Invoke(m, mi, value);
							}
						}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + message + " has no receiver!");
		}

		// The script's methods of that name with at most one parameter, most derived first.
		internal static MethodInfo[] Methods(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo[] found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1)
							list.Add(m);
				methods[(type, name)] = found = list.ToArray();
			}
			return found;
		}

		// The method that takes the value, or else the one that takes nothing.
		internal static MethodInfo Pick(MethodInfo[] candidates, object value, bool hasValue)
		{
			if (hasValue)
				foreach (MethodInfo m in candidates)
				{
					ParameterInfo[] p = m.GetParameters();
					if (p.Length == 1 && (value is null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value)))
						return m;
				}
			foreach (MethodInfo m in candidates)
				if (m.GetParameters().Length == 0)
					return m;
			return null;
		}

		// Calls a script; what it throws is logged and the frame goes on.
		internal static object Invoke(MonoBehaviour target, MethodInfo m, object value)
		{
			try
			{
				return m.Invoke(target, m.GetParameters().Length == 1 ? new object[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}
	}
}
