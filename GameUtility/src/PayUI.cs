/*
 * Runs the recharge screen. On Start it shows itself, sets the shared top bar's back handler, and
 * fills in the first-recharge reward slots, the VIP status and the list of purchasable items from
 * config. Clicking an item builds a semicolon-separated pay request with a JSON extension block
 * and passes it to the platform pay call. Hiding the panel destroys it, so each time the screen is
 * opened it is a new instance. Back either returns to the previous scene or, when the panel is an
 * overlay, gives the top bar back to the recruit screen.
 */
using UnityEngine;
using System.Collections.Generic;
using GameUtility;

public class PayUI : BaseUI
{
    public GameObject _vipUI;
    public CommonTopUI _commonTop;
    public VIPTopInfo _vipTopInfo;
    public SimpleCommonControl[] _itemObject;
    //充值界面物品信息
    public PayItem[] m_payItems;

    public override void Awake()
    {
        base.Awake();
        // The manager holds this instance, so other code can reach the open pay screen.
        InterfaceManager.Instance.payUI = this;
    }
    public override void Start()
    {
        base.Start();
        Show();
        _commonTop.Init(Dlg_Back, "recharge");
        updateFirstInfo();
        updatePlayerStatus();
        updateItemList();
    }

    public override void Update()
    {
        // While hidden, base.Update is skipped, so base per-frame work only runs when the panel is
        // visible.
        if(!isShow())
        {
            return;
        }
        base.Update();
    }
    protected override void setVisible(bool bValue)
    {
        base.setVisible(bValue);
        if(!bValue)
        {
            // Hiding destroys the panel, so any reference to it is no good after Hide.
            GameObject.DestroyObject(this.gameObject);
        }
    }
    void OnEnable()
    {
        updatePlayerStatus() ;
    }
    void Dlg_Back()
    {
        // In the pay scene itself, Back loads the previous scene, or the info scene when no
        // previous scene is recorded.
        if (SceneManager.Instance.sceneID == (int)SceneDefine.Scene_Pay)
        {
            if (SceneManager.Instance.prevSceneID != (int)SceneDefine.Scene_Null)
                SceneManager.Instance.LoadScene((SceneDefine)SceneManager.Instance.prevSceneID);
            else
                SceneManager.Instance.LoadScene(SceneDefine.Scene_Info);
        }
        else
        {
            if (InterfaceManager.Instance.generalRecruitUI != null)
            {
                // As an overlay, the shared top bar was taken over by this panel, so it is given
                // back to the recruit screen's own back handler before closing.
                InterfaceManager.Instance.commonTopUI.Init(InterfaceManager.Instance.generalRecruitUI.Dlg_Back, "wujiangchouka");
            }
            Hide();
        }
    }
    public void on_item_clicked(GameObject sender)
    {
        // The clicked object is a child of the item, so its PayItem is read from the parent.
        PayItem payitem = sender.transform.parent.GetComponent<PayItem>();
        if(payitem == null || payitem.payItemInfo == null)
        {
            return;
        }
        if(PlatformInterface.APP_ChannelICP == ChannelICP.ICP_FL)
        {
            InterfaceManager.Instance.NoticeMessage(500);
            return;
        }
        Util.Log("pay item: " + payitem.payItemInfo.Name);

        string productID = payitem.payItemInfo.productId;
        string orderid = Util.CreatePayOrderid();
        int areaid = AutoUpdateManager.Instance.getCurrentGameArea();
        int price = payitem.payItemInfo.Price;
        string desc = payitem.payItemInfo.Description;
        string notify = AutoUpdateManager.Instance.getPayNotifyUrl();
        string account = NetworkManager.Instance.userid;
        // The JSON is built by joining strings. Amount is the only unquoted numeric field, and the
        // values are inserted without escaping.
        string extend = "{\"areaId\":\"" + areaid + "\", " +
                         "\"account\":\"" + account + "\", " +
                         "\"amount\":" + price + ", " +
                         "\"payDesc\":\"" + desc + "\", " +
                         "\"NotifyUrl\":\"" + notify + "\", " +
                         "\"yuanbao\":\"" + Player.Instance.cash + "\" }";

        Debug.Log("pay extend=" + extend);
        // The request is productID;areaId;orderId;extend. For example: "p1;3;o42;{...}".
        PlatformInterface.StartPay(string.Format("{0};{1};{2};{3}", 
            productID, areaid, orderid, extend));
    }
    public void VipOnClick()
    {
        GameObject g = GameObject.Instantiate(_vipUI, Vector3.zero, Quaternion.identity) as GameObject;
        Transform tran = g.transform;
        // The VIP window is placed as a sibling of this panel at z -100, in front of it.
        tran.parent = this.transform.parent;
        tran.localScale = Vector3.one;
        tran.localPosition = new Vector3(0, 0, -100);
    }
    public void goToShopOnClick()
    {
        // When the panel is already shown in the shop scene, it closes instead of reloading that
        // scene.
        if(SceneManager.Instance.sceneID == (int)SceneDefine.Scene_CashShop)
        {
            this.Hide();
        }
        else
        {
            SceneManager.Instance.LoadScene(SceneDefine.Scene_CashShop);
        }

    }
    public void generalRecruitOnClick()
    {
        SceneManager.Instance.LoadScene(SceneDefine.Scene_GeneralRecruit);
    }

    public void updateFirstInfo()
    {
        List<FirstRecharge_Reward> list = ActivityManager.Instance.GetFirstChargeRewardList();
        if (list == null || list.Count <= 0)
        {
            return;
        }
        // Only the first reward entry is used. Slots 0 and 1 get items, slot 2 gets a general, and
        // any later slots are left unchanged.
        FirstRecharge_Reward reward = list[0];
        for(int i = 0; i < _itemObject.Length; i++)
        {
            SimpleCommonControl temp = _itemObject[i];
            if(i == 0)
            {
                temp.setItem(reward.item_1);
            }
            if(i == 1)
            {
                temp.setItem(reward.item_2);
            }
            if(i == 2)
            {
                temp.setGeneral(reward.item_3);
            }
        }
    }
    public void updatePlayerStatus()
    {
        if(_vipTopInfo != null)
        {
            _vipTopInfo.Refresh();
        }
    }
    private void updateItemList()
    {
        List<PayItemInfo> list = GameConfig.Instance.GetPayItemInfoList();
        int i = 0;
        // Config entries are matched to slots in order. For example, with 5 entries and 3 slots
        // only the first 3 entries are shown, and any slots left over keep their current content.
        foreach (PayItemInfo payItemInfo in list)
        {
            if (i >= m_payItems.Length)
                break;
            PayItem payItem = m_payItems[i++];
            payItem.Show(payItemInfo);
        }
    }
}
