/*
 * Loads and unloads Unity AssetBundles from the extended assets data folder, grouped into the
 * ResourceAssets, Scenes, UIAtlases and Streaming categories. Init must run first: it builds the
 * per-category tables that map a short name to a bundle path, plus the caches of loaded bundles.
 * getAssetBundle resolves a name with GetFileClassify, loads the bundle synchronously on a miss
 * and caches it. Dependency bundles come from two JSON files read by LoadDependenciesList; they
 * are loaded before the scene or asset that lists them and unloaded after it. Unloaded cache
 * entries become null rather than being removed, and names in m_advanceFileList are kept unless
 * forced.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using GameUtility;
using Newtonsoft.Json;

public class ResourceManager
{
	/// <summary>
	/// Per category, maps a key to a bundle path. ResourceAssets keys are top folder names; each
	/// other category holds one "path" pattern whose * is replaced by a name.
	/// </summary>
	private Dictionary<AssetResType, Dictionary<string, string>> m_fileclassify;
	/// <summary>
	/// Per category, holds loaded bundles keyed by bundle path. A null value means the bundle is
	/// known but unloaded, and getAssetBundle reloads it.
	/// </summary>
	private Dictionary<AssetResType, Dictionary<string, AssetBundle>> m_assetfileList;

	/// <summary>
	/// Filled from PrefabUIAtlasUsage.json: maps an asset path ending in .prefab or .unity to ids
	/// that m_uiAtlasMap turns into bundle files.
	/// </summary>
	private Dictionary<string, List<int>> m_assetDependenciesList;
	/// <summary>
	/// Filled from UIAtlasMap.json: maps a numeric id to a file path whose prefix picks the
	/// category.
	/// </summary>
	private Dictionary<int, string> m_uiAtlasMap;

	/// <summary>
	/// Bundle names that CheckUnload refuses to unload. ClearData unloads their dependencies and
	/// then empties the list.
	/// </summary>
	private List<string> m_advanceFileList;


	private static ResourceManager _instance;

	/// <summary>
	/// Created on first access; Init is not called here.
	/// </summary>
	public static ResourceManager Instance
	{
		get
		{
			if( _instance == null )
			{
				_instance = new ResourceManager();
			}

			return _instance;
		}
	}

	private static bool m_bDyReleaseResource = false;

	public static bool dyReleaseResource {
		get {
			return m_bDyReleaseResource;
		}
		set {
			m_bDyReleaseResource = value;
		}
	}

	/// <summary>
	/// Must be called before any load or unload, because those index m_fileclassify and
	/// m_assetfileList by category and throw on a missing key. ResCacheManager is initialised
	/// first.
	/// </summary>
	public void Init()
	{
        ResCacheManager.Instance.Init();
        m_fileclassify = new Dictionary<AssetResType, Dictionary<string, string>>();
		m_assetfileList = new Dictionary<AssetResType, Dictionary<string, AssetBundle>>();
		
		m_advanceFileList = new List<string>();
		
		m_fileclassify[AssetResType.ResourceAssets] = new Dictionary<string, string>();
		m_fileclassify[AssetResType.Scenes] = new Dictionary<string, string>();
		m_fileclassify[AssetResType.UIAtlases] = new Dictionary<string, string>();
		m_fileclassify[AssetResType.Streaming] = new Dictionary<string, string>();

		m_assetfileList[AssetResType.ResourceAssets] = new Dictionary<string, AssetBundle>();
		m_assetfileList[AssetResType.Scenes] = new Dictionary<string, AssetBundle>();
		m_assetfileList[AssetResType.UIAtlases] = new Dictionary<string, AssetBundle>();
		m_assetfileList[AssetResType.Streaming] = new Dictionary<string, AssetBundle>();

		// Example: an asset named "FX/Fire01" has the top folder "FX", which this entry maps to
		// the FX bundle.
		m_fileclassify[AssetResType.ResourceAssets]["Audio"] = "ResourceAssets/Audio/Audio.unity3d";
		m_fileclassify[AssetResType.ResourceAssets]["Character"] = "ResourceAssets/Character/Character.unity3d";
		m_fileclassify[AssetResType.ResourceAssets]["FX"] = "ResourceAssets/FX/FX.unity3d";
		m_fileclassify[AssetResType.ResourceAssets]["SpriteAnimation"] = "ResourceAssets/SpriteAnimation/SpriteAnimation.unity3d";
		m_fileclassify[AssetResType.ResourceAssets]["Stage"] = "ResourceAssets/Stage/Stage.unity3d";
		m_fileclassify[AssetResType.ResourceAssets]["UI"] = "ResourceAssets/UI/UI.unity3d";
		m_fileclassify[AssetResType.ResourceAssets]["UIPerfab"] = "ResourceAssets/UIPerfab/UIPerfab.unity3d";
		// getAssetPath replaces the * with a bare name, so scene "Forest" becomes
		// "Scenes/Forest.unity3d".
		m_fileclassify[AssetResType.Scenes]["path"] = "Scenes/*.unity3d";
		m_fileclassify[AssetResType.UIAtlases]["path"] = "UIAtlases/*.unity3d";
		m_fileclassify[AssetResType.Streaming]["path"] = "Streaming/*.unity3d";
	}

	public void Update()
	{
        ResCacheManager.Instance.Update();
	}

	public void ClearData()
	{
		// Both maps stay null if LoadDependenciesList never ran or found no file, hence the null
		// checks.
		if( m_uiAtlasMap != null )
		{
			m_uiAtlasMap.Clear();
		}
		
		if( m_assetDependenciesList != null )
		{
			m_assetDependenciesList.Clear();
		}

		if( m_advanceFileList != null )
		{
			// Dependencies are unloaded before the list is cleared, because the names are needed
			// to find them.
			foreach(string s in m_advanceFileList)
			{
				this.UnloadDependFile(s);
			}

			m_advanceFileList.Clear();
		}
	}

	public void LoadData()
	{
	}

	/// <summary>
	/// Either file may be absent. In that case its map keeps its previous value (null at first),
	/// and GetDependFileList then finds nothing through it.
	/// </summary>
	public void LoadDependenciesList()
	{
		string uiatlaspath = GameFile.getExtendAssetsDataPath()+"UIAtlasMap.json";
		if(File.Exists(uiatlaspath)){
			StreamReader sr = new StreamReader(uiatlaspath);
			if(sr != null){
				string jsonstr = sr.ReadToEnd();
				sr.Close();
				Dictionary<string,string> dic = JsonConvert.DeserializeObject<Dictionary<string, string>>(jsonstr);
				if(dic != null){
					m_uiAtlasMap = new Dictionary<int, string>();
					foreach(KeyValuePair<string,string> pair in dic){
						// Keys are numbers stored as JSON strings; Convert.ToInt32 throws
						// FormatException on a key that is not numeric.
						m_uiAtlasMap[Convert.ToInt32(pair.Key)] = pair.Value;
					}
				}
			}
		}

		uiatlaspath = GameFile.getExtendAssetsDataPath()+"PrefabUIAtlasUsage.json";
		if(File.Exists(uiatlaspath)){
			StreamReader sr = new StreamReader(uiatlaspath);
			if(sr != null){
				string jsonstr = sr.ReadToEnd();
				sr.Close();
				m_assetDependenciesList = JsonConvert.DeserializeObject<Dictionary<string, List<int>>>(jsonstr);
			}
		}
	}
	
	public bool LoadAssetBundleFile(AssetResType resType,string filename)
	{
		string performancePath = GameFile.getExtendAssetsDataPath();
		string url = performancePath + filename;
		
		url = "file:///" + url;
		WWW www = new WWW(url);
		while(!www.isDone) {};
		
		if (www.error != null) {
			return false;
		}
		
		m_assetfileList[resType][filename] = www.assetBundle;
		
		www.Dispose();
		
		return true;
	}


	/// <summary>
	/// Callback form of the load above: stores the bundle under its category and name on success,
	/// and logs the filename otherwise.
	/// </summary>
	private void OnLoadAssetBundleFileCompleted(load_assetboundle_info file)
	{
		if(file == null)
		{
			return;
		}
		if (file.www != null && file.www.error == null) {
			m_assetfileList[file.resType][file.filename] = file.www.assetBundle;
		}
		else
		{
			GameUtility.Util.Log("LoadAssetBundleFile error:"+file.filename);
		}
	}
	
	/// <summary>
	/// Loads each dependency bundle and returns true regardless of outcome; a failing dependency is
	/// only logged by getAssetBundle.
	/// </summary>
	private bool LoadDependFile(string filename)
	{
		Dictionary<AssetResType,List<string>> dependFileList = this.GetDependFileList(filename);
		foreach (KeyValuePair<AssetResType, List<string>> kv in dependFileList)
		{
			foreach( string s in kv.Value )
			{
				this.getAssetBundle(kv.Key, s, true);
			}
		}

		return true;
	}

	/// <summary>
	/// Mirror of LoadDependFile; each bundle still passes through CheckUnload inside Unload.
	/// </summary>
	private bool UnloadDependFile(string filename)
	{
		Dictionary<AssetResType,List<string>> dependFileList = this.GetDependFileList(filename);
		foreach (KeyValuePair<AssetResType, List<string>> kv in dependFileList)
		{
			foreach( string s in kv.Value )
			{
				this.Unload(kv.Key, s);
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Builds the lookup key by swapping the extension: "Scenes/Forest.unity3d" becomes
	/// "Scenes/Forest.unity", and "FX/Fire01" (no dot) becomes "FX/Fire01.prefab". Each listed id
	/// found in m_uiAtlasMap yields a file with its extension swapped for .unity3d, grouped by
	/// category. Ids missing from the map are skipped, and duplicates are kept.
	/// </summary>
	public Dictionary<AssetResType,List<string>> GetDependFileList(string assetBoundleFile)
	{
		string u3dfile = assetBoundleFile;
		int lastindex = u3dfile.LastIndexOf('.');
		if(lastindex != -1){
			u3dfile = u3dfile.Substring(0,lastindex);
		}
		if(u3dfile.StartsWith("Scenes/")){
			u3dfile += ".unity";
		}else{
			u3dfile += ".prefab";
		}

		Dictionary<AssetResType,List<string>> dependFileList = new Dictionary<AssetResType,List<string>>();
		
		if(this.m_assetDependenciesList != null && this.m_assetDependenciesList.ContainsKey(u3dfile)){
			foreach(int i in m_assetDependenciesList[u3dfile]){
				if(m_uiAtlasMap != null && m_uiAtlasMap.ContainsKey(i)){
					string filename = m_uiAtlasMap[i];
					AssetResType resType = GetFileAssetResTypeByName(filename);
					if(!dependFileList.ContainsKey(resType) || dependFileList[resType] == null){
						dependFileList[resType] = new List<string>();
					}
					
					lastindex = filename.LastIndexOf('.');
					if(lastindex != -1){
						filename = filename.Substring(0,lastindex);
					}
					filename += ".unity3d";
					dependFileList[resType].Add(filename);
				}
			}
		}

		return dependFileList;
	}
	
	private AssetResType GetFileAssetResTypeByName(string filename)
	{
		if(filename.StartsWith("ResourceAssets/",StringComparison.OrdinalIgnoreCase))
		{
			return AssetResType.ResourceAssets;
		}else if(filename.StartsWith("Scenes/",StringComparison.OrdinalIgnoreCase)){
			return AssetResType.Scenes;
		}else if(filename.StartsWith("UIAtlases/",StringComparison.OrdinalIgnoreCase)){
			return AssetResType.UIAtlases;
		}else if(filename.StartsWith("Streaming/",StringComparison.OrdinalIgnoreCase)){
			return AssetResType.Streaming;
		}
		// Any prefix not listed above falls back to UIAtlases.
		return AssetResType.UIAtlases;
	}

	/// <summary>
	/// Goes through ResCacheManager, not through this class's bundle tables.
	/// </summary>
	public static UnityEngine.Object Load(string filename)
	{
        return ResCacheManager.Instance.Load(filename);
	}
	
	public static UnityEngine.Object Load(string filename, System.Type type)
	{
        return ResCacheManager.Instance.Load(filename, type);
	}

	public static UnityEngine.Object Instantiate(UnityEngine.Object original)
	{
		return GameObject.Instantiate(original);
	}

	public static UnityEngine.Object Instantiate(UnityEngine.Object original, Vector3 position, Quaternion rotation)
	{
		return GameObject.Instantiate(original, position, rotation);
	}

	/// <summary>
	/// bClear additionally asks Unity to free assets that nothing references.
	/// </summary>
	public static void UnloadUnusedAssets(bool bClear)
	{
        ResCacheManager.Instance.UnloadAll();

		if (bClear)
		{
			Resources.UnloadUnusedAssets();
		}
	}

	/// <summary>
	/// Loads dependencies first so shared atlases are present when the asset is taken from its
	/// bundle. filename must contain '/' because getAssetPath cuts at the first slash; the full
	/// name is then used as the asset name inside the bundle. Returns null when the bundle cannot
	/// be found or loaded.
	/// </summary>
	private UnityEngine.Object LoadResource(string filename)
	{
		this.LoadDependFile(filename);
		
		string assetFilename = this.getAssetPath(AssetResType.ResourceAssets,filename);
		AssetBundle assetBundle = this.getAssetBundle(AssetResType.ResourceAssets, assetFilename, true);
		
		UnityEngine.Object obj = null;

		if (assetBundle != null)
		{
			obj = assetBundle.Load(filename);
		}

		return obj;
	}
	
	private UnityEngine.Object LoadResource(string filename, System.Type type)
	{
		this.LoadDependFile(filename);
		
		string assetFilename = this.getAssetPath(AssetResType.ResourceAssets,filename);
		AssetBundle assetBundle = this.getAssetBundle(AssetResType.ResourceAssets, assetFilename, true);
		
		UnityEngine.Object obj = null;
		
		if (assetBundle != null)
		{
			obj = assetBundle.Load(filename, type);
		}
		
		return obj;
	}
	
	//加载场景assetbundle，加载成功不要Unload
	public AssetBundle LoadScene(string filename)
	{
		// Dependencies are looked up with "Scenes/" plus the name, matching the key that
		// GetDependFileList builds.
		this.LoadDependFile("Scenes/"+filename);
		
		string assetFilename = this.getAssetPath(AssetResType.Scenes, filename);
		AssetBundle assetBundle = this.getAssetBundle(AssetResType.Scenes, assetFilename, true);
		if (assetBundle == null)
		{
			return null;
		}

		return assetBundle;
	}
	
	//加载场景后卸载场景的assetbundle
	public  void UnloadScene(string filename)
	{
		// Releases the scene bundle first, then its dependencies, the reverse of LoadScene.
		string assetFilename = getAssetPath(AssetResType.Scenes, filename);
		this.Unload(AssetResType.Scenes, assetFilename);
		
		this.UnloadDependFile("Scenes/"+filename);
	}
	
	/// <summary>
	/// Finds every file under the UIAtlases folder that matches the registered pattern, searching
	/// subfolders, and loads each one synchronously. A file that fails is simply not cached.
	/// </summary>
	public void LoadAllUIAtlases()
	{
		string performancePath = GameFile.getExtendAssetsDataPath();
		
		string pathsearch = m_fileclassify[AssetResType.UIAtlases]["path"];
		
		string path = GameUtility.Util.TrimFilenameExt(pathsearch);
		string ext = GameUtility.Util.GetFilenameExt(pathsearch);
		string[] files = Directory.GetFiles(performancePath+path, ext, SearchOption.AllDirectories);
		
		foreach(string file in files)
		{

			// Turns the absolute path into a key relative to the data folder, with forward
			// slashes, as getAssetBundle expects for UIAtlases.
			string filename = file.Replace(GameFile.getExtendAssetsDataPath(), string.Empty);
			filename = filename.Replace("\\","/");
			filename = this.getAssetPath(AssetResType.UIAtlases, filename);
			this.LoadAssetBundleFile(AssetResType.UIAtlases, filename);
		}
	}
	
	public void UnloadAllUIAtlases(bool forceAll = false)
	{
		// Iterates a copy because writing null into the dictionary while enumerating it would
		// throw InvalidOperationException.
		foreach(KeyValuePair<string, AssetBundle> kv in new List<KeyValuePair<string, AssetBundle>>(m_assetfileList[AssetResType.UIAtlases]))
		{
			if (kv.Value != null)
			{
				if (forceAll || this.CheckUnload(kv.Key))
				{
					// Unload(false) frees the bundle's own data, while objects already loaded from
					// it stay alive.
					kv.Value.Unload(false);
					
					// Set to null rather than removed, so later lookups see a miss and reload the
					// bundle.
					m_assetfileList[AssetResType.UIAtlases][kv.Key] = null;
				}
			}
		}
	}
	
	public void UnloadAllResourceAssets(bool forceAll = false)
	{
		foreach(KeyValuePair<string, AssetBundle> kv in new List<KeyValuePair<string, AssetBundle>>(m_assetfileList[AssetResType.ResourceAssets]))
		{
			if (kv.Value != null)
			{
				if (forceAll || this.CheckUnload(kv.Key))
				{
					kv.Value.Unload(false);
					
					m_assetfileList[AssetResType.ResourceAssets][kv.Key] = null;
				}
			}
		}
	}

	public void UnloadAllScene(bool forceAll = false)
	{
		foreach(KeyValuePair<string, AssetBundle> kv in new List<KeyValuePair<string, AssetBundle>>(m_assetfileList[AssetResType.Scenes]))
		{
			if (kv.Value != null)
			{
				if (forceAll || this.CheckUnload(kv.Key))
				{
					kv.Value.Unload(false);
					
					m_assetfileList[AssetResType.Scenes][kv.Key] = null;
				}
			}
		}
	}

	/// <summary>
	/// Runs three sweeps, over UIAtlases, ResourceAssets and Scenes, each keeping protected names;
	/// Streaming bundles are not touched.
	/// </summary>
	public void UnloadAll(bool forceAll = false) 
	{
		this.UnloadAllUIAtlases(false);
		this.UnloadAllResourceAssets(false);
		this.UnloadAllScene(false);
	}

	/// <summary>
	/// Linear search; false means the name is protected from unloading.
	/// </summary>
	private bool CheckUnload(string filename)
	{
		foreach(string s in m_advanceFileList)
		{
			if(filename == s)
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Example: ResourceAssets with "FX" resolves to "ResourceAssets/FX/FX.unity3d". That bundle is
	/// looked up and, on a miss with bLoad true, loaded and then returned from the cache. An
	/// unknown key is logged and yields null; with bLoad false a miss returns null without loading.
	/// </summary>
	private AssetBundle getAssetBundle(AssetResType resType,string filename,bool bLoad = true)
	{
		string fileclassify = this.GetFileClassify(resType, filename);
		if (fileclassify == string.Empty)
		{
			GameUtility.Util.Log("ResourceManager.Load faild. can not find the file:"+filename);
			return null;
		}
		
		if (!m_assetfileList[resType].ContainsKey(fileclassify) || m_assetfileList[resType][fileclassify] == null)
		{
			if (!bLoad)
			{
				return null;
			}
		
			if (!this.LoadAssetBundleFile(resType, fileclassify))
			{
				GameUtility.Util.Log("ResourceManager.LoadAssetBundleFile faild:"+fileclassify);
				return null;
			}
		}
		
		return m_assetfileList[resType][fileclassify];
	}
	
	private void Unload(AssetResType resType, string filename)
	{
		string fileclassify = this.GetFileClassify(resType, filename);
		if (fileclassify == string.Empty)
		{
			return;
		}
		
		if (!m_assetfileList[resType].ContainsKey(fileclassify) || m_assetfileList[resType][fileclassify] == null)
		{
			return;
		}
		
		// Protected names stay loaded.
		if (this.CheckUnload(fileclassify))
		{
			AssetBundle assetBundle = m_assetfileList[resType][fileclassify];
			assetBundle.Unload(false);
			
			m_assetfileList[resType][fileclassify] = null;
		}
	}
	
	/// <summary>
	/// Scenes, UIAtlases and Streaming names are already bundle paths and pass through unchanged;
	/// ResourceAssets keys go through the table. string.Empty means unknown, and callers then give
	/// up.
	/// </summary>
	public string GetFileClassify(AssetResType resType, string filename)
	{
		if (resType == AssetResType.Scenes || resType == AssetResType.UIAtlases || resType == AssetResType.Streaming)
		{
			return filename;
		}

		if (m_fileclassify[resType].ContainsKey(filename))
		{
			return m_fileclassify[resType][filename];
		}

		return string.Empty;
	}

	/// <summary>
	/// For ResourceAssets, keeps the text before the first '/' and throws
	/// ArgumentOutOfRangeException when there is no slash. Scenes and Streaming fill their "path"
	/// pattern, and UIAtlases names are returned unchanged.
	/// </summary>
	private string getAssetPath(AssetResType resType, string filename)
	{
		if (resType == AssetResType.ResourceAssets)
		{
			filename = filename.Substring(0,filename.IndexOf("/"));
		}
		else if (resType == AssetResType.Scenes)
		{
			string path = m_fileclassify[AssetResType.Scenes]["path"];
			
			filename = path.Replace("*", filename);
		}
		else if(resType == AssetResType.UIAtlases)
		{
		}else if (resType == AssetResType.Streaming)
		{
			string path = m_fileclassify[AssetResType.Streaming]["path"];
			
			filename = path.Replace("*", filename);
		}
		
		return filename;
	}

}
