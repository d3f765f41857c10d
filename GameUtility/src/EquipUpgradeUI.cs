/*
 * Runs the panel where one equipment piece is upgraded by using up other equipment from the same
 * slot. Awake indexes the child controls by name and parks both side frames. Start reads the
 * target equipment from the property panel, builds the grid of material cells and refreshes the
 * equipment frame. Each cell click recomputes a preview of the gained experience. The upgrade
 * button runs checks in upgradeEquip, may wait on a confirmation box, and OnUpgradeEquip then
 * sends the request. OnRecvEquipUpgradeNtf applies the server's reply and rebuilds the grid and
 * frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//////////////////////////////////////////////////////////////////////////
/// 装备升级界面

public class EquipUpgradeUI : BaseUI
{
    private const string STR_RETURN_BUTTON          = "return_Button";
    private const string STR_EQUIP_ITEM_BG          = "bounds_bg";
    /// <summary>
    /// Material cells are laid out three to a row, 162 units apart across; the negative row step
    /// moves each new row down by 158.
    /// </summary>
    private const int    EQUIP_ITEM_COLUMN_NUM      = 3; //一行显示3列
    private const int    ITEM_COLUNM_INTERVAL       = 162; //列间距
    private const int    ITEM_LINE_INTERVAL         = -158; //行间距
    private const string STR_EQUIP_FRAME_NAME       = "EquipFrame";
    private const string STR_EQUIP_LIST_FRAME       = "equip_frame";
    private const string STR_LEFT_FRAME_NAME        = "left_frame"; //左栏菜单界面
    private const string STR_RIGHT_FRAME_NAME       = "right_frame"; //右栏菜单界面
    private const string STR_EQUIP_UPGRADE_BUTTON   = "upgrade_Button";
    private const string STR_EMPTY_SHOW             = "ObjEmptyShow"; //装备为空时显示的物体

    /// <summary>
    /// Used only by adjustViewCameraPos to reset the list's scroll after an upgrade.
    /// </summary>
    public UIDraggableCamera _dragCamera;

	/// <summary>
	/// Holds every NGUIExtraControl under this panel, keyed by GameObject name. Only STR_EMPTY_SHOW
	/// is checked before lookup; the other named children must exist or indexing throws.
	/// </summary>
	private Dictionary<string, NGUIExtraControl> m_controlList;
    /// <summary>
    /// Holds the material grid cells keyed "item_N": the prefab cells plus clones made in
    /// updateItemList. Hidden cells stay here so they can be reused.
    /// </summary>
    private Dictionary<string, NGUIExtraControl> m_itemControlList;
	/// <summary>
	/// Names of the material cells already in the prefab; the first is both the template for clones
	/// and the position origin of the grid.
	/// </summary>
	private static string[] STR_EQUIP_ITEM_NAME = 
	new string[] 
	{
            "item_1"	
	};

    /// <summary>
    /// Slot of the equipment being upgraded. It chooses the button sprite and which equipment is
    /// offered as material, and stays Weapon when nothing is selected.
    /// </summary>
    EquipPos            m_equipPos = EquipPos.EquipPos_Weapon;
	equip_info          m_selectEquip = null;
    /// <summary>
    /// Filled by upgradeEquip and emptied by OnUpgradeEquip, so the chosen materials survive while
    /// a confirmation box is open.
    /// </summary>
    List<int>           m_costItemUids = new List<int>();

    Dictionary<string, item_info> m_itemList = null;

    public override void Awake()
    {
        base.Awake();
        m_controlList = new Dictionary<string, NGUIExtraControl>();
        m_itemControlList = new Dictionary<string, NGUIExtraControl>();
        m_itemList = new Dictionary<string, item_info>();
		// GetComponentsInChildren without arguments skips inactive children, so any control that
		// must be found here has to be active when Awake runs.
		NGUIExtraControl[] controls = GetComponentsInChildren<NGUIExtraControl>();
		foreach( NGUIExtraControl control in controls )
		{
			m_controlList[control.name] = control;
		}

        if (m_controlList.ContainsKey(STR_EMPTY_SHOW) && m_controlList[STR_EMPTY_SHOW] != null)
        {
            // Kept hidden until updateItemList knows whether any material exists.
            NGUITools.SetActive(m_controlList[STR_EMPTY_SHOW].gameObject, false);
        }

        // Sample(0) puts each frame at its tween's start position, and disabling the tween stops
        // it from playing on its own; showLeftFrame and showRightFrame move the frames later.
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

        // Makes this instance reachable as InterfaceManager.Instance.equipUpgradeUI.
        InterfaceManager.Instance.equipUpgradeUI = this;
    }
	
    public override void Start()
    {
        base.Start();
        // The target equipment is read only once, so a later change of selection in the property
        // panel is not picked up here.
        m_selectEquip = InterfaceManager.Instance.propertyUI.getSelectedEquip();
        if (null != m_selectEquip)
        {
            m_equipPos = (EquipPos)m_selectEquip.equipInfo.nPos;
        }

        // Only weapon, mount and military book get their own button sprite; any other slot keeps
        // the prefab's sprite.
        Transform label = m_controlList[STR_EQUIP_UPGRADE_BUTTON].transform.Find("Background");
        if (null != label)
        {
            UISlicedSprite sprite = label.GetComponent<UISlicedSprite>();            
            if (m_equipPos == EquipPos.EquipPos_Weapon)
            {
                sprite.spriteName = "Upgrade_weapon_btn";
            }
            else if (m_equipPos == EquipPos.EquipPos_Mount)
            {
                sprite.spriteName = "Upgrade_mount_btn";
            }
            else if (m_equipPos == EquipPos.EquipPos_MilitaryBook)
            {
                sprite.spriteName = "Upgrade_milibook_btn";
            }
        }

        // The panel is shown before the grid and frame are filled.
        Show();

        updateItemList();
        updateEquipInfo();
    }

    public override void Update()
    {
        // Nothing runs while the panel is hidden, including the base class update.
        if (!isShow())
        {
            return;
        }
        base.Update();
    }

    /// <summary>
    /// A finished slide-out brings back the property panel's frames at once and destroys this
    /// panel; a finished slide-in does nothing here.
    /// </summary>
    public override void onMoveToCompleted()
    {
        if( moveType == UIMoveType.moveOut )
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
    /// With immediate set, the tween is sampled at 1 to show the frame or at 0 to hide it; without
    /// it, the frame slides to the tween's to or from position over the tween's duration.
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

    private void on_return_button_clicked(GameObject sender)
    {
        back();
    }

    /// <summary>
    /// Starts only the slide-out of both frames; teardown is left to onMoveToCompleted.
    /// </summary>
    public void back()
    {
        showLeftFrame(false, false);
        showRightFrame(false, false);
    }

    private void on_upgrade_button_clicked(GameObject sender)
    {
        upgradeEquip();
    }

    /// <summary>
    /// On an error code, the code shows a notice and returns without refreshing anything. On
    /// success it stores the new level on the packaged equipment; if the level rose (for example
    /// old 5, new 7 gives a gain of 2), it refreshes the owner general's stats and plays the
    /// level-up animation. With no rise, the lists are still rebuilt, because the spent materials
    /// are gone.
    /// </summary>
    public void OnRecvEquipUpgradeNtf(Int32 Errcode, UInt32 equipUID, Int32 level, Int32 oldLevel)
    {
        if (Errcode != (int)torvaro.AsClErrorCode.ERR_NO_ERROR)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
            return;
        }
        else
        {
            equip_info info = (equip_info)Player.Instance.playerPackage.getItem(equipUID);
            if (info == null)
            {
                // An unknown uid returns before the tutorial check and the refresh steps below.
                return;
            }
            int oldLv = oldLevel;
            int mLv = level - oldLv;
			info.lv = level;
            if (mLv >= 1)
            {
				//播放升级动画
				if( info.ownerUID > 0 )
				{
					PlayerGeneral general = Player.Instance.getGeneral(info.ownerUID);
					if( general != null )
					{
						//装备的属性会影响武将属性，装备升级后需要更新武将属性
						general.updateAttr();
					}
				}

                EquipFrame equipFrame = m_controlList[STR_EQUIP_FRAME_NAME].GetComponent<EquipFrame>();
                if (equipFrame != null)
                {
                    equipFrame.PlayLevelUpAni();
                }
            }
        }

        TutorialManager.Instance.checkCompletedWaitGuide(GuideWaitTypes.equipUpgrade_end);

        // The scroll is reset first because the rebuilt grid may be shorter than before.
        adjustViewCameraPos();
        updateItemList();
        updateEquipInfo();

        InterfaceManager.Instance.propertyUI.updateFrame();
    }

    /// <summary>
    /// Each cell click recomputes the preview from the current selection.
    /// </summary>
    void OnItemClickedEvent(item_info item)
    {
        _updateExpBar();
    }

    /// <summary>
    /// Counts the selected cells that hold equipment. Surplus cells hidden by updateItemList are
    /// skipped, because GetComponentsInChildren leaves out inactive objects by default.
    /// </summary>
    int GetSelectedItemCount()
    {
        SimpleItemControl[] controls = m_controlList[STR_EQUIP_LIST_FRAME].GetComponentsInChildren<SimpleItemControl>();
        if (controls == null)
        {
            return 0;
        }

        int nSelectCount = 0;
        foreach (SimpleItemControl equipControl in controls)
        {
            if (equipControl.select)
            {
                equip_info equip = equipControl.equip;
                if (equip != null)
                {
                    nSelectCount ++;
                }
            }
        }
        return nSelectCount;
    }

    /// <summary>
    /// Checks run in this order: a valid target, the level cap, the player-level limit, at least
    /// one material, and enough money. Any failure shows a notice and sends nothing.
    /// </summary>
    void upgradeEquip()
    {
        if (m_selectEquip == null || m_selectEquip.isNull())
        {
            return;
        }

        // Equipment level is capped at 60 here, whatever the configuration holds.
        int maxLevel = 60;
        if (m_selectEquip.lv >= maxLevel)
        {
            InterfaceManager.Instance.NoticeMessage(1022);
            return;
        }

        // The equipment level must stay below the player's level; for example, a level-30 player
        // cannot raise a level-30 item. _updateButtonState uses the same rule.
        int generalLevel = Player.Instance.level;
        if (m_selectEquip.lv >= generalLevel)
        {
            InterfaceManager.Instance.NoticeMessage(1025);
            return;
        }

        SimpleItemControl[] controls = m_controlList[STR_EQUIP_LIST_FRAME].GetComponentsInChildren<SimpleItemControl>();
        if ( controls == null )
        {
            return;
        }

        // Counts the chosen materials by quality index, so the orange and red counts can drive the
        // confirmation below.
        int[] equipCounts = new int[7];

        Int64 exp = 0;
        // The list is cleared before refilling so that an earlier cancelled attempt leaves nothing
        // behind.
        m_costItemUids.Clear();
        foreach( SimpleItemControl equipControl in controls )
        {

            if( equipControl.select )
            {
                equip_info equip = equipControl.equip;
                if (equip != null)
                {
                    exp += equip.exp;
                    equipCounts[equip.itemInfo.nQuality]++;
                    m_costItemUids.Add((int)equip.uid);
                }
            }
        }

        if (m_costItemUids.Count <= 0)
        {
            InterfaceManager.Instance.NoticeMessage(1015);
            return;
        }

        // The money needed is the configured cost for the current level and subtype times the
        // number of materials, for example 50 × 4 = 200. When no config entry exists, the money
        // check is skipped.
        EquipUpExpCost levelUpInfo = GameConfig.Instance.GetEquipUpExpCost(m_selectEquip.lv, m_selectEquip.itemInfo.nSubType);
        if( levelUpInfo != null )
        {
            int nNeedMoney = levelUpInfo.Cost * m_costItemUids.Count;
            if (nNeedMoney > Player.Instance.money)//金钱不足
            {
                string errorCode = GameConfig.Instance.GetGloableString(1007);
                InterfaceManager.Instance.NoticeMessage(errorCode, Color.white);
                AudioManager.Instance.PlaySound("UI_Erro_01");
                return;
            }
        }
        
        // Using orange or red materials needs confirmation; OnUpgradeEquip later runs with the
        // box's result, and m_costItemUids is kept until then.
        if( equipCounts[(int)ItemQuality.ItemQuality_Orange] > 0
        ||  equipCounts[(int)ItemQuality.ItemQuality_Red] > 0 )
        {
            //显示确认框
            {
                // Joins the formatted parts with a comma, so with both qualities present the text
                // reads "orange part,red part".
                string nameStr = string.Empty;
                if( equipCounts[(int)ItemQuality.ItemQuality_Orange] > 0 )
                {
                    if( nameStr.Length > 0 )
                    {
                        nameStr += ",";
                    }
                    nameStr += string.Format(GameConfig.Instance.GetGloableString(2042), equipCounts[(int)ItemQuality.ItemQuality_Orange]);
                }

                if( equipCounts[(int)ItemQuality.ItemQuality_Red] > 0 )
                {
                    if( nameStr.Length > 0 )
                    {
                        nameStr += ",";
                    }
                    nameStr += string.Format(GameConfig.Instance.GetGloableString(2043), equipCounts[(int)ItemQuality.ItemQuality_Red]);
                }

                //确认框
                MsgBoxInfo msgBoxInfo = new MsgBoxInfo();
                msgBoxInfo.boxType = MsgBoxType.MsgBoxType_OKCancel;
                msgBoxInfo.resultDelegate = OnUpgradeEquip;
                msgBoxInfo.msg = string.Format( GameConfig.Instance.GetGloableString(2040), nameStr );
                InterfaceManager.Instance.MessageBox(msgBoxInfo);
            }

            return;
        }

        // Without high-quality materials, the code goes ahead as if OK had been chosen.
        OnUpgradeEquip(MsgBoxResult.MsgBoxResult_OK);
    }

    /// <summary>
    /// Cancel throws away the chosen materials. OK sends the request that matches the equipment
    /// subtype; other subtypes send nothing. The list is cleared either way. The level change
    /// itself arrives later through OnRecvEquipUpgradeNtf.
    /// </summary>
    public void OnUpgradeEquip( MsgBoxResult result )
    {
         if (result == MsgBoxResult.MsgBoxResult_Cancel)
         {
             m_costItemUids.Clear();
             return;
         }

         if (m_costItemUids.Count <= 0)
         {
             return;
         }

         EquipFrame equipFrame = m_controlList[STR_EQUIP_FRAME_NAME].GetComponent<EquipFrame>();
         if (equipFrame != null)
         {
             // Puts the real equipment back in the frame, replacing the preview copy that
             // _updateExpBar set.
             equipFrame.equip = m_selectEquip;
             equipFrame.updateEquipInfo(true);
         }

         if (m_selectEquip.itemInfo.nSubType == (int)ItemSubType.ItemSubType_Weapon)
         {
             NetMsg.SendUpgradeWeaponRpt((int)m_selectEquip.uid, m_costItemUids);
         }
         else if (m_selectEquip.itemInfo.nSubType == (int)ItemSubType.ItemSubType_Mount)
         {
             NetMsg.SendUpgradeMountRpt((int)m_selectEquip.uid, m_costItemUids);
         }
         else if (m_selectEquip.itemInfo.nSubType == (int)ItemSubType.ItemSubType_MilitaryBook)
         {
             NetMsg.SendUpgradeMoloBookRpt((int)m_selectEquip.uid, m_costItemUids);           
         }
         m_costItemUids.Clear();
    }

    /// <summary>
    /// Collects packaged equipment of the slot's subtype. It removes the target and anything any
    /// general wears in that slot, then sorts the rest for the selected general. It then makes sure
    /// enough cells exist, lays them out, binds them, resizes the background and toggles the empty
    /// indicator.
    /// </summary>
    void updateItemList()
    {
        List<item_info> itemList = new List<item_info>();
        PlayerGeneral selectGeneral = InterfaceManager.Instance.propertyUI.getSelectedGeneral();  
        ItemSubType itemSubType = ItemSubType.ItemSubType_Weapon;
        if (m_equipPos == EquipPos.EquipPos_Weapon)
        {
            itemSubType = ItemSubType.ItemSubType_Weapon;
        }
        else if (m_equipPos == EquipPos.EquipPos_Mount)
        {
            itemSubType = ItemSubType.ItemSubType_Mount;
        }
        else if (m_equipPos == EquipPos.EquipPos_MilitaryBook)
        {
            itemSubType = ItemSubType.ItemSubType_MilitaryBook;
        }
        itemList = Player.Instance.playerPackage.getItems(ItemType.ItemType_Equip, itemSubType);
        // A null list returns early, leaving the previous grid as it was.
        if (itemList == null)
        {
            return;
        }

        //去掉升级对象
        if (m_selectEquip != null)
        {
            // The target is removed so it cannot be chosen to feed itself.
            itemList.Remove(m_selectEquip);
        }

        //去掉每个武将身上已经装备了的东西
        List<PlayerGeneral> pGeneralList = Player.Instance.getGeneralArray();
        for (int i = 0; i < pGeneralList.Count; i++)
        {
            PlayerGeneral pGeneral = pGeneralList[i];
            equip_info equip = pGeneral.getEquip(m_equipPos);
            if (equip != null)
            {
                itemList.Remove(equip);
            }
        }

        itemList.Sort(new EquipCompare(selectGeneral));

        //genetate icon
        for (int i = 0; i < STR_EQUIP_ITEM_NAME.Length; i++)
        {
            // The prefab cells are registered again on every call.
            m_itemControlList[STR_EQUIP_ITEM_NAME[i]] = m_controlList[STR_EQUIP_ITEM_NAME[i]];
        }
        //增加icon
        if (m_itemControlList.Count < itemList.Count)
        {
            int nCount = STR_EQUIP_ITEM_NAME.Length;
            int nAdd = itemList.Count - nCount;
            for (int i = 0; i < nAdd; i++)
            {
                GameObject tpl = m_controlList[STR_EQUIP_ITEM_NAME[0]].gameObject;
                GameObject clone = UnityEngine.Object.Instantiate(tpl) as GameObject;
                clone.transform.parent = tpl.transform.parent;
                clone.transform.localPosition = tpl.transform.localPosition;
                clone.transform.localScale = Vector3.one;
                clone.transform.localRotation = Quaternion.identity;
                clone.name = string.Format("item_{0}", nCount + i + 1);
                m_itemControlList[clone.name] = clone.GetComponent<NGUIExtraControl>();
            }
        }
        else if (m_itemControlList.Count > itemList.Count)
        {
            int nCount = itemList.Count;
            int nCur = m_itemControlList.Count - itemList.Count;
            for (int i = 0; i < nCur; i++)
            {
                string name = string.Format("item_{0}", nCount + i + 1);
                NGUITools.SetActive(m_itemControlList[name].gameObject, false);
            }
        }

        // Each cell is placed relative to item_1. Index 4 falls in column 4 % 3 = 1 and row 4 / 3
        // = 1, so it sits 162 to the right and 158 below; index 0 keeps item_1's own position.
        for (int i = 0; i < itemList.Count; i++)
        {
            string name = string.Format("item_{0}", i + 1);
            NGUIExtraControl itemControl = m_itemControlList[name];
            GameObject item = itemControl.gameObject;
            Vector3 pos = m_itemControlList["item_1"].transform.localPosition;
            pos.x += (i % EQUIP_ITEM_COLUMN_NUM) * ITEM_COLUNM_INTERVAL;
            pos.y += (i / EQUIP_ITEM_COLUMN_NUM) * ITEM_LINE_INTERVAL;
            item.transform.localPosition = pos;
            NGUITools.SetActive(item, true);

            SimpleItemControl itemScript = itemControl.GetComponent<SimpleItemControl>();
            // Every rebuild clears the selection, so earlier chosen materials are dropped.
            itemScript.select = false;
            itemScript.itemClickedEvent = OnItemClickedEvent;
            itemScript.general = selectGeneral;
            itemScript.setItem(itemList[i]);
        }

        Vector3 scale = m_controlList[STR_EQUIP_ITEM_BG].transform.localScale;
        // Row count is the item count divided by 3, rounded up; 7 items give 3 rows, so the
        // background height becomes 3 × 158 = 474, and 0 items give 0.
        int nNum = itemList.Count / 3 + (itemList.Count % 3 > 0 ? 1 : 0);
        scale.y = Math.Abs(nNum * ITEM_LINE_INTERVAL);
        m_controlList[STR_EQUIP_ITEM_BG].transform.localScale = scale;

        // The empty indicator is shown only when no material is available.
        if (m_controlList.ContainsKey(STR_EMPTY_SHOW) && m_controlList[STR_EMPTY_SHOW] != null)
        {
            if (itemList.Count > 0)
            {
                NGUITools.SetActive(m_controlList[STR_EMPTY_SHOW].gameObject, false);
            }
            else
            {
                NGUITools.SetActive(m_controlList[STR_EMPTY_SHOW].gameObject, true);
            }
        }
    }

    /// <summary>
    /// When the frame shows other equipment (such as a preview copy), it is swapped back to the
    /// target and fully updated; otherwise it gets the lighter update(false). The material count is
    /// refreshed in both cases.
    /// </summary>
    void updateEquipInfo()
    {
        if (m_selectEquip == null || m_selectEquip.isNull())
        {
            return;
        }
        ItemInfo itemInfo = m_selectEquip.itemInfo;
        EquipInfo equipInfo = m_selectEquip.equipInfo;
        if (itemInfo == null || null == equipInfo)
        {
            return;
        }

        EquipFrame equipFrame = m_controlList[STR_EQUIP_FRAME_NAME].GetComponent<EquipFrame>();
        if (equipFrame != null)
        {
            PlayerGeneral general = InterfaceManager.Instance.propertyUI.getSelectedGeneral();
            equipFrame.selectPlayerGeneral = general;
            equipFrame.materialCount = GetSelectedItemCount();
            if( equipFrame.equip != m_selectEquip )
            {
                equipFrame.equip = m_selectEquip;
                equipFrame.updateEquipInfo();
            }
            else
            {
                equipFrame.updateEquipInfo(false);
            }
        }

        _updateButtonState();
    }

    /// <summary>
    /// Disables the button under the same player-level rule that upgradeEquip checks. It reads
    /// m_selectEquip without a null check; updateEquipInfo calls it only after its own guards.
    /// </summary>
    void _updateButtonState()
    {
        if (null == InterfaceManager.Instance.propertyUI)
        {
            return;
        }

        if (m_selectEquip.lv >= Player.Instance.level)
        {
            m_controlList[STR_EQUIP_UPGRADE_BUTTON].GetComponent<UIButton>().isEnabled = false;
        }
        else
        {
            m_controlList[STR_EQUIP_UPGRADE_BUTTON].GetComponent<UIButton>().isEnabled = true;
        }
    }

    /// <summary>
    /// Builds a preview: a fresh equip_info with the target's id gets the target's experience plus
    /// that of every selected material. checkLvUp then sets the preview level, so the real item is
    /// left unchanged. For example, 120 current plus 80 selected gives 200 experience.
    /// </summary>
    private void _updateExpBar()
    {
        if (m_selectEquip == null || m_selectEquip.isNull())
        {
            return;
        }

        SimpleItemControl[] controls = m_controlList[STR_EQUIP_LIST_FRAME].GetComponentsInChildren<SimpleItemControl>();
        if (controls == null)
        {
            return;
        }
        
        Int64 exp = 0;
        foreach (SimpleItemControl equipControl in controls)
        {
            if (equipControl.select)
            {
                equip_info equip = equipControl.equip;
                if (equip != null)
                {
                    exp += equip.exp;
                }
            }
        }

        equip_info info = equip_info.createEquip( m_selectEquip.id, 1 );
        info.exp = m_selectEquip.exp + exp;
        info.checkLvUp();
        EquipFrame equipFrame = m_controlList[STR_EQUIP_FRAME_NAME].GetComponent<EquipFrame>();
        if (equipFrame != null)
        {
            equipFrame.equip = info;
            equipFrame.materialCount = GetSelectedItemCount();
            equipFrame.updateEquipInfo(true);
        }
    }

    /// <summary>
    /// Resets the draggable camera and then scrolls it by 0.001.
    /// </summary>
    private void adjustViewCameraPos()
    {
        UIDraggableCamera uiDragCamera = _dragCamera.GetComponent<UIDraggableCamera>();
        if (uiDragCamera != null)
        {
            uiDragCamera.Reset();
            uiDragCamera.Scroll(0.001f);
        }
    }
}
