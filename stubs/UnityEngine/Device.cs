// Stand-in for the Unity engine: the device, which reports no input, a fixed screen, the machine's memory, and prefs kept in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width
		{
			get { return 960; }
		}

		public static int height
		{
			get { return 640; }
		}

		public static ScreenOrientation orientation { get; set; }

		public static int sleepTimeout { get; set; }
	}

	public static class SystemInfo
	{
		// In megabytes.
		public static int systemMemorySize
		{
			get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); }
		}
	}

	// Kept as "key=value" lines in one file of the persistent-data folder: read at the first use, written when a value changes.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints;

		static string FilePath
		{
			get { return Path.Combine(EngineHost.PersistentDataPath, "PlayerPrefs.txt"); }
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			if (ints is null)
			{
				ints = new Dictionary<string, int>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
						ints[line.Remove(line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
			}
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			if (GetInt(key, ~value) == value)	// unchanged (the login scene sets two every frame)
				return;
			ints[key] = value;
			Directory.CreateDirectory(EngineHost.PersistentDataPath);
			File.WriteAllLines(FilePath, ints.Select(p => p.Key + "=" + p.Value));
		}
	}

	public struct Touch
	{
		public Vector2 position { get; }

		public Vector2 deltaPosition { get; }

		public TouchPhase phase { get; }
	}

	public static class Input
	{
		public static bool anyKey
		{
			get { return false; }
		}

		public static bool anyKeyDown
		{
			get { return false; }
		}

		public static int touchCount
		{
			get { return 0; }
		}

		public static Vector3 mousePosition
		{
			get { return Vector3.zero; }
		}

		public static DeviceOrientation deviceOrientation
		{
			get { return DeviceOrientation.Unknown; }
		}

		public static Touch GetTouch(int index)
		{
			return new Touch();
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return false;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return false;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return false;
		}
	}
}
