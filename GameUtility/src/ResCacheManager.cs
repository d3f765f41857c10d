/*
 * Caches assets loaded through Unity's Resources API, keyed by resource path and grouped into
 * ResType buckets by the path's prefix. Load returns a cached object when one exists, otherwise it
 * loads and stores the object. Init must run first, because every lookup indexes the bucket
 * dictionary it creates. Update must be called every frame by an owner. Every 3 seconds it reads
 * PlatformInterface.getmem_UNUSED, drops cache buckets when the value is low, and at lower values
 * also calls Resources.UnloadUnusedAssets and GC.Collect. Clearing a bucket only releases this
 * cache's references; the asset memory is freed only by a later UnloadUnusedAssets.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameUtility;

public enum ResType
{
    Other,
    Character,
    FX,
    Image,
    UI,            
    Stage,                
    Audio,
}

public class ResCacheManager
{
    private Dictionary<ResType, Dictionary<string, UnityEngine.Object>> m_resCacheList;

    #region 单件实例属性
    private static ResCacheManager _instance = null;
    public static ResCacheManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ResCacheManager();
            }
            return _instance;
        }
    }
    #endregion

    public void Init()
    {
        m_resCacheList = new Dictionary<ResType, Dictionary<string, UnityEngine.Object>>();
        m_resCacheList[ResType.UI] = new Dictionary<string, UnityEngine.Object>();
        m_resCacheList[ResType.Image] = new Dictionary<string, UnityEngine.Object>();
        m_resCacheList[ResType.Character] = new Dictionary<string, UnityEngine.Object>();
        m_resCacheList[ResType.FX] = new Dictionary<string, UnityEngine.Object>();
        m_resCacheList[ResType.Stage] = new Dictionary<string, UnityEngine.Object>();
        m_resCacheList[ResType.Audio] = new Dictionary<string, UnityEngine.Object>();
        m_resCacheList[ResType.Other] = new Dictionary<string, UnityEngine.Object>();
    }

    /// <summary>
    /// Prefixes are tested in order, so more specific ones come first. For example, "UI/Image/icon"
    /// gives Image, "UI/main" gives UI, "SpriteAnimation/FX/hit" gives FX, "SpriteAnimation/hero"
    /// gives Character, and "Textures/a" gives Other.
    /// </summary>
    public ResType GetResType(string resName)
    {
        ResType resType = ResType.Other;

        if (resName.StartsWith("UI/Image/"))
        {
            resType = ResType.Image;
        }
        else if (resName.StartsWith("UI/") || resName.StartsWith("UIPerfab/"))
        {
            resType = ResType.UI;
        }
        else if (resName.StartsWith("FX/") || resName.StartsWith("SpriteAnimation/FX/"))
        {
            resType = ResType.FX;
        }
        else if (resName.StartsWith("Character/") || resName.StartsWith("SpriteAnimation/"))
        {
            resType = ResType.Character;
        }
        else if (resName.StartsWith("Stage/"))
        {
            resType = ResType.Stage;
        }
        else if (resName.StartsWith("Audio/"))
        {
            resType = ResType.Audio;
        }

        return resType;
    }

    private void AddResource(string resName, UnityEngine.Object resObject)
    {
        // A failed load is never cached, so Load retries Resources.Load on every call for a
        // missing path.
        if (resObject == null)
        {
            return;
        }

        ResType resType = GetResType(resName);
        m_resCacheList[resType][resName] = resObject;
    }

    private UnityEngine.Object GetResObject(string resName)
    {
        ResType resType = GetResType(resName);

        if (m_resCacheList[resType].ContainsKey(resName))
        {
            return m_resCacheList[resType][resName];
        }

        return null;
    }

    public UnityEngine.Object Load(string filename)
    {
        UnityEngine.Object obj = GetResObject(filename);

        if (obj == null)
        {
            obj = Resources.Load(filename);
            AddResource(filename, obj);
        }

        return obj;
    }

    /// <summary>
    /// The cache key is the path alone. A cached object is returned even if it was first loaded
    /// with a different type.
    /// </summary>
    public UnityEngine.Object Load(string filename, System.Type type)
    {
        UnityEngine.Object obj = GetResObject(filename);

        if (obj == null)
        {
            obj = Resources.Load(filename, type);
            AddResource(filename, obj);
        }

        return obj;
    }

    public void UnloadResType(ResType resType)
    {
        m_resCacheList[resType].Clear();
    }

    public void UnloadAll()
    {
        foreach (KeyValuePair<ResType, Dictionary<string, UnityEngine.Object>> kvp in m_resCacheList)
        {
            UnloadResType(kvp.Key);
        }
    }

	float mCheckResourceTime = 0;
	float mCleanResourceTime = 0;
	float mCleanResourceTime2 = 0;
	float mCollectTime = 0;
	
	/// <summary>
	/// mCheckResourceTime gates the work to one pass about every 3 seconds. A value below 64 clears
	/// all buckets, and from 64 to 127 only Stage, Audio and Other are cleared.
	/// </summary>
	void UpdateResources()
	{
		mCheckResourceTime += Time.deltaTime;
		if (mCheckResourceTime < 3) {
			return;
		}
		mCheckResourceTime = 0;

		long mem = PlatformInterface.getmem_UNUSED ();
		if (mem < 64)
		{
			UnloadAll();
		}
		else if (mem < 128)
		{
			UnloadResType(ResType.Stage);
			UnloadResType(ResType.Audio);
			UnloadResType(ResType.Other);
		}

		// These countdowns, like mCollectTime, drop only by one frame's deltaTime on each gated
		// pass, not by the 3 seconds between passes. At 60 fps a pass subtracts about 0.017, so a
		// reset to 6 lasts roughly 360 passes.
		mCleanResourceTime -= Time.deltaTime;
		mCleanResourceTime2 -= Time.deltaTime;
		// Below 16 the faster countdown governs UnloadUnusedAssets, and from 16 to 31 the
		// countdown reset to 20 does. Both keep decreasing on every pass, whichever branch runs.
		if (mem < 16) {
            if (mCleanResourceTime <= 0)
            {
                mCleanResourceTime = 6;
                Resources.UnloadUnusedAssets();
            }
		} 
		else if(mem < 32)
		{
			if (mCleanResourceTime2 <= 0) {
				mCleanResourceTime2 = 20;
				Resources.UnloadUnusedAssets();
			}
			
		}

		mCollectTime -= Time.deltaTime;
		// GC.Collect runs only below 8, at most once per expiry of mCollectTime.
		if (mem < 8) {
			if(mCollectTime <= 0)
			{
				mCollectTime = 4;
				GC.Collect();
			}
		}
	}

	/// <summary>
	/// The class is not a MonoBehaviour, so Unity never calls this; cleanup happens only if an
	/// owner calls it each frame.
	/// </summary>
	public void Update()
	{
		UpdateResources ();
	}
}
