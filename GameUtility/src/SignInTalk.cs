/*
 * Shows a speech bubble with a sprite chosen by the caller, pops it in with scale and color
 * tweens, and closes it by itself after nine seconds. showTalkContent calls _start, which shows
 * the object and zeroes the timer. Update counts time only while the bubble is shown and not
 * already closing, then calls PlayUIAnim(false). UITweenAnimEnd sets the flag that
 * isUIAnimCompleted reports, and each PlayUIAnim clears it first.
 */
using UnityEngine;

public class SignInTalk : BaseUI
{
    public GameObject _talkFrame;
    public UISprite _sprTalkText;
	
    /// <summary>
    /// Seconds the bubble stays up before it starts to close.
    /// </summary>
    private float m_fTime = 9f;
    private float m_fPassTime;
    private bool m_bCompletedUIAnim;

	public override void Awake ()
	{
        base.Awake();

        // Samples the color tween at its start and disables it, so the bubble holds its first
        // color until PlayUIAnim plays it.
        TweenColor tc = GetComponent<TweenColor>();
        if (tc != null)
        {
            tc.Sample(0.0f, false);
            tc.enabled = false;
        }

        m_bCompletedUIAnim = false;
        Hide();
    }
	
	public override void Start ()
	{
        base.Start();
	}
	
	public override void Update ()
	{
        if (!isShow())
            return;

        if (m_bHideWaitUITweener == false)
        {
            m_fPassTime += Time.deltaTime;
            if (m_fPassTime >= m_fTime)
            {
                PlayUIAnim ( false );
            }
        }
        
        base.Update();
	}

    public override bool PlayUIAnim(bool bForward)
    {
        // A reverse play sets the base-class wait flag, which stops Update's countdown, so the
        // close starts only once.
        m_bHideWaitUITweener = !bForward;

        m_bCompletedUIAnim = false;
        TweenColor tc = GetComponent<TweenColor>();
        // A 0.1 s delay plus a 0.2 s duration ends the color tween at 0.3 s, the same time the
        // scale tween ends.
        tc.delay = 0.1f;
        tc.duration = 0.2f;
        tc.Play(bForward);

        if (bForward)
        {
            _talkFrame.transform.localScale = new Vector3(0.1f, 0.1f, 1.0f);
            iTween.ScaleTo(_talkFrame, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1.0f), "time", 0.3f, "isLocal", true, "easetype", iTween.EaseType.easeOutBack));
        }
        else
        {
            _talkFrame.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            iTween.ScaleTo(_talkFrame, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 1.0f), "time", 0.3f, "isLocal", true, "easetype", iTween.EaseType.linear));
        }

        return true;
    }

    public override bool isUIAnimCompleted()
    {
        return m_bCompletedUIAnim;
    }

    void UITweenAnimEnd ( TweenColor tc )
    {
        m_bCompletedUIAnim = true;
    }
    public void _start()
    {
        Show();
        m_fPassTime = 0.0f;
    }

    public void showTalkContent( string spriteName )
    {
        _start();
        if( _sprTalkText != null )
        {
            _sprTalkText.spriteName = spriteName;
        }
    }
}
