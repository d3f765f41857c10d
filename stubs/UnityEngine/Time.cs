// Stand-in for the Unity engine: frame time, advanced by the frame loop.
namespace UnityEngine
{
	public static class Time
	{
		static float frameDelta;
		internal static bool fixedPhase;

		// Inside FixedUpdate this is the fixed step.
		public static float deltaTime
		{
			get { return fixedPhase ? fixedDeltaTime : frameDelta; }
		}

		public static float fixedDeltaTime { get; } = 0.02f;

		public static float realtimeSinceStartup { get; private set; }

		public static float time { get; private set; }

		public static float timeScale { get; set; } = 1f;

		internal static void Advance(float step)
		{
			realtimeSinceStartup += step;
			frameDelta = step * timeScale;
			time += frameDelta;
		}

		internal static void Reset()
		{
			frameDelta = 0f;
			realtimeSinceStartup = 0f;
			time = 0f;
			timeScale = 1f;
		}
	}
}
