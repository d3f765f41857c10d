/*
 * Builds the cash shop screen. Tab buttons choose a ShopTableType stored in the static mTable.
 * updateItemList filters the configured item list, sorts it with ShopItemCompare, rebuilds one
 * instantiated cell per item in a horizontal row, and resizes the drag bounds. Clicking a cell
 * checks VIP level and a player flag before opening ItemBuyDialog, whose completion event rebuilds
 * the list. Because mTable is static, setting it before the screen starts picks the initial tab,
 * and hiding the screen destroys it and resets mTable to None.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ShopItemCompare: IComparer<CashShopItemInfo>
{
    public ShopTableType mTableType;
    public ShopItemCompare(ShopTableType tableType)
    {
        mTableType = tableType;
    }

    /// <summary>
    /// Items of mTableType come first, then items are ordered by ascending PositionIndex. With
    /// Money selected, a Money item at index 5 sorts before a Box item at index 1, and two Money
    /// items at 3 and 1 come out as 1, 3.
    /// </summary>
    public int Compare(CashShopItemInfo a, CashShopItemInfo b)
    {
        if (a.TableType == (int)mTableType && b.TableType != (int)mTableType)
        {
            return -1;
        }
        else if (a.TableType != (int)mTableType &&b.TableType == (int)mTableType)
        {
            return 1;
        }
        else
        {
            if (a.PositionIndex < b.PositionIndex)
            {
                return -1;
            }
            else if (a.PositionIndex > b.PositionIndex)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

    }
}
public class CashShopUI : BaseUI
{
    private const string STR_ITEM_LIST_PARENT = "itemList";
    private const string STR_ITEM_LIST_CAMERA = "View Camera";
    private const string STR_ITEM_DRAG_BOUNDS = "Drag Bounds";
    /// <summary>
    /// Local x distance between neighboring item cells.
    /// </summary>
    private const int ITEM_WIDTH_INTERVAL = 280;
    public GameObject _itemObject;

    public ItemBuyDialog _ItemBuyDialog;

    public UIImageButton[] _tableButtons;

    private Dictionary<string, NGUIExtraControl> m_controlList;

    /// <summary>
    /// Static, so a value set before the screen loads survives into Start and selects that tab.
    /// </summary>
    static public ShopTableType mTable = ShopTableType.None;

    public override void Awake()
    {
        base.Awake();
        m_controlList = new Dictionary<string, NGUIExtraControl>();

        NGUIExtraControl[] controls = GetComponentsInChildren<NGUIExtraControl>();
        foreach (NGUIExtraControl c in controls)
            m_controlList[c.name] = c;

        InterfaceManager.Instance.cashShopUI = this;
    }

    public override void Start()
    {
        base.Start();
        Show();

        if (_ItemBuyDialog != null)
        {
            _ItemBuyDialog.itemBuyCompletedEvent = (ItemBuyDialog.ItemBuyCompletedEvent)this.OnItemBuyCompletedEvent;
            _ItemBuyDialog.Hide();
        }

        InterfaceManager.Instance.commonTopUI.Init(on_close_button_clicked, "shop");

        updatePlayerStatus();

        // Box uses _tableButtons[0], Money uses 1, Crystal uses 2 and Exploit uses 3; any other
        // value, including None, falls back to Money. The array therefore needs at least four
        // buttons in this order.
        if (mTable == ShopTableType.Box)
        {
            BoxOnClick(_tableButtons[0].gameObject);
        }
        else if (mTable == ShopTableType.Crystal)
        {
            CrystalOnClick(_tableButtons[2].gameObject);
        }        
        else if(mTable == ShopTableType.Exploit)
        {
            ExploitOnClick(_tableButtons[3].gameObject);
        }
        else
        {
            MoneyOnClick(_tableButtons[1].gameObject);
        }
    }

    public override void Update()
    {
        if (!isShow())
            return;
        base.Update();

    }

    protected override void setVisible(bool bValue)
    {
        base.setVisible(bValue);

        if (!bValue)
        {
            DestroyObject(this.gameObject);
            // Resetting here makes the next opening default to Money unless a caller sets mTable
            // again.
            mTable = ShopTableType.None;
        }
    }

    public void payOnClick()
    {
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Pay);
    }

    private void on_close_button_clicked()
    {
        // As its own scene, the shop returns to the previous scene, or to Info when there is no
        // previous id or it was Tower. As an overlay, it hands the top bar's back button to the
        // recruit UI before hiding.
        if (SceneManager.Instance.sceneID == (int)SceneDefine.Scene_CashShop)
        {
            if (SceneManager.Instance.prevSceneID != (int)0
                && SceneManager.Instance.prevSceneID != (int)SceneDefine.Scene_Tower)
                SceneManager.Instance.LoadScene((SceneDefine)SceneManager.Instance.prevSceneID);
            else
                SceneManager.Instance.LoadScene(SceneDefine.Scene_Info);
        }
        else
        {
            if (InterfaceManager.Instance.generalRecruitUI != null)
            {
                InterfaceManager.Instance.commonTopUI.Init(
                    InterfaceManager.Instance.generalRecruitUI.Dlg_Back,
                    "wujiangchouka");
            }
            Hide();
        }
    }

    private void updateTableButtons(UIImageButton currentBtn)
    {
        // Every other tab gets its hover sprite as its resting look. Because normalSprite itself
        // is overwritten, the selected look persists only while the click handlers reassign
        // pressedSprite.
        foreach (UIImageButton btn in _tableButtons)
        {
            if (btn != currentBtn)
            {
                btn.normalSprite = btn.hoverSprite;
                btn.target.spriteName = btn.normalSprite;
            }
        }
    }
 
    private void BoxOnClick(GameObject sender)
    {
        // Each tab handler follows the same steps: mark this button pressed, unmark the rest, set
        // mTable and rebuild the list.
        UIImageButton btn = sender.GetComponent<UIImageButton>();

        btn.normalSprite = btn.pressedSprite;
        btn.target.spriteName = btn.normalSprite;
        updateTableButtons(btn);

        mTable =  ShopTableType.Box;
        updateItemList();
    }

    private void MoneyOnClick(GameObject sender)
    {
        UIImageButton btn = sender.GetComponent<UIImageButton>();

        btn.normalSprite = btn.pressedSprite;
        btn.target.spriteName = btn.normalSprite;
        updateTableButtons(btn);

        mTable = ShopTableType.Money;
        updateItemList();
    }

    private void CrystalOnClick(GameObject sender)
    {
        UIImageButton btn = sender.GetComponent<UIImageButton>();

        btn.normalSprite = btn.pressedSprite;
        btn.target.spriteName = btn.normalSprite;
        updateTableButtons(btn);

        mTable = ShopTableType.Crystal;
        updateItemList();
    }

    private void APointOnClick(GameObject sender)
    {
        UIImageButton btn = sender.GetComponent<UIImageButton>();

        btn.normalSprite = btn.pressedSprite;
        btn.target.spriteName = btn.normalSprite;
        updateTableButtons(btn);

        mTable = ShopTableType.APoint;
        updateItemList();
    }

    private void ExploitOnClick(GameObject sender)
    {
        UIImageButton btn = sender.GetComponent<UIImageButton>();

        btn.normalSprite = btn.pressedSprite;
        btn.target.spriteName = btn.normalSprite;
        updateTableButtons(btn);

        mTable = ShopTableType.Exploit;
        updateItemList();
    }

    private void generalRecruitOnClick(GameObject sender)
    {
        if (SceneManager.Instance.sceneID == (int)SceneDefine.Scene_CashShop)
        {
            Hide();
        }
        else
        {
            SceneManager.Instance.LoadScene(SceneDefine.Scene_GeneralRecruit);
        }
    }

    public void on_item_clicked(GameObject sender)
    {
        CashShopItem item = sender.GetComponent<CashShopItem>();

        if (item == null)
            return;

        // The VIP requirement is checked before the flag; global string 4211 is formatted with the
        // required level.
        if (item.cashShopItemInfo.viplv > Player.Instance.vipLevel)
        {
            string str = GameConfig.Instance.GetGloableString(4211);
            InterfaceManager.Instance.NoticeMessage(string.Format(str, item.cashShopItemInfo.viplv));
            return;
        }

        // If the item's flag bit is set on the player, notice 4210 is shown and the buy dialog is
        // not opened.
        bool bFlag = Player.Instance.flag(item.cashShopItemInfo.flag, item.cashShopItemInfo.flagbit);

        if (bFlag)
        {
            InterfaceManager.Instance.NoticeMessage(4210);
            return;
        }

        if (_ItemBuyDialog != null)
            _ItemBuyDialog.Show(item.cashShopItemInfo);
    }

    void  OnItemBuyCompletedEvent(CashShopItemInfo itemInfo)
    {
        updatePlayerStatus();
        // Rebuilding after a purchase refreshes every cell from the current config and player
        // state.
        updateItemList();
    }

    public void updatePlayerStatus()
    {
    }

    //ui list 拖动了的话，校正下。解决ui list bug
    private void adjustViewCameraPos()
    {
        UIDraggableCamera cameraTrans =
            m_controlList[STR_ITEM_LIST_CAMERA].GetComponent<UIDraggableCamera>();
        if (cameraTrans != null)
        {
            cameraTrans.Reset();
            cameraTrans.Scroll( 0.001f );
        }
    }

    private void updateItemList()
    {
        List<CashShopItemInfo> cashInfoList = GameConfig.Instance.GetCashShopItemInfoList();
        for (int i = 0; i < cashInfoList.Count; ++i)
        {
            // Drops items with CategoryView 0 and, unless mTable is None, items from other tables.
            // RemoveAt(i--) steps back so the element shifted into slot i is checked on the next
            // pass.
            if (cashInfoList[i].CategoryView == 0 || (mTable != ShopTableType.None 
                && cashInfoList[i].TableType != (int)mTable))
            {
                cashInfoList.RemoveAt(i--);
                continue;
            }

        }
        cashInfoList.Sort(new ShopItemCompare(mTable));


        // 销毁父对象下的所有元素
        Transform itemListParent = m_controlList[STR_ITEM_LIST_PARENT].transform;

        // Loop through all children and destroy them
        foreach (Transform child in itemListParent)
            DestroyObject(child.gameObject);

        // Destroy is deferred to the end of the frame, so detaching now keeps the old cells out of
        // the parent while the new ones are added.
        itemListParent.DetachChildren();

        // 生成子对象, 根据数量动态生成
        int iX = 0;
        foreach (CashShopItemInfo shopItemInfo in cashInfoList)
        {
            Transform parent = (Instantiate(_itemObject) as GameObject).transform;
            parent.parent = itemListParent;
            // Each clone starts at the template's local position and scale and is then shifted
            // right by iX * 280, so the third item (iX 2) sits 560 units right of the template.
            parent.localPosition = _itemObject.transform.localPosition;
            parent.localScale = _itemObject.transform.localScale;

            parent.GetComponent<UIDragCamera>().draggableCamera = m_controlList[STR_ITEM_LIST_CAMERA].GetComponent<UIDraggableCamera>();
            parent.GetComponent<CashShopItem>().Show(shopItemInfo);
            Vector3 pos = parent.localPosition;

            pos.x += iX * ITEM_WIDTH_INTERVAL;

            parent.localPosition = pos;
                
            ++iX;

            UIButtonMessage btn = parent.GetComponent<UIButtonMessage>();
            if (btn != null)
            {
                // Routes a click on this cell back to on_item_clicked on this screen.
                btn.target = this.gameObject;
                btn.functionName = "on_item_clicked";
            }
        }

        // 重设拖动范围
        Vector3 scale = m_controlList[STR_ITEM_DRAG_BOUNDS].transform.localScale;
        // Bounds width is Count * 280 - 23, so four items give 1097.
        scale.x = (cashInfoList.Count * ITEM_WIDTH_INTERVAL - 29 + 6);
        m_controlList[STR_ITEM_DRAG_BOUNDS].transform.localScale = scale;

        adjustViewCameraPos();
    }
}
