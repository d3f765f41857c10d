using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using GameUtility;

/// <summary>
/// Unity's part of the program: the paths, the build's scene list, each scene's objects as it loads
/// (the main camera with GameMain; the first scene also the "Main Static Object"), and the frames.
/// </summary>
public static class GameHost
{
	public static readonly string StreamingAssets = FindStreamingAssets();
	// Where the game writes (its log).
	public static string PersistentDataPath = Path.Combine(Path.GetTempPath(), "game-persistent");

	static bool firstScene;

	public static void Start(string scene = null)
	{
		EngineHost.Reset();
		EngineHost.StreamingAssetsPath = StreamingAssets.TrimEnd('/');
		EngineHost.PersistentDataPath = PersistentDataPath;
		Directory.CreateDirectory(EngineHost.PersistentDataPath);
		var names = new List<string>();
		foreach (SceneDefine s in Enum.GetValues(typeof(SceneDefine)))
			if (s >= SceneDefine.Scene_Start && s <= SceneDefine.Scene_Update)
				names.Add(SceneName.getSceneName(s));
		firstScene = true;
		EngineHost.SetScenes(names.ToArray(), BuildScene, scene);
	}

	static void BuildScene(int index, string name)
	{
		if (firstScene)
		{
			firstScene = false;
			new GameObject(GameMain.MAIN_STATIC_OBJECT_NAME).AddComponent<MainStaticOjbect>();
		}
		var camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<GameMain>();
	}

	/// <summary>Packs the CSV tables into Streaming/config.ast as PackFileManager reads it: a header, the file heads, the files, BZip2 over all.</summary>
	public static void MakePack()
	{
		string[] files = Directory.GetFiles(StreamingAssets + "Streaming/config", "*.csv");
		Array.Sort(files, StringComparer.Ordinal);
		var pack = new FILE_PACK_INFO { PackVersion = 1, FileVersion = 1, FileCount = files.Length };
		int offset = pack.byteSize + files.Length * new FILE_HEAD().byteSize;
		var heads = new MemoryStream();
		var data = new MemoryStream();
		foreach (string file in files)
		{
			byte[] bytes = File.ReadAllBytes(file);
			var head = new FILE_HEAD { FileName = "config/" + Path.GetFileName(file), offset = offset, size = bytes.Length };
			heads.Write(head.SerializeToBytes());
			data.Write(bytes);
			offset += bytes.Length;
		}
		var all = new MemoryStream();
		all.Write(pack.SerializeToBytes());
		heads.WriteTo(all);
		data.WriteTo(all);
		File.WriteAllBytes(StreamingAssets + "Streaming/config.ast", Util.CompressBytes(all.ToArray()));
	}

	static string FindStreamingAssets()
	{
		for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
		{
			string path = Path.Combine(dir.FullName, "GameUtility", "StreamingAssets");
			if (Directory.Exists(path))
				return path + "/";
		}
		throw new DirectoryNotFoundException("GameUtility/StreamingAssets");
	}
}
