/*
 * Drives the equipment-compose screen. updateItemList builds one EquipCompose entry per configured
 * recipe for which the player owns at least one matching fragment, clones the item_1 button to get
 * one button per entry, and maps button names to entries in m_equipComposeList. Clicking a button
 * selects its entry, raises that button, and refreshes the description, the six material slots and
 * the ready-ring effect. The compose button sends a request under NetworkManager's sendLock; the
 * reply plays an effect and, after a delay, shows the new item and rebuilds the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EquipComposeUI : BaseUI {
	private const string STR_EQUIP_COMPOSE_BUTTON = "compose_Button"; // 合成按钮
	private static string[] STR_MATERIAL_ITEM_NAME = {
		"material_1", 
		"material_2", 
		"material_3", 
		"material_4",
		"material_5",
        "material_6"};

	private const string STR_EQUIP_ITEM_BG = "bounds_bg"; //道具背景条
	private static string[] STR_EQUIP_ITEM_NAME = {
		"item_1"}; //  all Item Button At here

	/// <summary>
	/// Set on every selection and read in Start, so a selection carries over to the next time the
	/// screen starts; a value above 0 picks that equipment's button, otherwise the first button.
	/// </summary>
	public static int SELECT_EQUIP_ID = 0;	 //  can select form other UI jump in the constant   
	
	public SimpleItemControl _equip; // 神装块
	
	/// <summary>
	/// Every child NGUIExtraControl keyed by object name; with duplicate names the last one found
	/// wins.
	/// </summary>
	private Dictionary<string, NGUIExtraControl> m_controlList; // 控制器列表
	private Dictionary<string, NGUIExtraControl> m_itemControlList; // 图鉴列表
	
	private EquipCompose m_equipCompose;
	/// <summary>
	/// Button name to entry; a null value marks a button hidden because it has no entry.
	/// </summary>
	private Dictionary<string, EquipCompose> m_equipComposeList;
	private const int ITEM_COLUNM_INTERVAL = 120; // 图鉴栏左右的间隔
	private float mItemPosY = 0;	//  道具的Y 坐标
	
	private const float FRAME_EQUIP_ICON_SCALE = 0.7f; //  装备结灵灵力材料 的大小。
	
	private int m_iFragItemID;	
	
	public UIDraggableCamera _dragCamera;
	
	private EquipComposeUIFX uifx;
	
	public override void Awake() {
		base.Awake();
		
		m_controlList = new Dictionary<string, NGUIExtraControl>();
		m_itemControlList = new Dictionary<string, NGUIExtraControl>();
		m_equipCompose = new EquipCompose();
		m_equipComposeList = new Dictionary<string, EquipCompose>();
		
		NGUIExtraControl[] array = this.GetComponentsInChildren<NGUIExtraControl>();
		foreach (NGUIExtraControl control in array) {
			m_controlList[control.name] = control;
		}
		
		// Item buttons are placed at the same local y as the first material slot.
		if (m_controlList[STR_MATERIAL_ITEM_NAME[0]] != null) {
			mItemPosY = m_controlList[STR_MATERIAL_ITEM_NAME[0]].transform.localPosition.y;
		}
		
		InterfaceManager.Instance.equipComposeUI = this;

        initializeUIFX();
	}
	
	public override void Start() {
		base.Start();
		InterfaceManager.Instance.commonTopUI.Init(Dlg_Back, "cangshuge");
				
		Show();
		// reset and updateItemList must run before selecting, because selection reads
		// m_equipComposeList.
		reset();
		updateItemList();
		
		if (EquipComposeUI.SELECT_EQUIP_ID > 0) {
			SelectItemID(EquipComposeUI.SELECT_EQUIP_ID);
		} else {		
			SelectItemIndex(1);
		}
		
		updateEquipInfo();
	}
   public void OnDestroy()
    {
      // Releases the lock so a compose request still awaiting its reply does not block sends after
      // this screen is gone.
      NetworkManager.Instance.sendLock= false;
    }
    public void Dlg_Back() {
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Info);
    }
	
	public void reset() {
		if (_equip != null) {
			_equip.reset();
		}
		
		for(int i =0;i <STR_MATERIAL_ITEM_NAME.Length;++i)
		{	
			EquipComposeMaterial materialSlot = m_controlList[STR_MATERIAL_ITEM_NAME[i]].GetComponent<EquipComposeMaterial>();
			if(materialSlot != null)
			{
				materialSlot.disableItem();
			}
		}
	}
	
	public override void Update() {
		// While hidden, BaseUI.Update is skipped entirely.
		if (!isShow()) {
			return;
		}		
		base.Update();
	}
	
	void SelectItemIndex(int index) {
		string name = string.Format("item_{0}", index);
		on_item_button_clicked(m_itemControlList[name]);
	}
	
	void SelectItemID(int id) {
		// Both counters are 1-based button indexes; if no entry has the id, index stays 1 and the
		// first button is picked.
		int index = 1;
		int _index = 1;
		// The enumeration position stands for the item_N number; updateItemList fills the map in
		// order item_1, item_2 and so on, so a match at the third entry gives item_3.
		foreach (KeyValuePair<string, EquipCompose> kv in m_equipComposeList) {
			if (kv.Value != null && kv.Value.equipID == id) {
				index = _index;
				break;
			}
			_index++;
		}	
		SelectItemIndex(index);
	}
	
	private void on_return_button_clicked(GameObject sender) {
		SceneManager.Instance.LoadScene(SceneDefine.Scene_Info);	
	}
	
	private void on_fight_button_clicked(GameObject sender) {
		EquipComposeMaterial material = sender.GetComponent<EquipComposeMaterial>();
		if (material == null || material.isDisabled()) {
			return;
		}
		
		// Only a slot with no owned item opens the fragment battle UI, handing it the missing
		// fragment id.
		if (material.item == null) {
			m_iFragItemID = (int)material.itemID;
			InterfaceManager.Instance.LoadUI("FragItemFightUI");
			if (InterfaceManager.Instance.fragItemFightUI != null) {
				InterfaceManager.Instance.fragItemFightUI.fightItemID = m_iFragItemID;
			}
		}
	}
	
	private void on_compose_button_clicked(GameObject sender) {
		// Checks run in order: no selection, too few owned materials, then the lock, which returns
		// with no notice.
		if (m_equipCompose == null || m_equipCompose.equipID == 0) {
			InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(2023));//"您未选择合成会锻造的装备"
			return;
		}
		
		if (m_equipCompose.materialNum < m_equipCompose.needMaterialNum) {
			InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(2022));//背包中没有足量的材料
			return;
		}
		
		if (NetworkManager.Instance.sendLock) {
			return;
		}
		
		// Held until OnRecvComposeItemNtf or OnDestroy releases it.
		NetworkManager.Instance.sendLock = true;
		NetMsg.SendComposeItemRpt(m_equipCompose.equipID);
	}
	
	public void OnRecvComposeItemNtf(int Errcode, uint itemUID) {
		// Released before the error check so a failed compose can be retried.
		NetworkManager.Instance.sendLock = false;
		if (Errcode != 0) {
			InterfaceManager.Instance.NoticeErrcode(Errcode);
			return;
		}
		
		item_info item = Player.Instance.playerPackage.getItem(itemUID);
		if (item == null) {
			return;
		}
		playComposeAni();
		// The compose button stays unclickable until ActiveButton re-enables it.
		m_controlList[STR_EQUIP_COMPOSE_BUTTON].collider.enabled = false;
		// The 1.5 s wait lets the compose effect play before the new-item dialog and the rebuilt
		// list appear.
		StartCoroutine(delayToShow(item.id, 1.5f));		
	}
	
	private void on_item_button_clicked(NGUIExtraControl sender) {
		// Hidden buttons map to null, which leaves no selection and disables all material slots.
		m_equipCompose = m_equipComposeList[sender.name]; 
		updateEquipInfo();
		
		if (m_equipCompose != null) {
			EquipComposeUI.SELECT_EQUIP_ID = m_equipCompose.equipID;
		}
		
        foreach (KeyValuePair<string, NGUIExtraControl> kv in m_itemControlList) {
            GameObject obj = kv.Value.gameObject;
            if (obj == null) {
                continue;
            }
			Vector3 localPos = obj.transform.localPosition;
			
            // The selected button is raised 15 units above the row; all others go back to
            // mItemPosY.
            if (obj.GetComponent<EquipComposeItem>().equipCompose == m_equipCompose) {
                localPos.y = mItemPosY + 15;
            }
            else {
                localPos.y = mItemPosY;
            }
            obj.transform.localPosition = localPos;			
        }
	}
	
	private void updateEquipInfo() {
		// With no selection only the material slots are cleared; the equipment block and ring
		// effect are left as they were.
		if (m_equipCompose == null || m_equipCompose.equipID == 0) {
			updateMaterialList();
			return;
		}
		
		ItemInfo itemInfo = GameConfig.Instance.GetItemInfo(m_equipCompose.equipID);
		EquipInfo equipInfo = GameConfig.Instance.GetEquipInfo(m_equipCompose.equipID);
		if (itemInfo == null || equipInfo == null) {
			return;			
		}
		
		if (_equip != null) {
			_equip.setItem(m_equipCompose.equipID);			

			if(_equip._itemDesc != null)
			{
				// Attributes are taken at level 1; for example two attributes append a line break
				// and then "Name +V   " for each to the description text.
				Dictionary<uint, int> attrList = AttrCalculate.getEquipLevelAttr(equipInfo, 1);
				if (attrList != null && attrList.Count >= 1) {						
					_equip._itemDesc.text += "\n   ";
					
					foreach (KeyValuePair<uint, int> kvAttr in attrList) {
						string attrName = GOBAttrType.getAttrDisplayName(kvAttr.Key);
						_equip._itemDesc.text += string.Format("{0} +{1}   ", attrName, kvAttr.Value);
					}					
				}				
			}
			
		}

		updateMaterialList();
		// The ready ring shows only when the owned material count reaches the required count.
		if (m_equipCompose.materialNum >= m_equipCompose.needMaterialNum) {
			playCanComposeAni(true);
		}
		else {
			playCanComposeAni(false);
		}
	}
	
	private void updateMaterialList() {
		if (m_equipCompose == null || m_equipCompose.equipID == 0) {
			for(int i = 0; i < STR_MATERIAL_ITEM_NAME.Length; ++i) {
				EquipComposeMaterial materialSlot = m_controlList[STR_MATERIAL_ITEM_NAME[i]].GetComponent<EquipComposeMaterial>();
				if(materialSlot != null) {
					materialSlot.disableItem();
				}				
			}			
			return;
		}
		
		// Each required id fills one slot, at most six; an unowned id still sets the slot with a
		// null item and its id, which on_fight_button_clicked uses to find the fragment.
		for (int i = 0; i < m_equipCompose.needItems.Count&& i<STR_MATERIAL_ITEM_NAME.Length; ++i) {
			int itemID = m_equipCompose.needItems[i];
			item_info item = null;
			if (m_equipCompose.items.ContainsKey(itemID)) {
				item = m_equipCompose.items[itemID];
			}			
		
			EquipComposeMaterial materialSlot = m_controlList[STR_MATERIAL_ITEM_NAME[i]].GetComponent<EquipComposeMaterial>();
			if(materialSlot != null) {
				materialSlot.setItem(item, itemID);
			}				
		}
		
		// Slots from needMaterialNum upward are disabled; with four required materials, material_5
		// and material_6 are turned off.
		for (int i = m_equipCompose.needMaterialNum; i < STR_MATERIAL_ITEM_NAME.Length; ++i) {
			EquipComposeMaterial materialSlot = m_controlList[STR_MATERIAL_ITEM_NAME[i]].GetComponent<EquipComposeMaterial>();
			if(materialSlot != null) {
				materialSlot.disableItem();
			}				
		}	
	}
	
	/* image库 */
	private void updateItemList() {		
		List<EquipComposeInfo> ComposeInfoList = GameConfig.Instance.GetEquipComposeInfoList();
		if (ComposeInfoList == null) {
			return;
		}

		List<item_info> fragItems = Player.Instance.playerPackage.getItems(ItemType.ItemType_Material, ItemSubType.ItemSubType_Fragmentary);
        // 读取已经获得的材料 记录到有效列表的构建材料表里		
		List<EquipCompose> equipComposeList = new List<EquipCompose>();
		EquipCompose equipCompose = null;
		for (int i = 0; i < ComposeInfoList.Count; ++i) {			
			EquipComposeInfo info = ComposeInfoList[i];	
			
			equipCompose = new EquipCompose();
			equipCompose.equipID = info.ID;
			equipCompose.composeInfo = info;
			
			// Ids of 0 or less are empty recipe slots; for {101, 102, 0, 103} with fragments 101
			// and 103 owned, needMaterialNum is 3 and materialNum is 2.
			for (int j = 0; j < info.ConsumeItemArray.Length; ++j) {
				int itemID =  info.ConsumeItemArray[j];
				if (itemID > 0) {
					equipCompose.needMaterialNum++;					
					equipCompose.needItems.Add(itemID);

					
					for (int k = 0; k < fragItems.Count; ++k) {
						item_info item = fragItems[k];
						if (itemID == item.id) {
							// Counts once per matching owned item entry, and items keeps the last
							// match for that id.
							equipCompose.materialNum++;
							equipCompose.items[item.id] = item;
						}						
					}				
				}
			}

			// Recipes with no owned material are left off the list.
			if (equipCompose.materialNum >= 1) {
				equipComposeList.Add(equipCompose);
			}

		
		}
		
		for (int i = 0; i < STR_EQUIP_ITEM_NAME.Length; ++i) {
			m_itemControlList[STR_EQUIP_ITEM_NAME[i]] = m_controlList[STR_EQUIP_ITEM_NAME[i]];
		}
		
		// Clones the item_1 template, naming clones from item_2 upward; with four entries, three
		// clones item_2 to item_4 are made.
		if (m_itemControlList.Count < equipComposeList.Count) {
			int ItemCont = STR_EQUIP_ITEM_NAME.Length;
			
			int createItemCont = equipComposeList.Count - ItemCont;
			for (int i = 0; i < createItemCont; ++i) {
				GameObject templateObj = m_controlList[STR_EQUIP_ITEM_NAME[0]].gameObject;
				GameObject newObj = UnityEngine.Object.Instantiate(templateObj) as GameObject;
				newObj.transform.parent = templateObj.transform.parent;
				newObj.transform.localPosition = templateObj.transform.localPosition;				
				newObj.transform.localScale = templateObj.transform.localScale;
				newObj.transform.localRotation = Quaternion.identity;
				newObj.name = string.Format("item_{0}", ItemCont+i+1);				
				m_itemControlList[newObj.name] = newObj.GetComponent<NGUIExtraControl>();
			}
		}
		

		
		//  创建的Item附属UI 显示      设置 ITEM Button的OnClick 事件
		for (int i = 0; i < equipComposeList.Count; ++i) {
			string name = string.Format("item_{0}", i+1);
			NGUIExtraControl m_itemControlList_1 = m_itemControlList[name];   // m_itemControlList_1 is item_Button
			
			GameObject obj = m_itemControlList_1.gameObject;
			Vector3 localPos = obj.transform.localPosition;
			// Buttons are spaced 120 units apart, so item_3 sits at x 240.
			localPos.x = i * ITEM_COLUNM_INTERVAL;
			localPos.y = mItemPosY;
			obj.transform.localPosition = localPos;
			
			m_itemControlList_1.clickEvents.Clear();
			m_itemControlList_1.clickEvents.Add(on_item_button_clicked);
		}
		
		//  设置背景条 长度
		Vector3 bgScale = m_controlList[STR_EQUIP_ITEM_BG].transform.localScale;
		int itemNum = equipComposeList.Count;
		// With four entries the background is 4 * 120 - 18 = 462 wide.
		bgScale.x = Math.Abs(itemNum * ITEM_COLUNM_INTERVAL) - 18;		
		m_controlList[STR_EQUIP_ITEM_BG].transform.localScale = bgScale;
		
		m_equipComposeList.Clear();
		for (int i = 0; i < equipComposeList.Count; ++i) {
			updateItemIndex(i + 1, equipComposeList[i]);
		}
		
		// Buttons beyond the entry count get a null entry and are hidden.
		for (int i = equipComposeList.Count; i < m_itemControlList.Count; ++i) {
			updateItemIndex(i + 1, null);
		}
		
	}
	
	/* image item ui 设置 */
	void updateItemIndex(int index, EquipCompose equipCompose) {
		string name = string.Format("item_{0}", index);
		m_equipComposeList[name] = equipCompose; //m_equipComposeList[item_1] = 3112  ,  m_equipComposeList[item_2] = null
		
		GameObject obj = m_itemControlList[name].gameObject;
		if (obj == null) {
			return;
		}
		
		// A null entry, or an equipment id missing from item config, hides the button.
		if (equipCompose == null) {
			NGUITools.SetActive(obj, false);
			return;
		}
		
		ItemInfo itemInfo = GameConfig.Instance.GetItemInfo(equipCompose.equipID);  
		if (itemInfo == null) {
			NGUITools.SetActive(obj, false);
			return;
		}
		
		NGUITools.SetActive(obj, true);
		EquipComposeItem ci = obj.GetComponent<EquipComposeItem>();
		if (ci != null) {
			ci.setEquipCompose(equipCompose);
		}
	}
	
	private void adjustViewCameraPos() {
		UIDraggableCamera cameraDragScript = _dragCamera.GetComponent<UIDraggableCamera>();
		if (cameraDragScript != null) {
			// Resets the drag camera and then applies a tiny scroll of 0.001.
			cameraDragScript.Reset();
			cameraDragScript.Scroll(0.001f);			
		}
	}

    #region ui effects

    private void initializeUIFX() {
        // Requires a scene object named equipComposeUI_FX holding an EquipComposeUIFX.
        uifx = GameObject.Find("equipComposeUI_FX").GetComponent<EquipComposeUIFX>();
    }

    private void playComposeAni() {
        uifx.PlayHechen();
    }

    private void playCanComposeAni(bool play) {
        if (play) {
            uifx.PlayHechenring();
        } else {
            uifx.HideHechenring();
        }
    }
	
    private IEnumerator delayToShow(int equipID, float delay) {
		yield return new WaitForSeconds(delay);
		
		GameObject obj = InterfaceManager.Instance.LoadUI("NewItemDialog");
		if (obj != null) {	
			NewItemDialog dialog = obj.GetComponent<NewItemDialog>();
			dialog.showItem(equipID);
		}
		
		// Rebuilt because owned fragments change after composing; the composed equipment is then
		// reselected by id, falling back to the first button if it is no longer listed.
		updateItemList();
		SelectItemID(equipID);
		updateEquipInfo();
		adjustViewCameraPos();
        // Tells the tutorial that a compose has finished.
        TutorialManager.Instance.checkCompletedWaitGuide(GuideWaitTypes.compose_end);
	}
	
	public void ActiveButton() {
		// Counterpart to the disabling in OnRecvComposeItemNtf.
		m_controlList[STR_EQUIP_COMPOSE_BUTTON].collider.enabled = true;
	}
    
    #endregion
}
