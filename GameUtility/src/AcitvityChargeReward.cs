/*
 * Lists the total-recharge activity rewards as rows in a table and lets the player claim each one.
 * On Start it registers itself with InterfaceManager, shows a waiting notice, clears the table and
 * sends the request for the reward list. When the reply arrives, CaActivityTotalRechargeNtf
 * rebuilds one row per reward from ActivityManager. A row's button runs OnClick_CallBack, which
 * sends a claim. CaActivityTotalRechargeRewardNtf then either reports the error or asks
 * ActivityManager to request the list again.
 */
using UnityEngine;
using GameUtility;

public class AcitvityChargeReward : BaseUI {

    public GameObject _obj;
    public UITable _drawPoint;
	public override void Start() {
        base.Start();
        InterfaceManager.Instance.acitvityChargeReward = this;
        InterfaceManager.Instance.NoticeWaiting(0.2f);
        Clear(_drawPoint.transform);
        NetMsg.SendActivityTotalRechargeRpt();
    }

    private bool mReposition = false;
    public override void Update() {
        base.Update();
        //NGUI需隔一帧进行布局
        if (this.mReposition) {
            _drawPoint.Reposition();
            this.mReposition = false;
        }
    }

    public void CaActivityTotalRechargeNtf() {
        InterfaceManager.Instance.EndNoticeWaiting();
        string contentString = GameConfig.Instance.GetGloableString(4702);

        string sub_contentString = GameConfig.Instance.GetGloableString(4703);

        foreach (Transform trans in _drawPoint.transform) {
            Destroy(trans.gameObject);
        }
        foreach (TotalRecharge_Reward reward in ActivityManager.Instance.GetTotalChargeRewardList()) {
            GameObject obj = InterfaceManager.Instance.LoadUI(_obj, _drawPoint.gameObject, 0);
            obj.transform.localScale = Vector3.one;
            string content = string.Empty;
            // Row text starts with the crystal amount. A money line is added only when money is
            // above zero, and an item name is added for each equip id above zero whose item info
            // exists.
            content = contentString + ":" + reward.crystal;

            if (reward.money > 0) {
                content += "\n" + sub_contentString + ":" + reward.money;

            }
            if (reward.equip1_id > 0) {
                ItemInfo info = GameConfig.Instance.GetItemInfo(reward.equip1_id);
                if (info != null) {
                    content += "\n" + info.Name;
                }
            }
            if (reward.equip2_id > 0) {
                ItemInfo info = GameConfig.Instance.GetItemInfo(reward.equip2_id);
                if (info != null) {
                    content += "\n" + info.Name;
                }
            }
            
            obj.GetComponent<ASimplePayGetItem>().Init(GameConfig.Instance.GetGloableString(8350)+reward.recharge, string.Empty, ActivityManager.Instance.IsCanGetTChargeReward(reward.index), content, OnClick_CallBack, reward.index);
        }
        _drawPoint.Reposition();
        // The Reposition above runs in the same frame the rows were created, so this flag makes
        // Update lay the table out once more on the next frame.
        this.mReposition = true;
    }
    public void OnClick_CallBack(object index) {
        InterfaceManager.Instance.NoticeWaiting(0.2f);
        // The row stores a zero-based reward index and the server receives index + 1, so the first
        // row claims reward 1.
        NetMsg.SendActivityTotalRechargeRewardRpt((int)index + 1);
    }
    public void CaActivityTotalRechargeRewardNtf(int errcode) {
        InterfaceManager.Instance.EndNoticeWaiting();
        // Any errcode above zero is a failure and leaves the rows unchanged.
        if (errcode > 0) {
            InterfaceManager.Instance.NoticeErrcode(errcode);
            return;
        }
        ActivityManager.Instance.SendActivityTotalRechargeRpt();
        InterfaceManager.Instance.NoticeMessage(8351);

    }
}
