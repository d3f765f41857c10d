/*
 * Drives a two-slot reward panel that can be claimed only in certain server-time hours. Start
 * registers the panel with InterfaceManager, sets both buttons from a local time check, and sends
 * a request to the server. The server's answer then resets both buttons through
 * OnActivityGuanyuNtf. A click sends a claim request. The claim reply either shows an error or
 * records the claim, shows a message and greys out both buttons. Each button uses the same two
 * looks: a lit sprite pair with an active collider and _colorOpen text, or a dim sprite pair with
 * no collider and white text.
 */
using System;
using UnityEngine;
using torvaro;

public class ActivityDates : BaseUI {

    public UILabel _labTime;
    public UISprite _sprBtnBackground;
    public UISprite _sprBtnText;
    public BoxCollider _btnCollider;

    public UILabel _labTime2;
    public UISprite _sprBtnBackground2;
    public UISprite _sprBtnText2;
    public BoxCollider _btnCollider2;

    /// <summary>
    /// Text colour for a time label whose button can be claimed. White is used otherwise.
    /// </summary>
    public Color _colorOpen = new Color(1.0f, 0.82f, 0.21f);

    /// <summary>
    /// CheckButton runs before the request is sent, so the buttons already reflect the cached data
    /// until the server replies.
    /// </summary>
    public void Start() {

        InterfaceManager.Instance.activityDates = this;
        CheckButton();
        NetMsg.SendActivityGuanyuRpt();
    }

    /// <summary>
    /// Sets both buttons directly from the server's flags, with no hour check. The claim reply also
    /// calls it with (false, false) to disable both buttons.
    /// </summary>
    public void OnActivityGuanyuNtf (bool isCanGet1, bool isCanGet2) {

        Debug.Log("是否可以领奖响应：" + isCanGet1 + "/" + isCanGet2);

        string strTime1 = string.Empty;

        #region 按钮1
        if (isCanGet1) {
            _sprBtnBackground.spriteName = "tubiao_chicao";
            _sprBtnText.spriteName = "wenzi_chizao";
            _btnCollider.enabled = true;
            _labTime.color = _colorOpen;
        } else {
            _sprBtnBackground.spriteName = "tubiao_chicao_01";
            _sprBtnText.spriteName = "wenzi_shaodeng";
            _btnCollider.enabled = false;
            _labTime.color = Color.white;
        }
        #endregion

        #region 按钮2
        if (isCanGet2) {
            _sprBtnBackground2.spriteName = "tubiao_chicao";
            _sprBtnText2.spriteName = "wenzi_chizao";
            _btnCollider2.enabled = true;
            _labTime2.color = _colorOpen;
        } else
        {
            _sprBtnBackground2.spriteName = "tubiao_chicao_01";
            _sprBtnText2.spriteName = "wenzi_shaodeng";
            _btnCollider2.enabled = false;
            _labTime2.color = Color.white;
        }
        #endregion

    }

    /// <summary>
    /// Works out the button state locally. It uses the cached flags from ActivityManager.datesInfo,
    /// but only during each slot's window.
    /// </summary>
    void CheckButton() {

        // Local time is converted to server time so that the hour windows follow the server's
        // clock.
        System.DateTime time = NetworkManager.Instance.ToServerTime(System.DateTime.Now);
        string strTime = string.Empty;

        bool iscanget1 = false;
        bool iscanget2 = false;

        #region 时间
        // Windows are half-open. At 12:00 through 13:59 only slot 1 can be lit, and at 18:00
        // through 19:59 only slot 2. At 14:00, or any hour outside both ranges, both flags stay
        // false and both buttons are dimmed.
        if (time.Hour >= 12 && time.Hour < 14)
        {
            iscanget1 = ActivityManager.Instance.datesInfo.can_get_reward1;
        } else if (time.Hour >= 18 && time.Hour < 20) { 
            iscanget2 = ActivityManager.Instance.datesInfo.can_get_reward2;
        }
        #endregion

        #region 按钮1
        if (iscanget1) {
            _sprBtnBackground.spriteName = "tubiao_chicao";
            _sprBtnText.spriteName = "wenzi_chizao";
            _btnCollider.enabled = true;
            _labTime.color = _colorOpen;
        }
        else {
            _sprBtnBackground.spriteName = "tubiao_chicao_01";
            _sprBtnText.spriteName = "wenzi_shaodeng";
            _btnCollider.enabled = false;
            _labTime.color = Color.white;
        } 
        #endregion

        #region 按钮2
        if (iscanget2) {
            _sprBtnBackground2.spriteName = "tubiao_chicao";
            _sprBtnText2.spriteName = "wenzi_chizao";
            _btnCollider2.enabled = true;
            _labTime2.color = _colorOpen;
        }
        else {
            _sprBtnBackground2.spriteName = "tubiao_chicao_01";
            _sprBtnText2.spriteName = "wenzi_shaodeng";
            _btnCollider2.enabled = false;
            _labTime2.color = Color.white;
        } 
        #endregion

    }

    /// <summary>
    /// Sends the claim and shows a waiting notice. OnActivityGuanyuRewardNtf clears that notice.
    /// </summary>
    public void OnClick_Buy() {

        NetMsg.SendActivityGuanyuRewardRpt();
        InterfaceManager.Instance.NoticeWaiting(0.2f);
    }

    /// <summary>
    /// Any non-zero code, negative codes included, is treated as a failure. It is shown, and the
    /// buttons are left as they are.
    /// </summary>
    public void OnActivityGuanyuRewardNtf (int  errorCode) {

        InterfaceManager.Instance.EndNoticeWaiting();

        if (errorCode != 0) {
            InterfaceManager.Instance.NoticeErrcode(errorCode);
            return;
        }

        // The claim is recorded in ActivityManager before the buttons are disabled, so a later
        // CheckButton reads the updated cached flags.
        ActivityManager.Instance.UpdateGotGuanyuReward();
        InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8102));

        OnActivityGuanyuNtf(false,false);
    }

}
