/*
 * Shows a grid of the unworn backpack equipment for one slot, chosen by setEquipPos before Start
 * runs. Clicking an item selects it and the put-on button sends an equip request. The server reply
 * is applied to the general, and then the panel slides out. Awake indexes every child control by
 * name and parks both frames at their tween start. Start shows the panel, builds the list through
 * updateItemList and auto-selects slot 1. Click callbacks drive updateEquipInfo,
 * _updateButtonState and updateSelectItemEffect, which share m_selectEquip. Once the move-out
 * finishes, onMoveToCompleted restores the property panel and destroys this object.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipUI : BaseUI
{
	private const string STR_RETURN_BUTTON = "return_Button";
	
	/// <summary>
	/// Element 0 is the template slot: it is cloned for extra items and is the origin of the grid.
	/// Slot names run item_1, item_2 and so on.
	/// </summary>
	private static string[] STR_EQUIP_ITEM_NAME = {
		"item_1"
	}; 
	private const string STR_EQUIP_ITEM_BG = "bounds_bg";
	/// <summary>
	/// Grid of 3 columns, 162 units apart; each row steps -158 on y, so rows go downward.
	/// </summary>
	private const int    EQUIP_ITEM_COLUMN_NUM = 3;
	private const int    ITEM_COLUNM_INTERVAL = 162;
	private const int    ITEM_LINE_INTERVAL = -158;
	
	private const string STR_EQUIP_FRAME_NAME = "EquipFrame";
		
	private const string STR_LEFT_FRAME_NAME = "left_frame"; 
	private const string STR_RIGHT_FRAME_NAME = "right_frame";
	
	private const string STR_EQUIP_PUTON_BUTTON = "puton_Button";
	
	/// <summary>
	/// Filled once in Awake, keyed by GameObject name. Indexing a name that is not present throws
	/// KeyNotFoundException. Clones made later are not added here.
	/// </summary>
	private Dictionary<string, NGUIExtraControl> m_controlList;
	// 智能指针，不多次创建临时对象
	private Dictionary<string, NGUIExtraControl> m_itemControlList;
	
	/// <summary>
	/// Null until OnItemClickedEvent runs.
	/// </summary>
	private equip_info m_selectEquip;
	/// <summary>
	/// Read by Start, updateItemList, _updateButtonState and OnRecvEquipNtf, so it must be set
	/// before Start.
	/// </summary>
	private EquipPos   m_equipPos = EquipPos.EquipPos_Weapon;
	
    public override void Awake()
    {
		base.Awake();
		
		m_controlList = new Dictionary<string, NGUIExtraControl>();
		m_itemControlList = new Dictionary<string, NGUIExtraControl>();
		
		// Called without includeInactive, so only controls active at Awake are found.
		NGUIExtraControl[] Controls = this.GetComponentsInChildren<NGUIExtraControl>();
		foreach(NGUIExtraControl control in Controls)
		{
			m_controlList[control.name] = control;
		}
		
		// Snaps the frame to the tween's from pose and disables the tween so it does not play by
		// itself. showLeftFrame and showRightFrame move it later.
		TweenPosition LeftTween = m_controlList[STR_LEFT_FRAME_NAME].GetComponent<TweenPosition>(); 
		if (LeftTween != null)
		{
			LeftTween.Sample(0, false);
			LeftTween.enabled = false;
		}
		
		TweenPosition RightTween = m_controlList[STR_RIGHT_FRAME_NAME].GetComponent<TweenPosition>();
		if (RightTween != null)
		{
			RightTween.Sample(0, false);
			RightTween.enabled = false;
		}
		
		// Registers this panel so other UI can reach it through InterfaceManager.
		InterfaceManager.Instance.equipUI = this;
    }

    public override void Start()
    {
		base.Start();
		
		Show();
		
		updateInfo();

		// 加载按钮图标信息
		Transform bg = m_controlList[STR_EQUIP_PUTON_BUTTON].transform.Find( "Background" );
		if ( bg != null )
		{
			UISlicedSprite spr = bg.GetComponent<UISlicedSprite>();
			if ( m_equipPos == EquipPos.EquipPos_Weapon )
			{
				spr.spriteName = "equip_weapon_btn";
			}
			else if ( m_equipPos == EquipPos.EquipPos_Mount )
			{
				spr.spriteName = "equip_mount_btn";
			}
			else if ( m_equipPos == EquipPos.EquipPos_MilitaryBook )
			{
				spr.spriteName = "equip_milibook_btn";
			}
		
		}
    }

    public override void Update()
    {
		// While hidden, base Update is skipped.
		if (!isShow()) return;
		
		
		base.Update();
    }
	
	public override void onMoveToCompleted()
	{
		// Only a finished move-out destroys the panel. The property panel's frames are first
		// animated back in.
		if (moveType == UIMoveType.moveOut)
		{
			//onDestroy cause nullreference exception
			if ( InterfaceManager.Instance.propertyUI != null) 
			{ 
				InterfaceManager.Instance.propertyUI.showLeftFrame(true,false); 
				InterfaceManager.Instance.propertyUI.showRightFrame(true,false); 
			}
			
			GameObject.Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// If immediate, the tween is sampled at its end (1) or start (0). Otherwise it animates toward
	/// to or from over the tween's duration. This differs from showRightFrame only in the last flag
	/// passed.
	/// </summary>
	public void showLeftFrame(bool bVisible, bool immediate)
	{
		TweenPosition tween = m_controlList[STR_LEFT_FRAME_NAME].GetComponent<TweenPosition>();
		
		if (tween != null)
		{
			if (immediate)
			{
				if (bVisible)
					tween.Sample(1, true);
				else
					tween.Sample(0, true);
			}
			else
			{
				if (bVisible)
					UIMoveIn(tween.gameObject, tween.to, tween.duration, 0, true);
				else
					UIMoveOut(tween.gameObject, tween.from, tween.duration, 0, true);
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
					tween.Sample(1, true);
				else
					tween.Sample(0, true);
			}
			else
			{
				if (bVisible)
					UIMoveIn(tween.gameObject, tween.to, tween.duration, 0, false);
				else
					UIMoveOut(tween.gameObject, tween.from, tween.duration, 0, false);
			}
		}
	}
	
	public void setEquipPos(EquipPos pos)
	{
		m_equipPos = pos;
	}
	
	public equip_info getSelectedItem()
	{
		return m_selectEquip;
	}
	
	// ==================================================
	// Controls Logic
	// ================================================== 	
	
	private void SelectItemIndex(int index)
	{
		// The index is 1-based. Clicking the slot programmatically runs OnItemClickedEvent exactly
		// as a user tap would.
		string sItemName = string.Format("item_{0}",index);
		
		SimpleItemControl itemControl = m_itemControlList[sItemName].GetComponent<SimpleItemControl>();
		if (itemControl != null)
		{
			itemControl.on_item_clicked();
		}
	}
	
	void on_return_button_clicked(GameObject sender)
	{
		back();
	}
	
	/// <summary>
	/// Starts the move-out of both frames; onMoveToCompleted finishes the teardown.
	/// </summary>
	public void back()
	{
		// hide gen_frame 
		showLeftFrame(false, false);
		showRightFrame(false, false);
	}
	
	void on_puton_button_clicked(GameObject sender)
	{
		// Nothing is sent without a selected general and a selected item.
		PlayerGeneral general = InterfaceManager.Instance.propertyUI.getSelectedGeneral();
		if (general == null) return;
		if (m_selectEquip == null) return;
		
		// The request type follows the selected item's subtype, not m_equipPos. Any other subtype
		// sends nothing.
		if (m_selectEquip.itemInfo.nSubType == (int)ItemSubType.ItemSubType_Weapon)
		{
			NetMsg.SendEquipWeaponRpt((int)general.uid, (int)m_selectEquip.uid);
		}
		else if (m_selectEquip.itemInfo.nSubType == (int)ItemSubType.ItemSubType_Mount)
		{
			NetMsg.SendEquipMountRpt((int)general.uid, (int)m_selectEquip.uid);
		}
		else if (m_selectEquip.itemInfo.nSubType == (int)ItemSubType.ItemSubType_MilitaryBook)
		{
			NetMsg.SendEquipMoloBookRpt((int)general.uid, (int)m_selectEquip.uid);
		}
	}
	
	// ==================================================
	// 收到服务器消息
	// ==================================================	
	
	public void OnRecvEquipNtf(int Errcode, uint generalUID, uint equipUID)
	{
		// A nonzero code is shown to the user, and no state changes.
		if (Errcode != 0)
		{
			InterfaceManager.Instance.NoticeErrcode(Errcode);
			return;
		}
		
		// get selected general
		PlayerGeneral general = InterfaceManager.Instance.propertyUI.getSelectedGeneral();
		// 可能选择的武将和装备返回的武将不一致
		if (general == null || general.uid != generalUID)
		{
			// The reply may name a general other than the one selected, so it is looked up by uid
			// instead.
			general = Player.Instance.getGeneral(generalUID);
		}
		
		// put on the equip , should not be common conention that the player is null
		if (general == null) return;
		
		general.setEquip(equipUID);
		
		if (InterfaceManager.Instance.propertyUI != null)
			InterfaceManager.Instance.propertyUI.updateGeneralInfo();
		
        // Reopens the property panel's slot view that matches this panel's position so it shows
        // the new equipment.
        if (m_equipPos == EquipPos.EquipPos_Weapon)
        {
            InterfaceManager.Instance.propertyUI.on_equip1_button_clicked(null);
        }
		else if (m_equipPos == EquipPos.EquipPos_Mount)
        {
            InterfaceManager.Instance.propertyUI.on_equip2_button_clicked(null);
        }
		else if (m_equipPos == EquipPos.EquipPos_MilitaryBook)
        {
            InterfaceManager.Instance.propertyUI.on_equip3_button_clicked(null);
        }
		
		_updateButtonState();
		
		// Closing runs last, after every refresh.
		on_return_button_clicked(null);
	}
	
	// ==================================================
	// 变量逻辑文件
	// ==================================================

	
	// Callback functions
	private void OnItemClickedEvent(item_info item)
	{
		// Non-equipment items are ignored, which makes the cast below rely on isEquip.
		if (!item.isEquip()) return;
		
		m_selectEquip = (equip_info)item;
		
		// 界面进行显示
		updateEquipInfo();
		
		updateSelectItemEffect();
	}
	
	// ==================================================
	// 装备界面上的道具
	// ==================================================
	
	public void updateInfo()
	{
		// updateItemList adds item_1 to m_itemControlList only after the package returns a list.
		// If getItems gives null on the first build, nothing is selected.
		updateItemList();
		// 跟新界面
		if (m_itemControlList.ContainsKey(STR_EQUIP_ITEM_NAME[0]))
			SelectItemIndex(1);
	}

	// 列出所有的道具
	private void updateItemList()
	{
		PlayerGeneral general = InterfaceManager.Instance.propertyUI.getSelectedGeneral();
		
		// 得到背包中所有的装备 
		ItemSubType nSubtype = ItemSubType.ItemSubType_Weapon;
		if ( m_equipPos == EquipPos.EquipPos_Weapon )
		{
			nSubtype = ItemSubType.ItemSubType_Weapon;
		}
		else if ( m_equipPos == EquipPos.EquipPos_Mount )
		{
			nSubtype = ItemSubType.ItemSubType_Mount;
		}
		else if ( m_equipPos == EquipPos.EquipPos_MilitaryBook )
		{
			nSubtype = ItemSubType.ItemSubType_MilitaryBook;
		}
		
		List<item_info> listItems = Player.Instance.playerPackage.getItems(ItemType.ItemType_Equip, nSubtype);
		// 没有可以显示的节点
		if (listItems == null) return;
		
		// Removes every item that any general wears in this slot, so only unworn items are listed.
		List<PlayerGeneral> cts = Player.Instance.getGeneralArray();
		for (int i=0; i<cts.Count; ++i)
		{
			PlayerGeneral gen = cts[i];
			equip_info tmpitm = gen.getEquip(m_equipPos);
			if (tmpitm != null)
			{	
				listItems.Remove(tmpitm);
			}
		}
		
		// Passing the selected general puts its fate equipment first.
		listItems.Sort(new EquipCompare(general));
		
		// 加入显示面板的节点
		for(int i = 0; i < STR_EQUIP_ITEM_NAME.Length; i++)
		{
			m_itemControlList[STR_EQUIP_ITEM_NAME[i]] = m_controlList[STR_EQUIP_ITEM_NAME[i]];
		}
		
		// Grows the slots by cloning the template. For example, 1 slot and 5 items adds 4 clones
		// named item_2 to item_5.
		if (m_itemControlList.Count < listItems.Count)
		{
			// add item
			int count = m_itemControlList.Count; 
			int add_num = listItems.Count - count;
			for(int i = 0; i < add_num; i++)
			{
				// Clones start at the template's position; the layout loop below moves them.
				GameObject origin = m_controlList[STR_EQUIP_ITEM_NAME[0]].gameObject; // origin gameObject
				GameObject newItem = Instantiate(origin) as GameObject;
				newItem.transform.parent = origin.transform.parent;
				newItem.transform.localPosition = origin.transform.localPosition;
				newItem.transform.localScale = Vector3.one;
				newItem.transform.localRotation = Quaternion.identity;

				newItem.name = string.Format("item_{0}", count + i + 1);
				m_itemControlList[newItem.name] = newItem.GetComponent<NGUIExtraControl>();
			}
		}
		else if (m_itemControlList.Count > listItems.Count)
		{
			int count = listItems.Count; 
			int remove_num = m_itemControlList.Count - listItems.Count;
			// remove item
			for(int i = 0; i < remove_num; i++)
			{
				string name = string.Format("item_{0}", count + i + 1);
				NGUITools.SetActive(m_itemControlList[name].gameObject, false);
			}
		}
		
		// 设置每个数据位置
		for(int i = 0; i < listItems.Count; i++)
		{
			string name = string.Format("item_{0}", i + 1);
			NGUIExtraControl itemControl = m_itemControlList[name];
			GameObject itemObject = itemControl.gameObject;
			
			// The offset comes from the template's position. Index 4 gives column 1 and row 1, so
			// x + 162 and y - 158.
			Vector3 position = m_itemControlList[STR_EQUIP_ITEM_NAME[0]].transform.localPosition;
			position.x += (i % EQUIP_ITEM_COLUMN_NUM) * ITEM_COLUNM_INTERVAL;
			position.y += (i / EQUIP_ITEM_COLUMN_NUM) * ITEM_LINE_INTERVAL;
			
			itemObject.transform.localPosition = position;
			NGUITools.SetActive(itemObject, true);

			SimpleItemControl simpleItemControl = itemControl.GetComponent<SimpleItemControl>();
			// Each visible slot is rebound to this panel's callback, the selected general and its
			// item.
			simpleItemControl.itemClickedEvent = OnItemClickedEvent;
			simpleItemControl.general = InterfaceManager.Instance.propertyUI.getSelectedGeneral();
			simpleItemControl.setItem(listItems[i]);
		}
		
		// 更新背景大小
		Vector3 scale = m_controlList[STR_EQUIP_ITEM_BG].transform.localScale;
		// Rounds the row count up. For example, 7 items gives 2 + 1 = 3 rows, so scale.y is 474.
		int line = listItems.Count / EQUIP_ITEM_COLUMN_NUM + (listItems.Count % EQUIP_ITEM_COLUMN_NUM > 0 ? 1 : 0);
		scale.y = System.Math.Abs(line * ITEM_LINE_INTERVAL);
		m_controlList[STR_EQUIP_ITEM_BG].transform.localScale = scale;
	}
	
	private void updateEquipInfo()
	{
		// Does nothing when there is no selection or the selection reports isNull.
		if (m_selectEquip == null || m_selectEquip.isNull()) return;
		
		EquipFrame equipFrame = m_controlList[STR_EQUIP_FRAME_NAME].GetComponent<EquipFrame>();
		if (equipFrame != null)
		{
			PlayerGeneral general = InterfaceManager.Instance.propertyUI.getSelectedGeneral();
			equipFrame.selectPlayerGeneral = general;
			equipFrame.equip = m_selectEquip;
			equipFrame.updateEquipInfo();
		}
		
		_updateButtonState();
	}
	
	// 武将已经装备的道具不可选-----------------
	private void _updateButtonState()
	{
		 if (InterfaceManager.Instance.propertyUI == null) {
		    return;
        }
		
        PlayerGeneral general = InterfaceManager.Instance.propertyUI.getSelectedGeneral();
        if (general == null)
        {
            return;
        }

        // The button is disabled when the selection is what the general already wears in this
        // slot, including when both are null.
        equip_info equip = general.getEquip(m_equipPos);
        if (equip == m_selectEquip)
        {
            // 不可点击
            m_controlList[STR_EQUIP_PUTON_BUTTON].GetComponent<UIButton>().isEnabled = false;
        }
        else
        {
            // 可以点击
            m_controlList[STR_EQUIP_PUTON_BUTTON].GetComponent<UIButton>().isEnabled = true;
        }
	}
	
	private void updateSelectItemEffect()
	{
		// 更新所有节点
		for(int i = 0; i < m_itemControlList.Count; i++)
		{
			string name = string.Format("item_{0}", i + 1);
			NGUIExtraControl itemControl = m_itemControlList[name];
			SimpleItemControl simpleItemControl = itemControl.GetComponent<SimpleItemControl>();
			
			if (simpleItemControl.item == m_selectEquip)
			{
				simpleItemControl.showSelectFrameEffect(true);
			}
			else
			{
				simpleItemControl.showSelectFrameEffect(false);
			}
		}
	}
}
