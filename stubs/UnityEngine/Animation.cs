// Stand-in for the Unity engine: legacy animation that keeps its clips and plays them in time, moving Transforms along their localPosition curves.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationCurve
	{
		float timeStart, valueStart, timeEnd, valueEnd;

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve { timeStart = timeStart, valueStart = valueStart, timeEnd = timeEnd, valueEnd = valueEnd };
		}

		internal float length
		{
			get { return timeEnd; }
		}

		internal float Evaluate(float time)
		{
			if (timeEnd <= timeStart)
				return valueEnd;
			return valueStart + (valueEnd - valueStart) * Mathf.Clamp((time - timeStart) / (timeEnd - timeStart), 0f, 1f);
		}
	}

	public class AnimationClip : Object
	{
		internal readonly List<(string path, Type type, string property, AnimationCurve curve)> curves = new List<(string, Type, string, AnimationCurve)>();

		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			curves.Add((relativePath, type, propertyName, curve));
		}

		internal float length
		{
			get
			{
				float end = 0f;
				foreach (var c in curves)
					end = Mathf.Max(end, c.curve.length);
				return end;
			}
		}
	}

	public class AnimationState
	{
		internal readonly AnimationClip clip;
		internal float time;

		internal AnimationState(AnimationClip clip)
		{
			this.clip = clip;
		}

		public float speed { get; set; } = 1f;

		public WrapMode wrapMode { get; set; }
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState current;

		public AnimationClip clip { get; set; }

		public bool playAutomatically { get; set; } = true;

		public WrapMode wrapMode { get; set; }

		public AnimationState this[string name]
		{
			get { return states.TryGetValue(name, out AnimationState s) ? s : null; }
		}

		public bool isPlaying
		{
			get { return current is not null && (Loops(current) || current.time < current.clip.length); }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState(clip);
		}

		public AnimationClip GetClip(string name)
		{
			return this[name]?.clip;
		}

		public bool Play()
		{
			if (clip is null)
				return false;
			if (!states.ContainsKey(clip.name))
				AddClip(clip, clip.name);
			return Play(clip.name);
		}

		public bool Play(string animation)
		{
			if (!states.TryGetValue(animation, out current))
				return false;
			current.time = 0f;
			return true;
		}

		bool Loops(AnimationState s)
		{
			// Only Loop repeats here; PingPong and any other mode stop at the clip's end, unlike
			// Unity, where PingPong plays back and forth.
			return (s.wrapMode != 0 ? s.wrapMode : wrapMode) == WrapMode.Loop;
		}

		// Moves the playing clip on by a frame and sets the Transform values it animates.
		internal void Sample()
		{
			if (current is null)
				return;
			AnimationState s = current;
			s.time += Time.deltaTime * s.speed;
			float length = s.clip.length;
			float t = Loops(s) && length > 0f ? s.time % length : s.time;
			foreach (var c in s.clip.curves)
			{
				Transform target = c.path.Length == 0 ? transform : transform.Find(c.path);
				// Curves for other types or properties are kept but never applied, unlike Unity,
				// which animates them as well.
				if (c.type != typeof(Transform) || target is null || !c.property.StartsWith("localPosition."))
					continue;
				Vector3 p = target.localPosition;
				float v = c.curve.Evaluate(t);
				switch (c.property[c.property.Length - 1])
				{
					case 'x': p.x = v; break;
					case 'y': p.y = v; break;
					case 'z': p.z = v; break;
				}
				target.localPosition = p;
			}
			if (!isPlaying)
				current = null;
		}

		internal override Object Copy()
		{
			Animation a = (Animation)base.Copy();
			a.current = null;
			a.states = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> p in states)
				a.states[p.Key] = new AnimationState(p.Value.clip) { speed = p.Value.speed, wrapMode = p.Value.wrapMode };
			return a;
		}
	}
}
