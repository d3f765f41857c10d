// Stand-in for the Unity engine: the running player, its paths and platform as the host sets them, and scene loading.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static string dataPath
		{
			get { return Engine.DataPath; }
		}

		public static string streamingAssetsPath
		{
			get { return Engine.StreamingAssetsPath; }
		}

		public static string persistentDataPath
		{
			get { return Engine.PersistentDataPath; }
		}

		public static RuntimePlatform platform
		{
			get { return Engine.Platform; }
		}

		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName { get; internal set; }

		public static int targetFrameRate { get; set; } = -1;

		public static bool runInBackground { get; set; }

		public static void LoadLevel(string name)
		{
			Engine.RequestLoad(name, false);
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			return Engine.RequestLoad(levelName, false);
		}

		public static void LoadLevelAdditive(string name)
		{
			Engine.RequestLoad(name, true);
		}

		public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
		{
			return Engine.RequestLoad(levelName, true);
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}
}
