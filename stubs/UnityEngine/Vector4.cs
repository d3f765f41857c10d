// Stand-in for the Unity engine: four floats.
namespace UnityEngine
{
	public struct Vector4
	{
		public float x;
		public float y;
		public float z;
		public float w;
	}
}
