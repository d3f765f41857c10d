// Stand-in for the Unity engine: a rotation; Euler angles turn about Z, then X, then Y, in degrees.
using System;

namespace UnityEngine
{
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		const float Rad = MathF.PI / 180f;

		Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity
		{
			get { return new Quaternion(0f, 0f, 0f, 1f); }
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			float cx = MathF.Cos(x * Rad / 2f), sx = MathF.Sin(x * Rad / 2f);
			float cy = MathF.Cos(y * Rad / 2f), sy = MathF.Sin(y * Rad / 2f);
			float cz = MathF.Cos(z * Rad / 2f), sz = MathF.Sin(z * Rad / 2f);
			return new Quaternion(cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz, cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
		}

		public static Quaternion Euler(Vector3 euler)
		{
			return Euler(euler.x, euler.y, euler.z);
		}

		public Vector3 eulerAngles
		{
			get
			{
				float m12 = 2f * (y * z - w * x);
				if (MathF.Abs(m12) > 0.99999f)
					return Degrees(m12 > 0f ? -MathF.PI / 2f : MathF.PI / 2f, MathF.Atan2(-2f * (x * z - w * y), 1f - 2f * (y * y + z * z)), 0f);
				return Degrees(MathF.Asin(-m12), MathF.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y)), MathF.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z)));
			}
		}

		static Vector3 Degrees(float x, float y, float z)
		{
			return new Vector3((x / Rad + 360f) % 360f, (y / Rad + 360f) % 360f, (z / Rad + 360f) % 360f);
		}

		internal static Quaternion Inverse(Quaternion q)
		{
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			float tx = 2f * (q.y * v.z - q.z * v.y), ty = 2f * (q.z * v.x - q.x * v.z), tz = 2f * (q.x * v.y - q.y * v.x);
			return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
		}
	}
}
