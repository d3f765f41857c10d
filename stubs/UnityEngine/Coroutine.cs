// Stand-in for the Unity engine: coroutines, stepped once a frame by the frame loop, and what they yield.
using System;
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class AsyncOperation : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		readonly IEnumerator routine;
		internal readonly string name;
		internal bool done;
		internal int frame;
		object wait;
		float wakeAt;

		internal Coroutine(IEnumerator routine, string name)
		{
			this.routine = routine;
			this.name = name;
			done = routine is null;
		}

		internal bool Ready
		{
			get
			{
				if (wait is WaitForSeconds)
					return Time.time >= wakeAt;
				if (wait is Coroutine c)
					return c.done;
				return !(wait is WWW w) || w.isDone;
			}
		}

		// Runs the routine to its next yield; an exception is logged and ends it.
		internal void Step()
		{
			frame = EngineHost.frame;
			try
			{
				done = !routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				done = true;
			}
			if (done)
				return;
			wait = routine.Current;
			if (wait is WaitForSeconds w)
				wakeAt = Time.time + w.seconds;
		}
	}
}
