/*
 * Upgrades the military book worn by the property UI's selected general by feeding it other unworn
 * military books. Start takes that worn book as m_selectEquip, shows it in the MiliBook frame, and
 * lists each other unworn book as a material slot with its select flag cleared. The upgrade button
 * sums the experience of the selected slots, checks the level and money limits, and sends a
 * request. OnRecvEquipUpgradeNtf applies the new level and experience locally, plays the level-up
 * animation if the level rose, and rebuilds the list and frame. Closing slides both frames out and
 * destroys the object once the move-out ends.
 */
using ProtoBuf;
/**
 *  专门用来升级军书
 * **/
using System.Collections.Generic;
using System;
using UnityEngine;

public class MiliBookUpgradeUI : BaseUI
{
    private const string STR_RETURN_BUTTON = "return_Button"; //返回按钮
    private const string STR_EQUIP_ITEM_BG = "bounds_bg";
    private const int EQUIP_ITEM_COLUMN_NUM = 3;            //装备物品列数
    private const int ITEM_COLUNM_INTERVAL = 162;        //物品列间距
    private const int ITEM_LINE_INTERVAL = -158;       //物品行间距

    /// <summary>
    /// The draggable view over the material list; it is reset after each upgrade reply.
    /// </summary>
    public UIDraggableCamera _dragCamera;

    private const string STR_MILIBOOK_FRAME_NAME = "MiliBook_frame";
    private const string STR_EQUIP_LIST_FRAME = "equip_frame";
    private const string STR_LEFT_FRAME_NAME = "left_frame";
    private const string STR_RIGHT_FRAME_NAME = "right_frame";
    private static string[] STR_EQUIP_ITEM_NAME = new string[1]{
        "item_1"
    };

    private const string STR_EQUIP_EQUIP_ICON = "equip_icon";   //选中物品信息框
    private const string STR_EQUIP_EQUIP_NAME = "labEquipName";
    private const string STR_EQUIP_EQUIP_LEVEL = "labEquipLevel";
    private const string STR_EQUIP_EQUIP_DESC = "equip_labDesc";

    private const string STR_EQUIP_UPGRADE_BUTTON = "upgrade_Button";
    private const string STR_EQUIP_COST_MONEY = "labMoney";

    private Dictionary<string, NGUIExtraControl> m_controlList;
    private Dictionary<string, NGUIExtraControl> m_itemControlList; //格子控件列表

    /// <summary>
    /// The book being upgraded. Start takes it from the selected general's military-book slot; it
    /// stays null when no general is selected or nothing is worn.
    /// </summary>
    private equip_info m_selectEquip;
    private Dictionary<string, item_info> m_itemList;
    public MiliBookUpgradeUI()
        : base()
    {

    }

    /** 父类函数列表 */
    public override void Awake()
    {
        base.Awake();

        m_controlList = new Dictionary<string, NGUIExtraControl>();
        m_itemControlList = new Dictionary<string, NGUIExtraControl>();
        m_itemList = new Dictionary<string, item_info>();

        NGUIExtraControl[] children = GetComponentsInChildren<NGUIExtraControl>();
        foreach (NGUIExtraControl widget in children)
        {
            m_controlList[widget.name] = widget;
        }

        // Both side frames start sampled at their tween start with the tween disabled, until
        // showLeftFrame or showRightFrame moves them.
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

        // The worn book is read before the list is built, because updateItemList removes
        // m_selectEquip from the candidates so the book is not offered as its own material.
        PlayerGeneral general = InterfaceManager.Instance.propertyUI.getSelectedGeneral();
        if (general != null)
        {
            m_selectEquip = general.getEquip(EquipPos.EquipPos_MilitaryBook);
        }

        Show();

        updateItemList();
        updateEquipInfo();
    }

    public override void Update()
    {
        if (!isShow())
            return;

        base.Update();
    }

    public override void onMoveToCompleted()
    {
        // When a move-out ends, the property UI's left, right and general-list frames slide back
        // in before this object is destroyed.
        if (moveType == UIMoveType.moveOut)
        {
            if (InterfaceManager.Instance.propertyUI != null)
            {
                InterfaceManager.Instance.propertyUI.showLeftFrame(true, false);
                InterfaceManager.Instance.propertyUI.showRightFrame(true, false);
                InterfaceManager.Instance.propertyUI.showGeneralListFrame(true, false);
            }

            Destroy(gameObject);
        }
    }

    /// <summary>
    /// In immediate mode the tween is sampled at 1 (shown) or 0 (hidden). Otherwise the frame
    /// animates to tween.to or tween.from over the tween's duration.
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
    /// Works like showLeftFrame for the right frame, passing false instead of true as the last move
    /// argument.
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

    //退出：界面消失
    void on_return_button_clicked(NGUIExtraControl sender)
    {
        showLeftFrame(false, false);
        showRightFrame(false, false);
    }

    void on_upgrade_button_clicked(NGUIExtraControl sender)
    {
        upgradeEquip();
    }

    /// <summary>
    /// Handles the reply to the upgrade request. On error only a notice is shown. Otherwise the
    /// book is found in the package by UID (the cast assumes the UID names an equip), its level is
    /// set to level, and addExp is added to its exp. Example: old lv 5 and level 7 give a
    /// difference of 2, so the animation plays; level 5 gives 0, so it does not.
    /// </summary>
    public void OnRecvEquipUpgradeNtf(int Errcode, uint equipUID, int level, int addExp)
    {
        if (Errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
            return;
        }

        equip_info equip = (equip_info)Player.Instance.playerPackage.getItem(equipUID);
        if (equip == null)
            return;

        int iOldLevel = equip.lv;
        equip.lv = level;
        equip.exp += addExp;

        if ((level - iOldLevel) >= 1)        //升级了？
        {
            MiliBookFrame frame = m_controlList[STR_MILIBOOK_FRAME_NAME].GetComponent<MiliBookFrame>();
            if (frame != null)
            {
                frame.PlayLevelUpAni();
            }
        }

        // Returns the material list view to its start before the list is rebuilt.
        adjustViewCameraPos();

        // The rebuild clears every slot's select flag, so the previous picks are dropped.
        updateItemList();
        updateEquipInfo();
        InterfaceManager.Instance.propertyUI.updateFrame();
    }



    void OnItemClickedEvent(item_info item)
    {

    }
    /// <summary>
    /// Returns true only when a request is sent. Checks run in order: a selection exists, its level
    /// is below 60 (otherwise notice 1022), and it is below the player's level (otherwise notice
    /// 1025). Then the selected materials must give positive experience, and the configured cost
    /// for the current level and subtype must not exceed the player's money. A zero or negative
    /// total returns false with no notice.
    /// </summary>
    bool upgradeEquip()
    {
        if (m_selectEquip == null || m_selectEquip.isNull())
            return false;

        if (m_selectEquip.lv >= 60)
        {
            InterfaceManager.Instance.NoticeMessage(1022);
            return false;
        }

        if (m_selectEquip.lv >= Player.Instance.level)
        {
            InterfaceManager.Instance.NoticeMessage(1025);
            return false;
        }
        // Materials are read from every SimpleItemControl under the list frame, clones included.
        // Only slots with select set and a non-null milibook count.
        SimpleItemControl[] items = m_controlList[STR_EQUIP_LIST_FRAME].GetComponentsInChildren<SimpleItemControl>();
        if (items == null)
            return false;

        // Experience is summed in a long, and UIDs are narrowed to int for the request. Example:
        // two selected books worth 30 and 50 give iExp 80 and a two-UID list.
        long iExp = 0;
        List<int> uidList = new List<int>();

        foreach (SimpleItemControl item in items)
        {
            if (item.select)
            {
                milibook_info miliBook = item.milibook;
                if (miliBook != null)
                {
                    iExp += miliBook.exp;
                    uidList.Add((int)miliBook.uid);
                }
            }
        }

        if (iExp <= 0)
            return false;

        // When no cost row is found, the money check is skipped and the request is still sent.
        EquipUpExpCost eExpCost = (EquipUpExpCost)GameConfig.Instance.GetEquipUpExpCost(m_selectEquip.lv, m_selectEquip.itemInfo.nSubType);
        if (eExpCost != null)
        {
            int iCost = eExpCost.Cost;
            // This only compares the cost with the player's money; no money is deducted here.
            if (iCost > Player.Instance.money)      //钱已经不够了
            {
                string strInfo = GameConfig.Instance.GetGloableString(1007);
                InterfaceManager.Instance.NoticeMessage(strInfo, Color.white);
                AudioManager.Instance.PlaySound("UI_Erro_01");
                return false;
            }
        }

        NetMsg.SendUpgradeMoloBookRpt((int)m_selectEquip.uid, uidList);
        return true;
    }
    /// <summary>
    /// Rebuilds the material grid the same way as MiliBookUI.updateItemList, except that the book
    /// being upgraded is also removed and each slot's select flag is reset.
    /// </summary>
    private void updateItemList()
    {
        //先把背包里的军书类的一些物品取出来
        List<item_info> equiplist = Player.Instance.playerPackage.getItems(ItemType.ItemType_Equip, ItemSubType.ItemSubType_MilitaryBook);
        if (equiplist == null)
            return;

        if (m_selectEquip != null)
        {
            equiplist.Remove(m_selectEquip);
        }

        //把都已经被穿的军书除出列表
        List<PlayerGeneral> generalList = Player.Instance.getGeneralArray();
        for (int i = 0; i < generalList.Count; i++)
        {
            PlayerGeneral general = generalList[i];
            equip_info equip = general.getEquip(EquipPos.EquipPos_MilitaryBook);
            if (equip != null)
            {
                equiplist.Remove(equip);
            }
        }

        for (int i = 0; i < STR_EQUIP_ITEM_NAME.Length; i++)
        {
            m_itemControlList[STR_EQUIP_ITEM_NAME[i]] = m_controlList[STR_EQUIP_ITEM_NAME[i]];
        }

        // Slots are cloned from item_1 up to the material count and kept across rebuilds, and
        // surplus slots are hidden. Example: 2 slots and 5 materials clone item_3, item_4 and
        // item_5.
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

            // Layout offsets are from item_1: i = 5 is column 2, row 1, so it lands at +324 x and
            // -158 y.
            Vector3 pos = m_itemControlList[STR_EQUIP_ITEM_NAME[0]].transform.localPosition;
            pos.x += i % EQUIP_ITEM_COLUMN_NUM * ITEM_COLUNM_INTERVAL;
            pos.y += (i / EQUIP_ITEM_COLUMN_NUM) * ITEM_LINE_INTERVAL;

            item.transform.localPosition = pos;
            NGUITools.SetActive(item, true);

            SimpleItemControl control = itemControl.GetComponent<SimpleItemControl>();
            control.select = false;
            control.itemClickedEvent = this.OnItemClickedEvent;
            control.setItem(equiplist[i]);
        }

        //调整背景大小
        Vector3 scale = m_controlList[STR_EQUIP_ITEM_BG].transform.localScale;
        // Rows round up: 4 materials make 2 rows and a background height of 316.
        int iLines = equiplist.Count / EQUIP_ITEM_COLUMN_NUM + ((equiplist.Count % EQUIP_ITEM_COLUMN_NUM) > 0 ? 1 : 0);
        scale.y = Math.Abs(iLines * ITEM_LINE_INTERVAL);
        m_controlList[STR_EQUIP_ITEM_BG].transform.localScale = scale;
    }
    /// <summary>
    /// Requires both the item data and the equip data. The frame gets a full setMiliBook only when
    /// it shows a different book. For the same book, as after an upgrade reply, updateMiliBook
    /// refreshes it in place.
    /// </summary>
    private void updateEquipInfo()
    {
        if (m_selectEquip == null || m_selectEquip.isNull())
            return;

        ItemInfo itemInfo = m_selectEquip.itemInfo;
        EquipInfo equipInfo = m_selectEquip.equipInfo;

        if (itemInfo == null || equipInfo == null)
            return;

        MiliBookFrame frame = m_controlList[STR_MILIBOOK_FRAME_NAME].GetComponent<MiliBookFrame>();
        if (frame != null)
        {
            if (frame.miliBook != m_selectEquip)
            {
                frame.setMiliBook(m_selectEquip);
            }
            else
            {
                frame.updateMiliBook();
            }
        }
        _updateButtonState();
    }

    /// <summary>
    /// 更新按钮状态
    /// </summary>
    private void _updateButtonState()
    {
        if (InterfaceManager.Instance.propertyUI == null)
            return;
    }

    //把视图拉回正确的位置
    private void adjustViewCameraPos()
    {
        // Requires _dragCamera to be assigned. If it carries no UIDraggableCamera, nothing is
        // reset.
        UIDraggableCamera cameraDrag = _dragCamera.GetComponent<UIDraggableCamera>();
        if (cameraDrag != null)
        {
            cameraDrag.Reset();        //重置摄像机视口位置
            cameraDrag.Scroll(0.001f);
        }
    }
}
