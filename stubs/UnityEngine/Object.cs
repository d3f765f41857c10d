// Stand-in for the Unity engine: the base of every engine object, with cloning and deferred destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = "";

		public virtual string name
		{
			get { return objName; }
			set { objName = value; }
		}

		public HideFlags hideFlags { get; set; }

		static bool Alive(Object o)
		{
			return o is not null && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool la = Alive(a), lb = Alive(b);
			return la && lb ? ReferenceEquals(a, b) : la == lb;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return Alive(o);
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			if (Alive(obj))
				EngineHost.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (Alive(obj))
				obj.Kill();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			if (g is not null)
				g.keep = true;
		}

		public static Object[] FindSceneObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject g in EngineHost.objects)
			{
				if (type.IsInstanceOfType(g))
					found.Add(g);
				foreach (Component c in g.components)
					if (type.IsInstanceOfType(c))
						found.Add(c);
			}
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				result.SetValue(found[i], i);
			return (Object[])result;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Instantiate(original);
			Transform t = (clone as GameObject)?.transform ?? (clone as Component)?.transform;
			if (t is not null)
			{
				t.position = position;
				t.rotation = rotation;
			}
			return clone;
		}

		public static Object Instantiate(Object original)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src is null)
			{
				// A null original throws NullReferenceException here, while Unity throws
				// ArgumentException for it.
				Object copy = original.Copy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = GameObject.Copy(src, map);
			root.name = src.name + "(Clone)";
			root.transform.localPosition = src.transform.position;
			root.transform.localRotation = src.transform.rotation;
			foreach (KeyValuePair<Object, Object> p in map)
				if (p.Key is MonoBehaviour s)
				{
					MonoBehaviour d = (MonoBehaviour)p.Value;
					d.on = s.on;
					CopyFields(s, d, s.GetType(), typeof(MonoBehaviour), map, 0);
				}
			root.WakeTree();
			return map[original];
		}

		internal virtual Object Copy()
		{
			return (Object)MemberwiseClone();
		}

		internal virtual void Kill()
		{
			destroyed = true;
		}

		static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		// Copies the fields that the engine would serialize, pointing references into the copied tree at their copies.
		static void CopyFields(object src, object dst, Type t, Type stop, Dictionary<Object, Object> map, int depth)
		{
			for (; t != stop && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serialized(f.FieldType))
						f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
		}

		static bool Serialized(Type t)
		{
			// Arrays of arrays, multidimensional arrays and lists of arrays pass these checks,
			// though Unity serializes neither nested collections nor multidimensional arrays.
			if (t.IsArray)
				return Serialized(t.GetElementType());
			if (t.IsGenericType)
				return t.GetGenericTypeDefinition() == typeof(List<>) && Serialized(t.GetGenericArguments()[0]);
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t);
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v is Object o)
				return map.TryGetValue(o, out Object m) ? m : o;
			if (v is null || v is string || v.GetType().IsValueType || depth > 7)
				return v;
			if (v is Array a)
			{
				Array b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++)
					b.SetValue(CopyValue(a.GetValue(i), map, depth), i);
				return b;
			}
			if (v is IList l)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l)
					n.Add(CopyValue(e, map, depth));
				return n;
			}
			object c = memberwise.Invoke(v, null);
			CopyFields(v, c, v.GetType(), typeof(object), map, depth + 1);
			return c;
		}
	}
}
