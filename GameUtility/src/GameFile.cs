/*
 * Works out platform-specific folders for bundled and extended game assets, and opens or checks
 * files in them. Reads, streams and existence checks branch on the platform. On Android, paths
 * inside the streaming-assets folder are fetched synchronously with WWW and everything else goes
 * through ordinary file I/O. The wwwload methods pass asynchronous loads to a shared
 * MainStaticOjbect, which must be assigned through mainStaticObject before they can do anything.
 */
using UnityEngine;
using System.IO;
using System.Text;

public class GameFile
{
	private static  MainStaticOjbect mMainStaticOjbect;
	public static MainStaticOjbect mainStaticObject
	{
		get { return mMainStaticOjbect; }
		set { mMainStaticOjbect = value; }
	}

	/// <summary>
	/// Returns the bundled asset folder with a trailing slash. Windows players build it from
	/// dataPath, iOS uses the Raw folder under dataPath, and Android and every other platform keep
	/// streamingAssetsPath.
	/// </summary>
	public static string getStreamingAssetsPath()
	{
		string path = Application.streamingAssetsPath + "/";
		if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			path = Application.dataPath + "/StreamingAssets/";
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
            path = Application.dataPath + "/Raw/";
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			path = Application.streamingAssetsPath + "/";
		}

		return path;
	}


    /// <summary>
    /// Returns the extended asset root with a trailing slash. In the Windows editor the path is cut
    /// at the first "/Assets", so a dataPath of C:/Proj/Assets yields C:/Proj/. Android and
    /// unlisted platforms use persistentDataPath.
    /// </summary>
    public static string getExtendAssetsPath()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return Application.persistentDataPath + "/";
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            return Application.dataPath + "/";
        }
		else if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			string str = Application.dataPath;
			str = str.Replace("\\","/");
			int index = str.IndexOf("/Assets");
			if(index>=0)
			{
				str = str.Substring(0,index);
			}
			return str + "/";
		}
        return Application.persistentDataPath + "/";
    }

    public static string getExtendAssetsDataPath()
	{
		return getExtendAssetsPath() + "data/";
	}

	/// <summary>
	/// Pack files come from the bundled folder unless the app info file turned on GamePlus login.
	/// In that case the copy under the extended data/ folder is used.
	/// </summary>
	public static string getNewestPackFilePath(string fileName)
	{
		if (!GameMain.UseGamePlusLogin)
		{
			return getStreamingAssetsPath() + fileName;
		}
		else
		{
			return getExtendAssetsDataPath() + fileName;
		}
	}

	public static StreamReader OpenRead(string filepath)
	{
		StreamReader sReader = null;
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			sReader = new System.IO.StreamReader(filepath, Encoding.Default);
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				// On Android the streaming assets sit inside the application package, where File
				// APIs cannot reach them. Such paths are fetched with WWW, which blocks until the
				// download finishes, and a fetch error returns null.
				if (filepath.Contains(getStreamingAssetsPath()))
				{
					WWW www = new WWW(filepath);
					while (!www.isDone) {}
					if (www.error != null)
					{
						return null;
					}
					sReader = new System.IO.StreamReader((new MemoryStream(www.bytes)), Encoding.Default);
					www.Dispose();
				}
				else
				{
					sReader = new System.IO.StreamReader(filepath, Encoding.Default);
				}
			}
		}
		else
		{
			sReader = new System.IO.StreamReader(filepath, Encoding.Default);
		}

		return sReader;
	}

	//read as byte[]
	public static Stream OpenStream(string filepath)
	{
		Stream sReader = null;
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			sReader = new System.IO.FileStream(filepath,FileMode.Open,FileAccess.Read);
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				// Same Android split as OpenRead, but the raw bytes are returned in a MemoryStream
				// instead of a text reader.
				if (filepath.Contains(getStreamingAssetsPath()))
				{
					WWW www = new WWW(filepath);
					while (!www.isDone) {}
					if (www.error != null)
					{
						return null;
					}
					sReader = new MemoryStream(www.bytes);
					www.Dispose();
				}
				else
				{
					sReader = new System.IO.FileStream(filepath,FileMode.Open,FileAccess.Read);
				}
			}
		}
		else
		{
			sReader =  new System.IO.FileStream(filepath,FileMode.Open,FileAccess.Read);;
		}
		
		return sReader;
	}


	public static bool Exists(string path)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (path.Contains(getStreamingAssetsPath()))
			{
				WWW www = new WWW(path);
				while (!www.isDone) {}
				if (www.error != null)
				{
					return false;
				}
				www.Dispose();
				return true;
			}
		}
		return File.Exists(path);
	}
	
	/// <summary>
	/// Returns false while no MainStaticOjbect has been assigned. Otherwise the result and the
	/// callback come from that object.
	/// </summary>
	public static bool wwwloadfile(string filepath, MainStaticOjbect.LoadFileDelegate callback = null)
	{
		if (null == mainStaticObject) return false;
		return mMainStaticOjbect.wwwloadfile(filepath, callback);
	}
	
	public static bool wwwloadfiles(string[] filepaths, MainStaticOjbect.LoadFileArrayDelegate callback = null)
	{
		if (null == mainStaticObject) return false;
		return mMainStaticOjbect.wwwloadfiles(filepaths, callback);
	}
	
	public static bool wwwloadAssetBoundle(load_assetboundle_info file, MainStaticOjbect.LoadAssetBoundlesDelegate callback = null)
	{
		if (null == mainStaticObject) return false;
		return mMainStaticOjbect.wwwloadAssetBoundle(file, callback);
	}
}
