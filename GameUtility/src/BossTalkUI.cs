/*
 * Shows a boss speech panel that types out a line and then closes itself. showTalkContent clears
 * the label, restarts the typewriter and stores a callback. When the typewriter reports
 * completion, Update counts seconds and, after m_fTime, starts the closing animation. PlayUIAnim
 * plays the background TweenColor and an iTween scale on the frame, opening when bForward is true
 * and closing when it is false. setVisible(false) then invokes the stored callback so the caller
 * can continue. Awake must run first because it builds the name lookup of child controls that the
 * later methods index into.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossTalkUI: BaseUI
{
    /// <summary>
    /// Seconds the finished text stays up before closing starts. With 3.0, the close begins on the
    /// first shown frame where m_fPassTime reaches 3.
    /// </summary>
    private float m_fTime = 3.0f;

    private const string STR_TALK_FRAME  = "frame";
    private const string STR_TALK_TEXT   = "labTalkText";
    /// <summary>
    /// Keyed by each child control's GameObject name. A later child with the same name overwrites
    /// an earlier one, and indexing a missing name throws KeyNotFoundException.
    /// </summary>
    private Dictionary<string, NGUIExtraControl> m_controlList;

    private float m_fPassTime;                  // 已经过时间
    private bool  m_bCompletedUIAnim;           // UI动画播放完成
    private bool  m_bTypewriteCompleted;        // 打字机播放完成

    public delegate void CallBack();
    public CallBack _callBack;

    public override void Awake()
    {
        base.Awake();

        m_controlList = new Dictionary<string, NGUIExtraControl>();

        NGUIExtraControl[] controls = GetComponentsInChildren<NGUIExtraControl>();
        foreach (NGUIExtraControl c in controls)
            m_controlList[c.name] = c;

        // 对话文字的打字机播完的callback
        TypewriterEffect typewriterEffect = m_controlList[STR_TALK_TEXT].GetComponent<TypewriterEffect>();
        // m_bTypewriteCompleted is set only through this delegate, so without it the auto-close
        // countdown in Update never starts.
        if (typewriterEffect != null) 
            typewriterEffect.typewriteCompletedDelegate = (TypewriterEffect.TypewriteCompletedDelegate)this.typewriteCompletedDelegate;

        // 将背景用的TweenColor初始化
        TweenColor tweenColor = GetComponent<TweenColor>();
        if (tweenColor != null)
        {
            // Sampling at factor 0 puts the background at the tween's start color, and disabling
            // keeps it still until PlayUIAnim calls Play.
            tweenColor.Sample(0f, false);
            tweenColor.enabled = false;
        }

        m_bCompletedUIAnim = false;
        m_bTypewriteCompleted = false;

        // 初始时隐藏
        Hide();
    }

    public override void Start()
    {
        base.Start();
    }

    public override void Update()
    {
        // While hidden the countdown does not advance.
        if (!isShow())
            return;

        // 主动消失标识
        if (!m_bHideWaitUITweener && m_bTypewriteCompleted)
        {
            // 播完开始计数，到时间则隐藏自己
            m_fPassTime += Time.deltaTime;
            // At about 60 frames per second (deltaTime near 0.0167), roughly 180 frames pass
            // before the panel starts closing.
            if (m_fPassTime >= m_fTime)
                PlayUIAnim(false);
        }

        base.Update();
    }

    protected override void setVisible(bool bValue)
    {
        base.setVisible(bValue);

        // consume 了weight ui
        if (!bValue && _callBack != null)
            _callBack();
    }


    private void typewriteCompletedDelegate()
    {
        m_bTypewriteCompleted = true;
    }

    #region UI_Anim

    public override bool PlayUIAnim(bool bForward)
    {
        // Closing sets m_bHideWaitUITweener, which makes the Update condition false, so the close
        // animation is started once rather than every frame.
        m_bHideWaitUITweener = !bForward;
        m_bCompletedUIAnim = false;

        //加载背景动画
        TweenColor tweenColor = GetComponent<TweenColor>();
        // The color tween waits 0.1 s and runs 0.2 s, finishing at 0.3 s, together with the 0.3 s
        // frame scale tween.
        tweenColor.delay = 0.1f;
        tweenColor.duration = 0.2f;
        tweenColor.Play(bForward);

        GameObject frame = m_controlList[STR_TALK_FRAME].gameObject;
        // 执行相反的tween动画
        if (bForward)
        {
            // The start scale is forced before tweening so every open begins from 0.1; easeOutBack
            // overshoots 1 slightly before settling.
            frame.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
            iTween.ScaleTo(frame, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.3f, "isLocal", true, "easetype", iTween.EaseType.easeOutBack));
        }
        else
        {
            frame.transform.localScale = new Vector3(1f, 1f, 1f);
            iTween.ScaleTo(frame, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 1f), "time", 0.3f, "isLocal", true, "easetype", iTween.EaseType.linear));
        }

        return true;
    }

    public override bool isUIAnimCompleted()
    {
        // False from each PlayUIAnim call until UITweenAnimEnd runs.
        return m_bCompletedUIAnim;
    }

    private void UITweenAnimEnd(TweenColor tc)
    {
        m_bCompletedUIAnim = true;
    }
    #endregion



    // 开始
    public void _start()
    {
        Show();
        // Resetting the timer and flag lets a reused panel start a fresh countdown for the new
        // line.
        m_fPassTime                = 0f;
        m_bTypewriteCompleted      = false;
    }

    public void showTalkContent(GeneralInfo generalInfo, CallBack callback)
    {
        this._start();
        // Replaces any earlier callback, which is then dropped without being called.
        _callBack = callback;

        // 重置文本内容
        UILabel label = m_controlList[STR_TALK_TEXT].GetComponent<UILabel>();
        if (label != null) label.text = string.Empty;
        TypewriterEffect typewriterEffect = m_controlList[STR_TALK_TEXT].GetComponent<TypewriterEffect>();
        // The label is emptied before the typewriter reset so no old text flashes while the new
        // line starts.
        if (typewriterEffect != null) typewriterEffect.reset();

        
    }

    
}
