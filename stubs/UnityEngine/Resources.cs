// Stand-in for the Unity engine: assets found by path in the folder the host names; bundles hold nothing.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		// A file at the path (any extension) gives an empty asset of the type asked, a GameObject by default, outside the scene; else null.
		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = path + "|" + systemTypeInstance.FullName;
			if (loaded.TryGetValue(key, out Object asset))
				return asset;
			string file = EngineHost.ResourcesFolder is null ? null : Path.Combine(EngineHost.ResourcesFolder, path);
			string dir = file is null ? null : Path.GetDirectoryName(file);
			if (dir is null || !Directory.Exists(dir) || Directory.GetFiles(dir, Path.GetFileName(file) + ".*").Length == 0 && !File.Exists(file))
				return null;
			string name = Path.GetFileName(path);
			if (systemTypeInstance.IsAssignableFrom(typeof(GameObject)))
				asset = new GameObject(name, false);
			else if (typeof(Object).IsAssignableFrom(systemTypeInstance) && !systemTypeInstance.IsAbstract)
			{
				asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
				asset.name = name;
			}
			return loaded[key] = asset;
		}

		public static void UnloadUnusedAssets()
		{
			loaded.Clear();
		}
	}

	public class AssetBundle : Object
	{
		public Object Load(string name)
		{
			return null;
		}

		public Object Load(string name, Type type)
		{
			return null;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
		}
	}
}
