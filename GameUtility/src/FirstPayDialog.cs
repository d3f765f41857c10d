/*
 * Pops up the first-recharge offer. Start fills up to three reward slots from ActivityManager,
 * rewinds the window's scale and colour tweens to their start, and plays the popup sound. Hiding
 * the dialog destroys its object, so each display needs a fresh load; CheckFirstPayShow decides
 * when to do that load.
 */
using UnityEngine;
using torvaro;
using System.Collections.Generic;

public class FirstPayDialog : BaseUI {
    public GameObject _window;
    public SimpleCommonControl[] _item;

    public override void Awake()
    {
        base.Awake();
    }

	public override void Start () {
        base.Start();
        ShowReward();

        TweenScale ts = _window.GetComponent<TweenScale>();
        if (ts != null) {
            ts.Sample(0.0f, false);
            ts.Reset();
        }

        TweenColor tc = _window.GetComponent<TweenColor>();
        if (tc != null) {
            tc.Sample(0.0f, false);
            tc.Reset();
        }

        AudioManager.Instance.PlaySound("UI_popup_window");
	}
    /// <summary>
    /// Every hide destroys the object, so a hidden dialog can't be shown again.
    /// </summary>
    protected override void setVisible(bool bValue) {
        base.setVisible(bValue);

        if (!bValue) {
            DestroyObject(this.gameObject);
        }
    }

    /// <summary>
    /// Runs only while the dialog is shown. It returns false when the window has no scale tween, so
    /// no animation is played.
    /// </summary>
    public override bool PlayUIAnim(bool bForward) {
        if (!isShow()) return false;

        TweenScale ts = _window.GetComponent<TweenScale>();
        if (ts != null) {
            ts.Play(bForward);
            return true;
        }
        return false;
    }

    /// <summary>
    /// The animation counts as done once the scale tween has disabled itself, or right away if
    /// there is no scale tween.
    /// </summary>
    public override bool isUIAnimCompleted() {
        TweenScale ts = _window.GetComponent<TweenScale>();
        if (ts != null) {
            return !ts.enabled;
        }
        return true;
    }

    /// <summary>
    /// Does nothing when the list is null or empty. Otherwise only the first entry is used: slots 0
    /// and 1 take items and slot 2 takes a general.
    /// </summary>
    public void ShowReward()
    {
        List<FirstRecharge_Reward> list = ActivityManager.Instance.GetFirstChargeRewardList();
        if (list == null || list.Count <= 0)
        {
            return;
        }
        FirstRecharge_Reward data = list[0];
        for (int i = 0; i < _item.Length; ++i)
        {
            SimpleCommonControl simpleCommControl = _item[i];
            if (i == 0)
            {
                simpleCommControl.setItem(data.item_1);
            }
            if (i == 1)
            {
                simpleCommControl.setItem(data.item_2);
            }
            if (i == 2)
            {
                simpleCommControl.setGeneral(data.item_3);
            }
        }

    }

    public void OnClick_Close() {
        Hide();
    }

    public void OnClick_Pay() {
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Pay);
    }

    /// <summary>
    /// Returns false right away once any first recharge has been made. Otherwise the dialog always
    /// shows in region 1003003. In other regions it shows only if that map is completed and a roll
    /// from 1 to 100 lands at or below 50, which is 50 of 100 outcomes. When shown, the dialog is
    /// loaded before returning true.
    /// </summary>
    public static bool CheckFirstPayShow()
    {

        bool b1 = (ActivityManager.Instance.GetFirstChargeCount() == 0);

        if (!b1)
        {
            return false;
        }

        bool show = false;

        if (BattleManager.Instance.regionalID == 1003003) 
        {
            show = true;

        }
        else if(Player.Instance.isCompletedRegionialMap(1003003)&& Random.Range(1, 101) <= 50)
        {
            show = true;

        }

        if (show)
        {

            InterfaceManager.Instance.LoadUI("FirstPayDialog", 0f);
        }

        return show;
    }

}
