/*
 * Drives a loading screen. On wake it indexes every child NGUIExtraControl by object name and
 * registers itself with InterfaceManager. On start it shows itself but keeps the "window" control
 * hidden under either black fade effect. While shown, Update reveals the window once the screen
 * texture fade-in finishes, for the loading-fade variant only. While the window is active, it
 * shifts 24 circle sprites by one position every 0.04 seconds to form a spinner.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GameUtility;
using torvaro;

public class LoadingUI : BaseUI
{
    /// <summary>
    /// Keyed by GameObject name, so children that share a name keep only the last one found.
    /// Lookups below throw KeyNotFoundException if "window" or any circle name is missing.
    /// </summary>
    Dictionary<string, NGUIExtraControl> m_controlList;
  
    public override void Awake()
    {
        base.Awake();
        m_controlList = new Dictionary<string, NGUIExtraControl>();
        NGUIExtraControl[] extraControls = GetComponentsInChildren<NGUIExtraControl>();
        foreach (NGUIExtraControl trans in extraControls)
        {
            m_controlList[trans.name] = trans;
        }

        InterfaceManager.Instance.loadingUI = this;
    }

    static string STR_WINDOW = "window";
    
    /// <summary>
    /// The 24 spinner dots are looked up by these names, and the array order sets the ring order
    /// that positions rotate through.
    /// </summary>
    static string[] STR_CIRCLE_POINT = new string[] { 
        "circle_1", "circle_2", "circle_3", "circle_4", 
        "circle_5", "circle_6", "circle_7", "circle_8", 
        "circle_9", "circle_10", "circle_11", "circle_12",
        "circle_13", "circle_14", "circle_15", "circle_16", 
        "circle_17", "circle_18", "circle_19", "circle_20", 
        "circle_21", "circle_22", "circle_23", "circle_24", 
    };

    public override void Start()
    {
        base.Start();
        Show();
        // Under either black fade the window starts hidden. For the plain black fade, nothing in
        // this class shows it again.
        if (SceneManager.Instance.sceneEffect == SceneEffect.SceneEffect_FadeInOut_Black
            || SceneManager.Instance.sceneEffect == SceneEffect.SceneEffect_FadeInOut_Black_Loading)
        {
            NGUITools.SetActive(m_controlList[STR_WINDOW].gameObject, false);
        }
    }

    public override void Update()
    {
        if (!isShow())
        {
            return;
        }

        base.Update();


        // Only the loading-fade variant waits for the screen texture fade-in before revealing the
        // window. Once the fade-in is done, this re-activates the window on every frame.
        if (SceneManager.Instance.sceneEffect == SceneEffect.SceneEffect_FadeInOut_Black_Loading && InterfaceManager.Instance.screenTexUI != null && InterfaceManager.Instance.screenTexUI.fadeInCompleted)
        {
            NGUITools.SetActive(m_controlList[STR_WINDOW].gameObject, true);
        }
        

        // The spinner moves only while the window is visible.
        if (false == m_controlList[STR_WINDOW].gameObject.active)
        {
            return;
        }

        updateCircleAnim();
    }

    public void OnDestroy()
    {
    }

    public void DestroyObject()
    {
        UnityEngine.Object.DestroyObject(gameObject);
    }

    /// <summary>
    /// Time accumulated toward the next spinner step. m_fInvTime is the step interval in seconds.
    /// </summary>
    private float m_fPassTime;
    private float m_fInvTime = 0.04f;

    public void updateCircleAnim()
    {
        m_fPassTime += Time.deltaTime;

        if (m_fPassTime < m_fInvTime)
        {
            return ;
        }
        // Subtracting instead of resetting keeps the leftover time, but at most one step runs per
        // frame even after a long frame. 24 steps at 0.04 s make one full turn in about 0.96 s.
        m_fPassTime -= m_fInvTime;

        int nmaxIndex = STR_CIRCLE_POINT.Length - 1;
        Vector3 nextLocalPos = Vector3.zero;

        // Dot 23's position is saved before the loop overwrites it, because it wraps around to dot
        // 0.
        Vector3 lastLocalPos = m_controlList[STR_CIRCLE_POINT[nmaxIndex]].gameObject.transform.localPosition;
        // Walking from the last index down reads dot i-1 before it is overwritten, so each dot
        // takes its predecessor's old position. For example, dot 5 moves to where dot 4 was.
        for (int i = nmaxIndex; i >= 0; --i)
        {
            int nextIndex = i - 1;
            if (nextIndex < 0)
            {
                nextIndex = STR_CIRCLE_POINT.Length - 1;
            }
            GameObject item = m_controlList[STR_CIRCLE_POINT[i]].gameObject;
            GameObject nextItem = m_controlList[STR_CIRCLE_POINT[nextIndex]].gameObject;

            // At i == 0, dot 23 has already moved, so the saved lastLocalPos is used instead of
            // nextItem's current position.
            if (i == 0)
            {
                nextLocalPos = lastLocalPos;
            }
            else
            {

                nextLocalPos = nextItem.transform.localPosition;
            }


            item.transform.localPosition = nextLocalPos;
            
        }
    }


    /// <summary>
    /// Coroutine form of the same rotation, waiting m_fInvTime between steps and looping until the
    /// coroutine is stopped or its object destroyed.
    /// </summary>
    private IEnumerator startCircleAnim()
    {
        while(true)
        {
            yield return new WaitForSeconds(m_fInvTime);
            int nmaxIndex = STR_CIRCLE_POINT.Length - 1;
            Vector3 nextLocalPos = Vector3.zero;

            Vector3 lastLocalPos = m_controlList[STR_CIRCLE_POINT[nmaxIndex]].gameObject.transform.localPosition;
            for (int i = nmaxIndex; i >= 0; --i)
            {
                int nextIndex = i - 1;
                if (nextIndex < 0)
                {
                    nextIndex = STR_CIRCLE_POINT.Length - 1;
                }
                GameObject item = m_controlList[STR_CIRCLE_POINT[i]].gameObject;
                GameObject nextItem = m_controlList[STR_CIRCLE_POINT[nextIndex]].gameObject;

                if (i == 0)
                {
                    nextLocalPos = lastLocalPos;
                }
                else
                {

                    nextLocalPos = nextItem.transform.localPosition;
                }


                item.transform.localPosition = nextLocalPos;
                
            }
        }
    }
}
