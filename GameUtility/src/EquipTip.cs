/*
 * Shows a tooltip for one equipment at a given level. Awake maps child controls by name and wires
 * the bg control to hide the tip. Start hides it until showComposeItem finds the equipment config,
 * shows the panel and fills it. updateEquipInfo sets icon, name, level and description, hides the
 * HP, MP and score rows, then shows only the rows whose attribute types appear in that level's
 * attribute list.
 */
using System.Collections.Generic;
using GameUtility;
using UnityEngine;

public class EquipTip : BaseUI {
	private const string STR_EQUIP_BG = "bg";								//  destroy and return button
	private const string STR_EQUIP_EQUIP_ICON = "equip_icon";				//  equip icon sprite
	private const string STR_EQUIP_EQUIP_NAME = "labEquipName";				//  装备  名，label test
	private const string STR_EQUIP_EQUIP_DESC = "equip_labDesc";			//  装备的描述，label test	
	private const string STR_EQUIP_EQUIP_LEVEL = "equip_labLevel";			//  装备等级，label
	private const string STR_EQUIP_ATTRIBUTE_HP_PARENT = "hp";				//  hp parent
	private const string STR_EQUIP_ATTRIBUTE_HP = "labHp";					//  hp 属性 值 
	private const string STR_EQUIP_ATTRIBUTE_MP_PARENT = "mp";				//  mp parent
	private const string STR_EQUIP_ATTRIBUTE_MP = "labMp";					//  mp 属性 值 
	private const string STR_EQUIP_ATTRIBUTE_SCORE_PARENT = "score";		//  分数  碧玺   parend
	private const string STR_EQUIP_ATTRIBUTE_SCORE = "labScore";			//  分数   碧玺   值
	
	private Dictionary<string, NGUIExtraControl> m_controlList; // 控制器列表
	private EquipInfo m_equipInfo;
	private int m_iEquipLevel;
	
	public override void Awake() {
		base.Awake();
		
		m_controlList = new Dictionary<string, NGUIExtraControl>();
		
		NGUIExtraControl[] array = this.GetComponentsInChildren<NGUIExtraControl>();
		foreach (NGUIExtraControl control in array) {
			m_controlList[control.name] = control;
		}
		
		// Clicking the background control closes the tip.
		m_controlList[STR_EQUIP_BG].clickEvents.Add(on_return_button_clicked);	
		
		InterfaceManager.Instance.equipTip = this;
	}
	
	public override void Start() {
		base.Start();	
		Hide();
	}
	
	public override void Update() {
		// While hidden, BaseUI.Update is skipped entirely.
		if (!isShow()) {
			return;
		}		
		base.Update();
	}
	
	public void showComposeItem(int id, int lv) {
		m_equipInfo = GameConfig.Instance.GetEquipInfo(id);
		m_iEquipLevel = lv;
		// An unknown id stores null and leaves the tip as it was, with no refresh.
		if (m_equipInfo != null) {
			Show();
			updateEquipInfo();
		}		
	}
	
	private void on_return_button_clicked(NGUIExtraControl sender) {
		Hide();
	}
	
	//  update description info to that UI 描述提示面板
	private void updateEquipInfo() {
		if (m_equipInfo == null) {
			return;
		}
		ItemInfo itemInfo = GameConfig.Instance.GetItemInfo(m_equipInfo.ID);
		EquipInfo equipInfo = m_equipInfo;
		
		if (itemInfo == null || equipInfo == null) {
			return;
		}
		
		UILabel label = null;
		UISprite icon = null;
		
        icon = m_controlList[STR_EQUIP_EQUIP_ICON].GetComponent<UISprite>();
        if (icon != null) {
            Util.setUISpriteImage(icon, itemInfo.Icon);
        }
        
        label = m_controlList[STR_EQUIP_EQUIP_NAME].GetComponent<UILabel>();
        if (label != null) {
            label.text = equipInfo.Name;
        }
        
        label = m_controlList[STR_EQUIP_EQUIP_LEVEL].GetComponent<UILabel>();
        if (label != null) {
            // Level 3 shows as Lv3.
            label.text = string.Format("Lv{0}", m_iEquipLevel);
        }
        
        label = m_controlList[STR_EQUIP_EQUIP_DESC].GetComponent<UILabel>();
        if (label != null) {
            label.text = itemInfo.Des;
        }
        
		GameObject attrParent_HP = m_controlList[STR_EQUIP_ATTRIBUTE_HP_PARENT].gameObject;
		// All three rows start hidden so rows from a previous equipment do not linger when the new
		// one lacks that attribute.
		NGUITools.SetActive(attrParent_HP, false);
        GameObject attrParent_MP = m_controlList[STR_EQUIP_ATTRIBUTE_MP_PARENT].gameObject;
        NGUITools.SetActive(attrParent_MP, false);
		GameObject attrParent_Score = m_controlList[STR_EQUIP_ATTRIBUTE_SCORE_PARENT].gameObject;
        NGUITools.SetActive(attrParent_Score, false);
		
		// Attribute values are for the level passed to showComposeItem.
		Dictionary<uint, int> attrList = AttrCalculate.getEquipLevelAttr(equipInfo, m_iEquipLevel);
		if (attrList != null) {						
			foreach (KeyValuePair<uint, int> kvAttr in attrList) {
				uint uiAttrType = kvAttr.Key;
				int value = kvAttr.Value;
				
				// Only types 8, 10 and 6 have a row; any other type is ignored.
				switch(uiAttrType) {
				case 8: // max HP
                    label = m_controlList[STR_EQUIP_ATTRIBUTE_HP].GetComponent<UILabel>();
                    if (label != null) {
                        // The d format writes the integer after a literal plus, so 120 becomes
                        // +120.
                        label.text = string.Format("+{0:d}", value);
                    }
                    NGUITools.SetActive(attrParent_HP, true);
					break;
					
				case 10: // max MP
                    label = m_controlList[STR_EQUIP_ATTRIBUTE_MP].GetComponent<UILabel>();
                    if (label != null) {
                        label.text = string.Format("+{0:d}", value);
                    }
                    NGUITools.SetActive(attrParent_MP, true);
					break;
				
				case 6: // score
					label = m_controlList[STR_EQUIP_ATTRIBUTE_SCORE].GetComponent<UILabel>();
					if (label != null) {
						label.text = string.Format("+{0:d}", value);
					}
					NGUITools.SetActive(attrParent_Score, true);
					break;
					
				default:
					break;
				}				
			}			
		}
	}
}
