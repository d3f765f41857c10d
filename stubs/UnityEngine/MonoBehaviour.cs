// Stand-in for the Unity engine: the base of the game's scripts, which the frame loop calls by message name.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal readonly List<Coroutine> routines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Run(routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return Run(methodName, null, false);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			return Run(methodName, value, true);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in routines)
				if (c.name == methodName)
					c.done = true;
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			// This runs as a coroutine, so StopAllCoroutines ends it here, while in Unity
			// StopAllCoroutines leaves InvokeRepeating going.
			Run(Repeat(methodName, time, repeatRate), null);
		}

		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				EngineHost.Call(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}

		Coroutine Run(string methodName, object value, bool hasValue)
		{
			MethodInfo m = EngineHost.Pick(EngineHost.Methods(GetType(), methodName), value, hasValue);
			if (m is null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Run(EngineHost.Invoke(this, m, value) as IEnumerator, methodName);
		}

		Coroutine Run(IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine(routine, methodName);
			if (routine is null)
				return c;
			routines.Add(c);
			c.Step();
			return c;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in routines)
				c.done = true;
			routines.Clear();
		}

		internal override Object Copy()
		{
			return (Object)System.Activator.CreateInstance(GetType(), true);
		}
	}
}
