/*
 * Displays a message with up to two buttons and reports the button chosen through a delegate. A
 * caller fills a MsgBoxInfo and passes it to ShowMessageBox. That method shows the box, sets the
 * title and text, and stores the type and delegate; updateBoxType then picks which buttons appear
 * and where. Each click handler hides the box before invoking the delegate. Hiding destroys the
 * GameObject and clears InterfaceManager.msgBoxUI, so an instance serves one message.
 */
using UnityEngine;
using System.Collections.Generic;

public class MsgBoxInfo
{
    /// <summary>
    /// Both colors default to white, so a caller that sets only msg and title gets white text.
    /// </summary>
    public Color msgColor = Color.white;
    public Color titleColor = Color.white;
    public string msg;
    public string title;
    public MsgBoxType boxType;
    public MessageBox.MsgBoxResultDelegate resultDelegate;
}

public class MessageBox : BaseUI {
    private const string STR_WINDOW = "Window";
    private const string STR_BUTTON_CONFIRM = "ConfirmButton";
    private const string STR_BUTTON_RETRY = "RetryButton";
    private const string STR_BUTTON_RECHARGE = "RechargeButton";
    private const string STR_BUTTON_CANCEL = "CancelButton";
    private const string STR_TITLE = "labTitle";
    private const string STR_TEXT = "labText";
    private Dictionary <string, NGUIExtraControl> m_controlList;
    MsgBoxType m_boxType;
    /// <summary>
    /// Confirm and cancel positions as found in Awake, kept so updateBoxType builds each layout
    /// from them rather than from a position moved by an earlier call.
    /// </summary>
    Vector3 m_confirmButtonPos;
    Vector3 m_cancelButtonPos;

    public delegate void MsgBoxResultDelegate(MsgBoxResult eResult);
    public MsgBoxResultDelegate m_resultDelegate;

    public override void Awake()
    {
        base.Awake();

        m_controlList = new Dictionary<string, NGUIExtraControl>();
        NGUIExtraControl[] controls = GetComponentsInChildren<NGUIExtraControl>();
        foreach (NGUIExtraControl c in controls)
        {
            m_controlList[c.name] = c;
        }
        m_confirmButtonPos = m_controlList[STR_BUTTON_CONFIRM].transform.localPosition;
        m_cancelButtonPos = m_controlList[STR_BUTTON_CANCEL].transform.localPosition;
        InterfaceManager.Instance.msgBoxUI = this;
    }

    public override void Start()
    {
        base.Start();
        AudioManager.Instance.PlaySound("UI_popup_window");
        // Sampling at time 0 and resetting puts scale and color at their start values, so
        // PlayUIAnim(true) opens from there.
        TweenScale winTween = m_controlList[STR_WINDOW].GetComponent<TweenScale>();
        if (winTween != null)
        { 
            winTween.Sample(0.0f, false);
            winTween.Reset();
        }

        TweenColor winTweenColor = m_controlList[STR_WINDOW].GetComponent<TweenColor>();
        if (winTweenColor != null)
        { 
            winTweenColor.Sample(0.0f, false);    
            winTweenColor.Reset();
        }
    }

    public override void Update()
    {
        if (!isShow())
            return;

        base.Update();
    }

    public override bool PlayUIAnim( bool bForward )
    {
        if (!isShow())
            return false;

        // Ends true when at least one of the scale or color tweens exists and was played.
        bool bPlayed = false;

        TweenScale winTween = m_controlList[STR_WINDOW].GetComponent<TweenScale>();
        if (winTween != null)
        {
            winTween.Play(bForward);
            bPlayed |= true;
        }

        TweenColor winTweenColor = m_controlList[STR_WINDOW].GetComponent<TweenColor>();
        if (winTweenColor != null)
        {
            winTweenColor.Play(bForward);
            bPlayed |= true;
        }

        return bPlayed;
    }

    public override bool isUIAnimCompleted()
    {
        // Only the scale tween is checked; a color tween still running does not delay completion.
        TweenScale winTween = m_controlList[STR_WINDOW].GetComponent<TweenScale>();
        if (winTween != null)
            return !winTween.enabled;
        return true;
    }

    public override void Hide()
    {
        base.Hide();
        InterfaceManager.Instance.msgBoxUI = null;
    }

	protected override void setVisible(bool bValue)
	{
	    base.setVisible(bValue);

		// Hiding destroys this box, so a later message needs a MessageBox loaded anew.
		if(!bValue)
        {
            GameObject.DestroyObject(gameObject);
            InterfaceManager.Instance.msgBoxUI = null;
        }
	}

    void on_retry_clicked(GameObject sender)
    {
        // Hide runs before the delegate, so the callback finds InterfaceManager.msgBoxUI already
        // set to null.
        Hide();
        if (m_resultDelegate != null)
        {
            m_resultDelegate(MsgBoxResult.MsgBoxResult_Retry);
        }
    }

    void on_recharge_clicked(GameObject sender)
    {
        Hide();
        if (m_resultDelegate != null)
        {
            m_resultDelegate(MsgBoxResult.MsgBoxResult_Recharge);
        }
        // The pay scene is loaded after the delegate returns, whatever the delegate did.
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Pay);
    }

    void on_ok_clicked(GameObject sender)
    {
        Hide();
        if (m_resultDelegate != null)
        {
            m_resultDelegate(MsgBoxResult.MsgBoxResult_OK);
        }
    }

    void on_cancel_clicked(GameObject sender)
    {
        Hide();
        if (m_resultDelegate != null)
        {
            m_resultDelegate(MsgBoxResult.MsgBoxResult_Cancel);
        }
    }

    public void ShowMessageBox(MsgBoxInfo msgInfo)
    {
        // A null or empty message returns before anything is shown, and the stored box type and
        // delegate stay as they were.
        if (msgInfo.msg == null || msgInfo.msg == string.Empty)
            return;

        if (!isShow())
            Show();

        UILabel label = m_controlList[STR_TITLE].GetComponent<UILabel>();
        if (label != null)
        {
            label.text = msgInfo.title;

            label.color = msgInfo.titleColor;
        }
        label = m_controlList[STR_TEXT].GetComponent<UILabel>();
        if (label != null)
        {
            label.text = msgInfo.msg;

            label.color = msgInfo.msgColor;
        }

        m_boxType = msgInfo.boxType;
        m_resultDelegate = msgInfo.resultDelegate;

        updateBoxType();
    }

    void updateBoxType()
    {
        // All four buttons are hidden first, so each type turns on only its own buttons; a type
        // that matches no branch leaves the box with no buttons.
        NGUITools.SetActive(m_controlList[STR_BUTTON_CONFIRM].gameObject, false);
        NGUITools.SetActive(m_controlList[STR_BUTTON_RETRY].gameObject, false);
        NGUITools.SetActive(m_controlList[STR_BUTTON_RECHARGE].gameObject, false);
        NGUITools.SetActive(m_controlList[STR_BUTTON_CANCEL].gameObject, false);

        if (m_boxType == MsgBoxType.MsgBoxType_OK)
        {
            NGUITools.SetActive(m_controlList[STR_BUTTON_CONFIRM].gameObject, true);
            Vector3 pos = m_confirmButtonPos;
            // Only x is replaced: with a cached position of (-100, -80, 0), the lone confirm
            // button goes to (0, -80, 0) and keeps its height.
            pos.x = 0.0f;
            m_controlList[STR_BUTTON_CONFIRM].transform.localPosition = pos;
        }
        else if (m_boxType == MsgBoxType.MsgBoxType_OKCancel)
        {
            NGUITools.SetActive(m_controlList[STR_BUTTON_CONFIRM].gameObject, true);
            NGUITools.SetActive(m_controlList[STR_BUTTON_CANCEL].gameObject, true);
            m_controlList[STR_BUTTON_CONFIRM].transform.localPosition = m_confirmButtonPos;
            Vector3 pos = m_confirmButtonPos;
            // Confirm gets the fixed x 106.3107, with y and z taken from the cached position; the
            // cancel button is never moved in this method.
            pos.x = 106.3107f;
            m_controlList[STR_BUTTON_CONFIRM].transform.localPosition = pos;
        }
        else if (m_boxType == MsgBoxType.MsgBoxType_RetryCancel)
        {
            NGUITools.SetActive(m_controlList[STR_BUTTON_RETRY].gameObject, true);
            NGUITools.SetActive(m_controlList[STR_BUTTON_CANCEL].gameObject, true);
            m_controlList[STR_BUTTON_CONFIRM].transform.localPosition = m_confirmButtonPos;
            Vector3 pos = m_confirmButtonPos;
            pos.x = 106.3107f;
            m_controlList[STR_BUTTON_CONFIRM].transform.localPosition = pos;
        }
        else if (m_boxType == MsgBoxType.MsgBoxType_RechargeCancel)
        {
            NGUITools.SetActive(m_controlList[STR_BUTTON_RECHARGE].gameObject, true);
            NGUITools.SetActive(m_controlList[STR_BUTTON_CANCEL].gameObject, true);
            m_controlList[STR_BUTTON_CONFIRM].transform.localPosition = m_confirmButtonPos;
            Vector3 pos = m_confirmButtonPos;
            pos.x = 106.3107f;
            m_controlList[STR_BUTTON_CONFIRM].transform.localPosition = pos;
        }
    }
}
