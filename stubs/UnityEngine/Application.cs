// Stand-in for the Unity engine: the running player, its paths and platform as the host sets them, and scene loading.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static string dataPath
		{
			get { return EngineHost.DataPath; }
		}

		public static string streamingAssetsPath
		{
			get { return EngineHost.StreamingAssetsPath; }
		}

		public static string persistentDataPath
		{
			get { return EngineHost.PersistentDataPath; }
		}

		public static RuntimePlatform platform
		{
			get { return EngineHost.Platform; }
		}

		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName { get; internal set; }

		public static int targetFrameRate { get; set; } = -1;

		public static bool runInBackground { get; set; }

		public static void LoadLevel(string name)
		{
			EngineHost.RequestLoad(name, false);
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			return EngineHost.RequestLoad(levelName, false);
		}

		public static void LoadLevelAdditive(string name)
		{
			EngineHost.RequestLoad(name, true);
		}

		public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
		{
			return EngineHost.RequestLoad(levelName, true);
		}

		public static void Quit()
		{
			EngineHost.QuitRequested = true;
		}

		public static void OpenURL(string url)
		{
			// Writes the link to standard output; Unity would open it in the system browser
			// instead.
			Console.WriteLine("OpenURL " + url);
		}
	}
}
