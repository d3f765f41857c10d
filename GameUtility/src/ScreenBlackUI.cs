/*
 * Drives a full-screen black overlay that fades through a TweenColor on the child named
 * "screen_black". Awake indexes the child NGUIExtraControl components by name, samples the tween
 * at its start and registers with InterfaceManager. Start enlarges the overlay past the screen
 * edges and hides it. playFadeInAnim shows the overlay and plays the tween forward, which sets
 * fadeInCompleted when it finishes. playFadeOutAnim plays the tween backward, and when that
 * finishes the overlay is hidden.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScreenBlackUI : BaseUI
{
    static string STR_LOADING_BLACK = "screen_black";

    /// <summary>
    /// Keyed by GameObject name, so a later child with the same name replaces an earlier one. The
    /// indexer throws KeyNotFoundException if no child is named "screen_black".
    /// </summary>
    private Dictionary<string, NGUIExtraControl> m_controlList;   //controls

    private bool m_bFadeInCompleted = false;

    private bool m_bFadingOut = false;

    public override void Awake()
    {
        base.Awake();

        m_controlList = new Dictionary<string, NGUIExtraControl>();

        NGUIExtraControl[] controls = this.GetComponentsInChildren<NGUIExtraControl>();
        foreach (NGUIExtraControl control in controls)
        {
            //set controls.
            m_controlList[control.name] = control;
        }

        TweenColor tc_black = m_controlList[STR_LOADING_BLACK].GetComponent<TweenColor>();
        if (tc_black != null)
        {
            tc_black.Sample(0, false);
        }

        InterfaceManager.Instance.screenBlackUI = this;
    }

    public override void Start()
    {
        base.Start();

        GameObject go_black = m_controlList[STR_LOADING_BLACK].gameObject;
        if (go_black != null)
        {
            // Made 200 units larger than the screen on each axis, e.g. a 1280x720 screen gives
            // 1480x920.
            go_black.transform.localScale = new Vector3(Screen.width + 200, Screen.height + 200, 1);
        }
        
        Hide();
    }
	
	public override void Update()
    {
		if(!isShow())
		{
			return;
		}    
        base.Update();
    }

    /// <summary>
    /// Called by name from the tween through callWhenFinished.
    /// </summary>
    void FadeInCompleted()
    {
        m_bFadeInCompleted = true;
    }

    void FadeOutCompleted()
    {
        m_bFadeInCompleted = false;
        m_bFadingOut = false;

        Hide();
    }

    public bool fadeInCompleted
    {
        get { return m_bFadeInCompleted;}
    }

    public void playFadeInAnim()
    {
        // Repeat calls while shown and not fading out do nothing, so a fade-in already running is not restarted.
        if (isShow() && !m_bFadingOut)
        {
            return;
        }

        // Reached when the overlay is hidden or a fade-out is running. Clearing m_bFadingOut lets
        // the fade-in take over from a fade-out.
        m_bFadingOut = false;
        m_bFadeInCompleted = false;
        if (!isShow())
        {
            Show();
        }

        playBlackTweenAnim(true);
    }

    public void playFadeOutAnim()
    {
        if (isShow() == false)
        {
            return;
        }
        
        m_bFadingOut = true;
        playBlackTweenAnim(false);
    }

    private void playBlackTweenAnim(bool forward)
    {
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
                // Starts from the end color and plays in reverse toward the start;
                // FadeOutCompleted then hides the overlay.
                tc_black.Sample(1, true);
                tc_black.ResetTime();
                tc_black.Play(false);
                tc_black.eventReceiver = this.gameObject;
                tc_black.callWhenFinished = "FadeOutCompleted";                
            }
        }
    }
}
