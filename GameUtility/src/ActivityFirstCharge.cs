/*
 * Shows the first-recharge offer and lets the player claim its reward once. Start registers the
 * panel and sends a request with a waiting notice up. The reply fills the reward slots and the
 * gold label from ActivityManager and chooses the claim button's state from the recharge count. A
 * click disables the button and sends the claim. The claim reply either shows an error or records
 * the claim in ActivityManager.
 */
using UnityEngine;
using GameUtility;
using torvaro;
using System.Collections.Generic;

public class ActivityFirstCharge : BaseUI
{
    public UISprite _sprBtn;
    public UISprite _sprBtnText;
    public BoxCollider _collider;
    public UILabel _labYuanbao;

    // 物品栏
    public SimpleCommonControl[] _itemObject;

    public override void Start()
    {
        base.Start();
        InterfaceManager.Instance.activityFirstCharge = this;

        InterfaceManager.Instance.NoticeWaiting(0.2f);
        NetMsg.SendActivityFirstRechargeRpt();
    }

    public override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Called when the server's first-recharge data has arrived. It only reads what ActivityManager
    /// now holds.
    /// </summary>
    public void CaActivityFirstRechargeNtf()
    {
        InterfaceManager.Instance.EndNoticeWaiting();

        List<FirstRecharge_Reward> list = ActivityManager.Instance.GetFirstChargeRewardList();
        if (list != null && list.Count > 0)
        {
            // Only the first reward entry is shown. Slots 0 and 1 take items and slot 2 takes a
            // general. Any slot from index 3 onward is left untouched.
            FirstRecharge_Reward data = list[0];
            for (int i = 0; i < _itemObject.Length; ++i)
            {
                SimpleCommonControl simpleCommControl = _itemObject[i];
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

        FirstRecharge_Reward firstRewardData = ActivityManager.Instance.GetFirstChargeReward();
        string label = GameConfig.Instance.GetGloableString(4704);
        // The label is set only when both the reward entry and the label exist. The global string
        // is used as a prefix to the reward's yuanbao count.
        if (firstRewardData != null && _labYuanbao != null)
        {
            _labYuanbao.text = label + firstRewardData.yuanbao;
        }

        // A count of 0 leaves the claim button yellow and clickable. Any other count greys it out,
        // changes its text sprite and removes its collider.
        if (ActivityManager.Instance.GetFirstChargeCount() == 0)
        {
            _sprBtn.spriteName = "button_yellow_2";
            _collider.enabled = true;
        }
        else
        {
            _sprBtn.spriteName = "button_gray_1";
            _sprBtnText.spriteName = "button_reward";
            _collider.enabled = false;
        }
    }

    public void OnClick_CallBack(object index)
    {
        // The button is greyed and its collider removed before the request goes out, so a second
        // click cannot send another claim while the reply is pending.
        _sprBtn.spriteName = "button_gray_1";
        _collider.enabled = false;
        
        InterfaceManager.Instance.NoticeWaiting(0.2f);
        NetMsg.SendActivityFirstRechargeRewardRpt();
    }

    public void CaActivityFirstRechargeRewardNtf(int errcode)
    {
        InterfaceManager.Instance.EndNoticeWaiting();

        // Only positive codes count as errors here. Zero or a negative code goes on to record the
        // claim.
        if (errcode > 0)
        {
            InterfaceManager.Instance.NoticeErrcode(errcode);
            return;
        }

        ActivityManager.Instance.UpdateGotFirstChargeReward();
        InterfaceManager.Instance.NoticeMessage(8351);
    }

    public void OnClick_GoPay()
    {
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Pay);
    }
}
