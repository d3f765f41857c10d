/*
 * Plays a scene-transition overlay built from two children: "screen_bg", which shows a texture
 * taken from SceneManager, and "screen_black", a color-tweened cover. Start reads
 * SceneManager.Instance.sceneEffect. For the loading effect it destroys itself. Otherwise it
 * survives scene loads, fits the background to the texture, and either freezes the background or
 * also fades the black cover in. playFadeOutTweenAnim later runs the matching exit, and the black
 * exit ends by calling DestroyObject. Both exits set Time.timeScale to 0, and DestroyObject sets
 * it back to 1 when it is at or below 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScreenTextureUI : BaseUI
{
    static string STR_LOADING_BG = "screen_bg";
    static string STR_LOADING_BLACK = "screen_black";

    private Dictionary<string, NGUIExtraControl> m_controlList;   //controls
    
    private bool m_bFadeInCompleted = false;

    public override void Awake()
    {
        base.Awake();

        m_controlList = new Dictionary<string, NGUIExtraControl>();

        NGUIExtraControl[] controls = this.GetComponentsInChildren<NGUIExtraControl>();
        foreach(NGUIExtraControl control in controls)
        {
            //set controls.
            m_controlList[control.name] = control;
        }
        
        // Both tweens are sampled at their start here, so the first drawn frame shows the starting
        // colors.
        TweenColor tc_black = m_controlList[STR_LOADING_BLACK].GetComponent<TweenColor>();
        if (tc_black != null)
        {
            tc_black.Sample(0, false);
        }

        TweenColor tc_bg = m_controlList[STR_LOADING_BG].GetComponent<TweenColor>();
        if (tc_bg != null)
        {
            tc_bg.Sample(0, false);
        }

        InterfaceManager.Instance.screenTexUI = this;
    }

    public override void Start()
    {
        base.Start();

        // The loading effect does not use this overlay: the object is deactivated and destroyed
        // before anything else is set up.
        if (SceneManager.Instance.sceneEffect == SceneEffect.SceneEffect_Loading)
        {
            this.gameObject.SetActiveRecursively(false);
            MonoBehaviour.Destroy(this.gameObject);
            return;
        }

        // Kept alive across scene loads, so the overlay outlives the scene change that follows.
        MonoBehaviour.DontDestroyOnLoad(this.gameObject);

        Texture render_tex = SceneManager.Instance.getScreenRenderTexture();
        if (render_tex != null)
        {
            //console texture to control
            GameObject go_bg = m_controlList[STR_LOADING_BG].gameObject;
            go_bg.GetComponent<MeshRenderer>().material.mainTexture = render_tex;

            // The background is scaled to the texture's pixel size, e.g. a 1024x768 texture gives
            // a scale of 1024x768x1.
            Vector3 vec = new Vector3(render_tex.width, render_tex.height, 1);
            go_bg.transform.localScale = vec;

            if (Application.platform == RuntimePlatform.WindowsEditor ||
                Application.platform == RuntimePlatform.WindowsPlayer)
            {
                //hack, the background is not in the center of screen.
                go_bg.transform.localPosition = new Vector3(-0.5f, -0.5f, go_bg.transform.localPosition.z);
            }
            else
            {
                go_bg.transform.localPosition = new Vector3(0, 0, go_bg.transform.localPosition.z);
            }

            TweenScale ts_bg = m_controlList[STR_LOADING_BG].GetComponent<TweenScale>();
            if (ts_bg != null)
            {
                // The zoom runs from the texture size to 1.6 times that size on x and y and keeps
                // the tween's original z, e.g. 1024x768 grows to 1638.4x1228.8.
                float fromZ = ts_bg.from.z;
                ts_bg.from = vec;
                ts_bg.from.z = fromZ;
                ts_bg.to = vec * 1.6f;
                ts_bg.to.z = fromZ;
            }
        }

        GameObject go_black = m_controlList[STR_LOADING_BLACK].gameObject;
        if (go_black != null)
        {           
            go_black.transform.localScale = new Vector3(Screen.width + 200, Screen.height + 200, 1);
        }
        
        Show();

        // FadeOut_BG shows only the frozen background. The two black effects show both children
        // and fade the cover in, which calls FadeInCompleted when done. Any other effect leaves
        // both children as they were.
        if (SceneManager.Instance.sceneEffect == SceneEffect.SceneEffect_FadeOut_BG)
        {
            m_controlList[STR_LOADING_BG].gameObject.active = true;
            m_controlList[STR_LOADING_BLACK].gameObject.active = false;
            playTextureTweenAnim(false);
        }
        else if (SceneManager.Instance.sceneEffect == SceneEffect.SceneEffect_FadeInOut_Black || 
                    SceneManager.Instance.sceneEffect == SceneEffect.SceneEffect_FadeInOut_Black_Loading)
        {
            m_controlList[STR_LOADING_BG].gameObject.active = true;
            m_controlList[STR_LOADING_BLACK].gameObject.active = true;
            playTextureTweenAnim(false);
            playBlackTweenAnim(true);
        }
    }

	// Update is called once per frame
	public override void Update () 
    {	
		if(!isShow())
		{
			return;
		}	
        base.Update();
	}

    public void DestroyObject()
    {
        // Restores normal time if an exit paused it, so the next scene does not start frozen.
        if (Time.timeScale <= 0)
        {
            Time.timeScale = 1;
        }   
        
        GameObject.DestroyObject(this.gameObject);        
    }

    void FadeInCompleted()
    {
        m_bFadeInCompleted = true;
    }

    public bool fadeInCompleted
    {
        get { return m_bFadeInCompleted; }
    }

    public void playFadeOutTweenAnim()
    {
        // FadeOut_BG hides the cover, then zooms and tints the background. The black effects hide
        // the background and fade the cover out, which ends in DestroyObject.
        if (SceneManager.Instance.sceneEffect == SceneEffect.SceneEffect_FadeOut_BG)
        {
            m_controlList[STR_LOADING_BLACK].gameObject.active = false;
            playTextureTweenAnim(true);
        }
        else if (SceneManager.Instance.sceneEffect == SceneEffect.SceneEffect_FadeInOut_Black ||
                    SceneManager.Instance.sceneEffect == SceneEffect.SceneEffect_FadeInOut_Black_Loading)
        {
            m_controlList[STR_LOADING_BG].gameObject.active = false;
            playBlackTweenAnim(false);
        }
    }

    private void playTextureTweenAnim(bool play)
    {
        if (play)
        {
            // Scaled game time stops here; only DestroyObject sets it back to 1.
            Time.timeScale = 0;
        }
        
        TweenScale ts_bg = m_controlList[STR_LOADING_BG].GetComponent<TweenScale>();
        if (ts_bg != null)
        {
            if (play)
            {
                ts_bg.Sample(0, false);
                ts_bg.Reset();
                ts_bg.Play(true);
            }
            else
            {
                // Pins the tween at its start and disables it, so the background holds still until
                // the exit plays it.
                ts_bg.Sample(0, true);
                ts_bg.enabled = false;
            }            
        }

        TweenColor tc_bg = m_controlList[STR_LOADING_BG].GetComponent<TweenColor>();
        if (tc_bg != null)
        {
            if (play)
            {
                tc_bg.Sample(0, false);
                tc_bg.Reset();
                tc_bg.Play(true);                
            }
            else
            {
                tc_bg.Sample(0, true);
                tc_bg.enabled = false;
            }         
        }
    }

    private void playBlackTweenAnim(bool forward)
    {
        if (forward == false)
        {
            Time.timeScale = 0;
        }
        
        TweenColor tc_black = m_controlList[STR_LOADING_BLACK].GetComponent<TweenColor>();
        if (tc_black != null)
        {
            if (forward)
            {
                tc_black.Sample(0, false);
                tc_black.Reset();
                tc_black.Play(true);
                tc_black.eventReceiver = this.gameObject;                
                tc_black.callWhenFinished = "FadeInCompleted";                
            }
            else
            {
                // Plays in reverse from the end color. When it finishes it calls DestroyObject,
                // which also restores timeScale.
                tc_black.Sample(1, true);
                tc_black.ResetTime();
                tc_black.Play(false);
                tc_black.eventReceiver = this.gameObject;
                tc_black.callWhenFinished = "DestroyObject";                
            }
        }
    }
}
