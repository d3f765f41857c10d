/*
 * Confirms and submits a shop purchase for one item. Show keeps the item and fills the title and
 * description labels from it. A message-box result reaches on_buy_clicked_msg, and BuyShopItem
 * then checks the player's balance for the item's price type and sends the buy request. The server
 * reply arrives in OnRecvBuyShopItemNtf, which hides the dialog and, on success, raises
 * itemBuyCompletedEvent with the item looked up again by ID. Child controls are found by
 * GameObject name in Awake, so Awake must run before the other methods.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemBuyDialog : BaseUI {
    private const string STR_WINDOW = "Window";
    private const string STR_TITLE = "labTitle";
    private const string STR_TEXT = "labText";
    /// <summary>
    /// Maps each child NGUIExtraControl's GameObject name to the control; when two share a name the
    /// later one found wins, and looking up an absent name throws KeyNotFoundException.
    /// </summary>
    private Dictionary <string, NGUIExtraControl> m_controlList;

    CashShopItemInfo m_CashShopItemInfo;
    bool m_bWaitBuyCompleted;

    public delegate void ItemBuyCompletedEvent(CashShopItemInfo itemInfo);
    public ItemBuyCompletedEvent itemBuyCompletedEvent;

    public override void Awake()
    {
        base.Awake();

        m_controlList = new Dictionary<string, NGUIExtraControl>();
        NGUIExtraControl[] controls = GetComponentsInChildren<NGUIExtraControl>();
        foreach (NGUIExtraControl c in controls)
        {
            m_controlList[c.name] = c;
        }

        // Sampling at time 0 and resetting puts the window at the tween's start, so the first
        // PlayUIAnim(true) opens it from there.
        TweenScale winTween = m_controlList[STR_WINDOW].GetComponent<TweenScale>();
        if (winTween != null)
        { 
            winTween.Sample(0.0f, false);
            winTween.Reset();
        }

        InterfaceManager.Instance.itemBuyDialog = this;
    }

    public override void Start()
    {
        base.Start();
        AudioManager.Instance.PlaySound ("UI_popup_window");
    }

    public override bool PlayUIAnim( bool bForward )
    {
        if (!isShow())
            return false;

        TweenScale winTween = m_controlList[STR_WINDOW].GetComponent<TweenScale>();
        if (winTween != null)
        {
            winTween.Play(bForward);
            return true;
        }
        return false;
    }

    public override bool isUIAnimCompleted()
    {
        TweenScale winTween = m_controlList[STR_WINDOW].GetComponent<TweenScale>();
        if (winTween != null)
            return !winTween.enabled;

        return true;
    }

    public bool isWaitBuyCompleted()
    {
        if (!isShow())
            return false;
        return m_bWaitBuyCompleted;
    }

    /// <summary>
    /// Any result other than OK, such as Cancel or Retry, closes the dialog without buying.
    /// </summary>
    void on_buy_clicked_msg(MsgBoxResult eResult)
    {
        if (eResult == MsgBoxResult.MsgBoxResult_OK)
        {
            on_buy_clicked();
        }
        else
        {
            on_cancel_clicked();
        }
    }

    void on_buy_clicked()
    {
        BuyShopItem();
    }

    void on_cancel_clicked()
    {
        Hide();
    }

    public void Show( CashShopItemInfo itemInfo )
    {
        m_CashShopItemInfo = itemInfo;
        m_bWaitBuyCompleted = false;

        // Show is called again when the dialog is hidden or still hiding; an already shown dialog
        // only has its stored item and labels replaced.
        if ( !isShow() || isHiding() )
            Show();

        //set title
        UILabel label = m_controlList[STR_TITLE].GetComponent<UILabel>();
        if (label != null)
            label.text = itemInfo.Name;

        //set description
        label = m_controlList[STR_TEXT].GetComponent<UILabel>();
        if (label != null)
            label.text = itemInfo.Description;
    }

    void BuyShopItem()
    {
        if (m_CashShopItemInfo == null) {
            return;
        }
        // Each price type is checked against its own Player balance: 1 money, 2 cash, 3
        // friendship, 4 exploit. For example a CurrentPrice of 500 with 300 cash stops in the type
        // 2 branch and offers a recharge box instead of a notice; equal amounts pass. Any other
        // type sends the request without a balance check.
        if (m_CashShopItemInfo.PriceType == 1) {
            if (m_CashShopItemInfo.CurrentPrice > Player.Instance.money) {
                AudioManager.Instance.PlaySound ("UI_Erro_01");
                InterfaceManager.Instance.NoticeMessage (GameConfig.Instance.GetGloableString (2050));
                return;
            }
        } else if (m_CashShopItemInfo.PriceType == 2) {
            if (m_CashShopItemInfo.CurrentPrice > Player.Instance.cash) {
                InterfaceManager.Instance.MessageBox (2055, MsgBoxType.MsgBoxType_RechargeCancel);
                return;
            }
        } else if (m_CashShopItemInfo.PriceType == 3) {
            if (m_CashShopItemInfo.CurrentPrice > Player.Instance.friendship) {
                AudioManager.Instance.PlaySound ("UI_Erro_01");
                InterfaceManager.Instance.NoticeMessage (GameConfig.Instance.GetGloableString (2052));
                return;
            }
        } else if (m_CashShopItemInfo.PriceType == 4) {
            if (m_CashShopItemInfo.CurrentPrice > Player.Instance.exploit) {
                AudioManager.Instance.PlaySound ("UI_Erro_01");
                InterfaceManager.Instance.NoticeMessage (GameConfig.Instance.GetGloableString (2053));
                return;
            }
        }
		NetMsg.SendBuyShopItemRpt(m_CashShopItemInfo.ID);
    }

    public void OnRecvBuyShopItemNtf(int Errcode, int shopItemID)
    {
        // Hides before checking Errcode, so the dialog closes on failure as well as on success; a
        // nonzero code goes to NoticeErrcode and no event fires.
        Hide();
        if (Errcode != 0) {
            InterfaceManager.Instance.NoticeErrcode (Errcode);
            return;
        }

        CashShopItemInfo itemInfo = GameConfig.Instance.GetCashShopItemInfo(shopItemID);
        if (itemInfo == null)
            return;

        if (itemBuyCompletedEvent != null)
            itemBuyCompletedEvent(itemInfo);
    }
}
