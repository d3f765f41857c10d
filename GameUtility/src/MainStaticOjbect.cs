/*
 * Gives non-MonoBehaviour code a way to run WWW downloads as coroutines: Awake stores this
 * component in GameFile.mainStaticObject, and each wwwload method starts a coroutine and returns
 * true at once. When a download finishes, the callback receives the WWW, which is disposed right
 * after the callback returns, so callbacks must take what they need before returning.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameUtility;

/// <summary>
/// Request and result of one asset bundle load; loadAssetBoundle fills www before calling back, and
/// that WWW is disposed afterwards.
/// </summary>
public class load_assetboundle_info
{
    public WWW www;
    public string filepath;
    public string filename;
    public AssetResType resType;
}

public class MainStaticOjbect : MonoBehaviour
{
    public delegate void LoadFileDelegate(WWW www);
    public delegate void LoadFileArrayDelegate(WWW[] www);
    public delegate void LoadAssetBoundlesDelegate(load_assetboundle_info file);

    void Awake()
    {
        GameFile.mainStaticObject = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public bool wwwloadfile(string filepath, LoadFileDelegate callback = null)
    {
        StartCoroutine(loadfile(filepath, callback));
        return true;
    }

    public bool wwwloadfiles(string[] filepaths, LoadFileArrayDelegate callback = null)
    {
        StartCoroutine(loadfiles(filepaths, callback));
        return true;
    }

    public bool wwwloadAssetBoundle(load_assetboundle_info file, LoadAssetBoundlesDelegate callback = null)
    {
        StartCoroutine(loadAssetBoundle(file, callback));
        return true;
    }

    IEnumerator loadfile(string filepath, LoadFileDelegate callback)
    {
        WWW www = new WWW(filepath);
        yield return www;

        if (callback != null)
        {
            callback(www);
        }

        // 将WWW请求释放掉
        www.Dispose();
    }

    /// <summary>
    /// Downloads run one after another, each created only after the previous one finishes; the
    /// callback then gets all of them together.
    /// </summary>
    IEnumerator loadfiles(string[] filepaths, LoadFileArrayDelegate callback)
    {
        WWW[] wwws = new WWW[filepaths.Length];
        for (int i = 0; i < filepaths.Length; i++)
        {
            wwws[i] = new WWW(filepaths[i]);
            yield return wwws[i];
        }

        if (callback != null)
        {
            callback(wwws);
        }

        // 将WWW请求释放掉
        foreach (WWW www in wwws)
        {
            if (www != null)
            {
                www.Dispose();
            }
        }
    }
    
    IEnumerator loadAssetBoundle(load_assetboundle_info file, LoadAssetBoundlesDelegate callback = null)
    {
        WWW www = new WWW(file.filepath);
        yield return www;
        file.www = www;

        if (callback != null)
        {
            callback(file);
        }

        // 将WWW请求释放掉
        www.Dispose();
    }

}
