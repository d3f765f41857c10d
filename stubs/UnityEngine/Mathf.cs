// Stand-in for the Unity engine: float maths, and the engine's random numbers.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static int Abs(int value)
		{
			return Math.Abs(value);
		}

		public static float Acos(float f)
		{
			return MathF.Acos(f);
		}

		public static float Cos(float f)
		{
			return MathF.Cos(f);
		}

		public static float Sin(float f)
		{
			return MathF.Sin(f);
		}

		public static int CeilToInt(float f)
		{
			return (int)Math.Ceiling(f);
		}

		public static int FloorToInt(float f)
		{
			return (int)Math.Floor(f);
		}

		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static int Clamp(int value, int min, int max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Lerp(float from, float to, float t)
		{
			return from + (to - from) * Clamp(t, 0f, 1f);
		}

		public static float Max(float a, float b)
		{
			return a > b ? a : b;
		}

		public static int Max(int a, int b)
		{
			return a > b ? a : b;
		}

		public static float Min(float a, float b)
		{
			return a < b ? a : b;
		}

		public static int Min(int a, int b)
		{
			return a < b ? a : b;
		}
	}

	public static class Random
	{
		static int current = Environment.TickCount;
		static System.Random generator = new System.Random(current);

		public static int seed
		{
			get { return current; }
			set
			{
				current = value;
				generator = new System.Random(value);
			}
		}

		public static float Range(float min, float max)
		{
			// NextDouble stays below 1, so max itself never comes back, while Unity's float Range
			// can return max.
			return min + (float)generator.NextDouble() * (max - min);
		}

		public static int Range(int min, int max)
		{
			return max > min ? generator.Next(min, max) : min;
		}
	}
}
