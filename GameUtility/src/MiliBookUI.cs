/*
 * Shows the player's unworn military books as a grid of item slots, lets the player pick one, and
 * equips it on the general selected in the property UI. Awake indexes every child control by name
 * and parks both side frames at their tween start. Start then fills the grid and auto-selects the
 * first slot. A slot click stores the book in m_selectEquip, which the detail frame, the put-on
 * button and the highlight all read. Equipping is a network request; its reply, OnRecvEquipNtf,
 * applies the change and slides the frames out, and when that move-out ends the property UI frames
 * return and this object is destroyed.
 */
using ProtoBuf;
/***
 * 军书界面。
 * **/
using System.Collections.Generic;
using System;
using UnityEngine;
public class MiliBookUI : BaseUI
{
    private const string STR_RETURN_BUTTON = "return_Button"; //返回按钮
    private const string STR_EQUIP_ITEM_BG = "bounds_bg";
    private const int EQUIP_ITEM_COLUMN_NUM = 3;            //装备物品列数
    private const int ITEM_COLUNM_INTERVAL = 162;        //物品列间距
    /// <summary>
    /// Slot offsets are in local units. The row step is negative, so each new row sits lower than
    /// item_1.
    /// </summary>
    private const int ITEM_LINE_INTERVAL = -158;       //物品行间距
    private const string STR_MILIBOOK_FRAME_NAME = "MiliBook_frame";
    private const string STR_LEFT_FRAME_NAME = "left_frame";
    private const string STR_RIGHT_FRAME_NAME = "right_frame";
    /// <summary>
    /// Only item_1 is listed as a template slot placed in the scene. Extra slots are cloned from it
    /// and named item_2, item_3 and so on.
    /// </summary>
    private static string[] STR_EQUIP_ITEM_NAME = new string[1]{
        "item_1"
    };

    private const string STR_EQUIP_EQUIP_ICON = "equip_icon";   //选中物品信息框
    private const string STR_EQUIP_EQUIP_NAME = "labEquipName";
    private const string STR_EQUIP_EQUIP_LEVEL = "labEquipLevel";
    private const string STR_EQUIP_EQUIP_DESC = "equip_labDesc";
    private const string STR_EQUIP_PUTON_BUTTON = "puton_Button";

    /// <summary>
    /// Holds every NGUIExtraControl below this object, keyed by GameObject name. A later child with
    /// the same name overwrites an earlier one, and looking up an absent name throws.
    /// </summary>
    private Dictionary<string, NGUIExtraControl> m_controlList;
    /// <summary>
    /// Grid slots keyed item_1..item_N. The map is kept across rebuilds, so cloned slots are
    /// reused, and when the list shrinks they are only hidden.
    /// </summary>
    private Dictionary<string, NGUIExtraControl> m_itemControlList; //格子控件列表

    /// <summary>
    /// The book picked in the grid; it stays null until a slot is clicked or auto-selected.
    /// </summary>
    private equip_info m_selectEquip = null;
    public MiliBookUI()
        : base()
    {

    }

    /** 父类函数列表 */
    public override void Awake()
    {
        base.Awake();

        m_controlList = new Dictionary<string, NGUIExtraControl>();
        m_itemControlList = new Dictionary<string, NGUIExtraControl>();

        NGUIExtraControl[] children = GetComponentsInChildren<NGUIExtraControl>();
        foreach (NGUIExtraControl widget in children)
        {
            m_controlList[widget.name] = widget;
        }

        // Sampling at 0 puts each side frame at its tween's start position, and disabling the
        // tween keeps it from playing by itself until showLeftFrame or showRightFrame moves it.
        TweenPosition tween = m_controlList[STR_LEFT_FRAME_NAME].GetComponent<TweenPosition>();
        if (tween != null)
        {
            tween.Sample(0.0f, false);
            tween.enabled = false;
        }
        tween = m_controlList[STR_RIGHT_FRAME_NAME].GetComponent<TweenPosition>();
        if (tween != null)
        {
            tween.Sample(0.0f, false);
            tween.enabled = false;
        }
    }

    public override void Start()
    {
        base.Start();

        Show();

        // Builds the grid and, when item_1 is registered, clicks it to select the first book.
        updateInfo();

    }

    public override void Update()
    {
        // Skips the base per-frame update while the UI is hidden.
        if (!isShow())
            return;

        base.Update();
    }
    public override void onMoveToCompleted()
    {
        // Only the end of a move-out closes the UI: the property UI's frames slide back in and
        // this object is destroyed. The end of a move-in does nothing here.
        if (moveType == UIMoveType.moveOut)
        {
            if (InterfaceManager.Instance.propertyUI != null)
            {
                InterfaceManager.Instance.propertyUI.showLeftFrame(true, false);
                InterfaceManager.Instance.propertyUI.showRightFrame(true, false);
            }

            Destroy(gameObject);
        }
    }
    /// <summary>
    /// In immediate mode the tween jumps to its end (1, visible) or its start (0, hidden).
    /// Otherwise the frame animates toward tween.to or tween.from over the tween's duration.
    /// Without a TweenPosition nothing happens.
    /// </summary>
    public void showLeftFrame(bool bVisible, bool immediate)
    {
        TweenPosition tween = m_controlList[STR_LEFT_FRAME_NAME].GetComponent<TweenPosition>();
        if (tween != null)
        {
            if (immediate)
            {
                if (bVisible)
                {
                    tween.Sample(1.0f, true);
                }
                else
                {
                    tween.Sample(0.0f, true);
                }
            }
            else
            {
                if (bVisible)
                {
                    UIMoveIn(tween.gameObject, tween.to, tween.duration, 0.0f, true);
                }
                else
                {
                    UIMoveOut(tween.gameObject, tween.from, tween.duration, 0.0f, true);
                }
            }
        }
    }

    /// <summary>
    /// Works like showLeftFrame for the right frame, except that the last argument passed to
    /// UIMoveIn and UIMoveOut is false instead of true.
    /// </summary>
    public void showRightFrame(bool bVisible, bool immediate)
    {
        TweenPosition tween = m_controlList[STR_RIGHT_FRAME_NAME].GetComponent<TweenPosition>();
        if (tween != null)
        {
            if (immediate)
            {
                if (bVisible)
                {
                    tween.Sample(1.0f, true);
                }
                else
                {
                    tween.Sample(0.0f, true);
                }
            }
            else
            {
                if (bVisible)
                {
                    UIMoveIn(tween.gameObject, tween.to, tween.duration, 0.0f, false);
                }
                else
                {
                    UIMoveOut(tween.gameObject, tween.from, tween.duration, 0.0f, false);
                }
            }
        }
    }

    public equip_info getSelectedItem()
    {
        return m_selectEquip;
    }

    /// <summary>
    /// Selects slot item_{index} by calling the slot's own click handler instead of setting
    /// m_selectEquip directly. It throws if no slot with that name is registered.
    /// </summary>
    private void SelectItemIndex(int index)
    {
        string strName = string.Format("item_{0}", index);

        SimpleItemControl item = m_itemControlList[strName].GetComponent<SimpleItemControl>();
        if (item != null)
        {
            item.on_item_clicked();
        }
    }

    //退出：界面消失
    void on_return_button_clicked(GameObject sender)
    {
        // Both frames slide out; onMoveToCompleted then destroys this UI once the move-out ends.
        showLeftFrame(false, false);
        showRightFrame(false, false);
    }

    void on_puton_button_clicked(GameObject sender)
    {
        // The click is ignored unless both a general and a book are selected. UIDs are narrowed to
        // int for the request.
        PlayerGeneral general = InterfaceManager.Instance.propertyUI.getSelectedGeneral();
        if (general == null)
            return;

        if (m_selectEquip == null)
            return;

        NetMsg.SendEquipMoloBookRpt((int)general.uid, (int)m_selectEquip.uid);
    }
    /// <summary>
    /// Handles the reply to the equip request. A nonzero Errcode is only shown as a notice. The
    /// general comes from the property UI when its uid matches; otherwise it is looked up by uid,
    /// so the reply still applies if the selection changed in between.
    /// </summary>
    public void OnRecvEquipNtf(int Errcode, uint generalUID, uint equipUID)
    {
        if (Errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
            return;
        }

        PlayerGeneral general = InterfaceManager.Instance.propertyUI.getSelectedGeneral();
        if (general == null || general.uid != generalUID)
        {
            general = Player.Instance.getGeneral(generalUID);
        }

        if (general == null)
            return;

        general.setEquip(equipUID);

        if (InterfaceManager.Instance.propertyUI != null)
        {
            InterfaceManager.Instance.propertyUI.updateGeneralInfo();

            // Re-runs the property UI's equip3 button handler so its view reflects the new
            // equipment.
            InterfaceManager.Instance.propertyUI.on_equip3_button_clicked(null);
        }

        _updateButtonState();
        // A successful equip closes this UI through the same slide-out as the return button.
        on_return_button_clicked(null);
    }

    /// <summary>
    /// Items that are not equipment are ignored. The cast relies on isEquip meaning the item is an
    /// equip_info.
    /// </summary>
    void OnItemClickedEvent(item_info item)
    {
        if (!item.isEquip())
            return;

        m_selectEquip = (equip_info)item;
        updateEquipInfo();
        updateSelectItemEffect();
    }

    public void updateInfo()
    {
        updateItemList();       //更新物品列表

        // item_1 is registered only after updateItemList passes its null check. When the book list
        // is empty but not null, item_1 is still registered, though hidden, and gets clicked.
        if (m_itemControlList.ContainsKey(STR_EQUIP_ITEM_NAME[0]))
            SelectItemIndex(1);     //选中第一个物品
    }

    /// <summary>
    /// Rebuilds the grid. It takes the package's military books and drops every book a general
    /// wears. It then grows or hides slots to match the count, lays out and fills item_1..item_N in
    /// rows of three, and sizes the background to the row count.
    /// </summary>
    private void updateItemList()
    {
        //先把背包里的军书类的一些物品取出来
        List<item_info> equiplist = Player.Instance.playerPackage.getItems(ItemType.ItemType_Equip, ItemSubType.ItemSubType_MilitaryBook);
        if (equiplist == null)
            return;

        //删除都已经被人穿的军书
        List<PlayerGeneral> generalList = Player.Instance.getGeneralArray();
        for (int i = 0; i < generalList.Count; i++)
        {
            PlayerGeneral general = generalList[i];
            equip_info equip = general.getEquip(EquipPos.EquipPos_MilitaryBook);
            if (equip != null)
            {
                // List.Remove uses default equality, so a worn book is dropped only if it equals
                // the package's entry.
                equiplist.Remove(equip);
            }
        }

        for (int i = 0; i < STR_EQUIP_ITEM_NAME.Length; i++)
        {
            // Re-registering the template on each rebuild keeps item_1 in the map, so the slot
            // count is always at least one.
            m_itemControlList[STR_EQUIP_ITEM_NAME[i]] = m_controlList[STR_EQUIP_ITEM_NAME[i]];
        }

        // Example: with 4 books and only item_1 registered, iOldNum is 1 and iAdditionNum is 3, so
        // item_2, item_3 and item_4 are cloned from item_1 under the same parent.
        if (m_itemControlList.Count < equiplist.Count)          //需要增加格子
        {
            int iOldNum = m_itemControlList.Count;
            int iAdditionNum = equiplist.Count - iOldNum;
            for (int i = 0; i < iAdditionNum; i++)
            {
                GameObject newItem = m_controlList[STR_EQUIP_ITEM_NAME[0]].gameObject;
                GameObject newItemObj = GameObject.Instantiate(newItem) as GameObject;

                newItemObj.transform.parent = newItem.transform.parent;
                newItemObj.transform.localPosition = newItem.transform.localPosition;
                newItemObj.transform.localScale = Vector3.one;
                newItemObj.transform.localRotation = Quaternion.identity;

                newItemObj.name = string.Format("item_{0}", iOldNum + i + 1);

                m_itemControlList[newItemObj.name] = newItemObj.GetComponent<NGUIExtraControl>();
            }
        }
        else if (m_itemControlList.Count > equiplist.Count)
        {
            // With fewer books than slots, slots item_{count+1} through item_{slots} are hidden,
            // not destroyed. Example: 5 slots and 2 books hide item_3 to item_5.
            int iServerNum = equiplist.Count;
            int iAdditionNum = m_itemControlList.Count - equiplist.Count;
            for (int i = 0; i < iAdditionNum; i++)
            {
                string strName = string.Format("item_{0}", iServerNum + i + 1);

                NGUITools.SetActive(m_itemControlList[strName].gameObject, false);
            }
        }

        //刷新格子内容
        for (int i = 0; i < equiplist.Count; i++)
        {
            string strItemName = string.Format("item_{0}", i + 1);

            NGUIExtraControl itemControl = m_itemControlList[strItemName];
            GameObject item = itemControl.gameObject;

            // Positions are offsets from item_1, with column i mod 3 and row i div 3. So i = 4
            // lands at +162 x and -158 y.
            Vector3 pos = m_itemControlList[STR_EQUIP_ITEM_NAME[0]].transform.localPosition;
            pos.x += i % EQUIP_ITEM_COLUMN_NUM * ITEM_COLUNM_INTERVAL;
            pos.y += (i / EQUIP_ITEM_COLUMN_NUM) * ITEM_LINE_INTERVAL;

            item.transform.localPosition = pos;
            NGUITools.SetActive(item, true);

            SimpleItemControl control = itemControl.GetComponent<SimpleItemControl>();
            // The click callback is pointed at this UI on every rebuild, cloned slots included.
            control.itemClickedEvent = this.OnItemClickedEvent;
            control.setItem(equiplist[i]);
        }

        //调整背景大小
        Vector3 scale = m_controlList[STR_EQUIP_ITEM_BG].transform.localScale;
        // The row count rounds up: 7 books give 7/3 = 2 plus 1 for the remainder, so 3 rows and a
        // background height of |3 × -158| = 474. With 0 books the height is 0.
        int iLines = equiplist.Count / EQUIP_ITEM_COLUMN_NUM + ((equiplist.Count % EQUIP_ITEM_COLUMN_NUM) > 0 ? 1 : 0);
        scale.y = Math.Abs(iLines * ITEM_LINE_INTERVAL);
        m_controlList[STR_EQUIP_ITEM_BG].transform.localScale = scale;

    }
    /// <summary>
    /// Ignores a missing or empty selection. Otherwise it shows the book in the MiliBook frame and
    /// refreshes the put-on button.
    /// </summary>
    private void updateEquipInfo()
    {
        if (m_selectEquip == null || m_selectEquip.isNull())
            return;


        MiliBookFrame frame = m_controlList[STR_MILIBOOK_FRAME_NAME].GetComponent<MiliBookFrame>();
        if (frame != null)
        {
            frame.setMiliBook(m_selectEquip);
        }

        _updateButtonState();
    }

    //刷新按钮状态
    private void _updateButtonState()
    {
        if (InterfaceManager.Instance.propertyUI == null)
            return;

        PlayerGeneral general = InterfaceManager.Instance.propertyUI.getSelectedGeneral();
        if (general == null)
            return;

        // The button is disabled when the selected general already wears the selected book,
        // compared by reference. With no book selected and nothing worn, both sides are null, so
        // the button is also disabled.
        if (general.getEquip(EquipPos.EquipPos_MilitaryBook) == m_selectEquip)
        {
            m_controlList[STR_EQUIP_PUTON_BUTTON].GetComponent<UIButton>().isEnabled = false;
        }
        else
        {
            m_controlList[STR_EQUIP_PUTON_BUTTON].GetComponent<UIButton>().isEnabled = true;
        }
    }

    private void updateSelectItemEffect()
    {
        // Walks item_1..item_{Count}, hidden slots included, and lights only the slot whose item
        // is the selected book by reference.
        for (int i = 0; i < m_itemControlList.Count; i++)
        {
            string strName = string.Format("item_{0}", i + 1);

            NGUIExtraControl control = m_itemControlList[strName];
            SimpleItemControl item = control.GetComponent<SimpleItemControl>();

            if (item.item == m_selectEquip)
            {
                item.showSelectFrameEffect(true);
            }
            else
            {
                item.showSelectFrameEffect(false);
            }
        }
    }
}
