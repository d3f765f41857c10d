/*
 * Fills an NGUI panel with one equipment item's details: the item control, a fate marker, the
 * description, an exp bar, the player's money against an upgrade cost, and up to four attribute
 * rows. Callers assign equip and selectPlayerGeneral and then call updateEquipInfo. Changing
 * materialCount redraws only the cost. Start blanks the widgets only while no equip is assigned.
 * Each update hides every attribute row, re-shows the rows that have data, and then stacks the
 * visible rows downward from a cached starting position.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipFrame : MonoBehaviour {
	// equip
	public SimpleItemControl _equip;
	// fate equip
	public UISprite _sprFate;
	public UILabel _equipDesc;
	public GameObject _hp_parent;
	public UILabel _labHp;
	public GameObject _mp_parent;
	public UILabel _labMp;
	public GameObject _score_parent;
	public UILabel _labScore;
	public GameObject _leadNum_parent;
	public UILabel _labLeadNum;

	public Expbar _barExp;
	public UILabel _labMoney;
	public UILabel _labMoneyCost;
	public UISprite _sprAttrTitle;
	/// <summary>
	/// These are sprite names for the attribute title. _showUpgrade picks the second one, and it
	/// also switches the attribute rows to show current and upgraded values.
	/// </summary>
	public string _attr_title = string.Empty;
	public string _attr_upgrade_title = string.Empty;
	public bool _showUpgrade = false;
	// fate equip show 
	public FateEquipShow _fateEquipShow;
	
	private equip_info m_equipInfo = null;
	private PlayerGeneral m_selectPlayerGeneral = null;
	private int m_materialCount = 0;
	/// <summary>
	/// This is captured from _mp_parent on the first layout. Vector3.zero means the position has
	/// not been captured yet.
	/// </summary>
	private Vector3 m_startEquipAttrPosition = Vector3.zero;

	public void Awake() {
	}

	// Use this for initialization
	public void Start () {
		// This is skipped when equip was set before Start, so widgets filled by an early
		// updateEquipInfo are not blanked.
		if(null == m_equipInfo) {
			reset();
		}
	}
	
	public equip_info equip {
		get {
			return m_equipInfo;
		}
		set {
			m_equipInfo = value;
		}
	}
	
	public PlayerGeneral selectPlayerGeneral {
		get {
			return m_selectPlayerGeneral;
		}
		set {
			m_selectPlayerGeneral = value;
		}
	}

	public int materialCount {
		get {
			return m_materialCount;
		}
		set {
			// The cost is redrawn only on a real change. Setting the same count again does
			// nothing.
			if(m_materialCount != value) {
				m_materialCount = value;
				updateMoney();
			}
		}
	}
	
	/// <summary>
	/// Clears the displayed widgets only. m_equipInfo, the general and materialCount keep their
	/// values.
	/// </summary>
	public void reset() {
		if(null != _equip) {
			_equip.reset();
		}
		UILabel lab = null;
		if(null != _sprFate) {
			_sprFate.gameObject.active = false;
		}
		if(null != _equipDesc) {
			lab = (UILabel)_equipDesc.GetComponent("UILabel");
			if(null != lab) {
				lab.text = string.Empty;
			}
		}
		
		if(null != _barExp) {
			_barExp.reset();
		}
		
		if(null != _labMoney) {
			lab = (UILabel)_labMoney.GetComponent("UILabel");
			if(null != lab) {
				lab.text = "0";
			}
		}
		
		if(null != _labMoneyCost) {
			lab = (UILabel)_labMoneyCost.GetComponent("UILabel");
			if(null != lab) {
				lab.text = "0";
			}
		}
		if(null != _sprAttrTitle) {
			if(!_showUpgrade) {
				_sprAttrTitle.spriteName = _attr_title;
			} else {
				_sprAttrTitle.spriteName = _attr_upgrade_title;
			}
			// The localScale is set to the chosen sprite's outer width and height, so the title is
			// drawn at that sprite's size.
			_sprAttrTitle.gameObject.transform.localScale = new Vector3(_sprAttrTitle.sprite.outer.width,_sprAttrTitle.sprite.outer.height,1);
		}
		
		if(null != _hp_parent) {
			NGUITools.SetActive(_hp_parent, false);
		}
		if(null != _mp_parent) {
			NGUITools.SetActive(_mp_parent, false);
		}
		if(null != _score_parent) {
			NGUITools.SetActive(_score_parent, false);
		}
		if(null != _leadNum_parent) {
			NGUITools.SetActive(_leadNum_parent, false);
		}
		if(null != _fateEquipShow) {
			_fateEquipShow.reset();
		}
	}

	public void updateEquipInfo() {
		updateEquipInfo(true);
	}
	
	/// <summary>
	/// bExpImmediate is passed to the exp bar. The parameterless overload passes true.
	/// </summary>
	public void updateEquipInfo(bool bExpImmediate) {
		if(null == m_equipInfo) {
			return;
		}
		ItemInfo itemInfo = m_equipInfo.itemInfo;
		EquipInfo equipInfo = m_equipInfo.equipInfo;
		// Both itemInfo and equipInfo are required. Without them, nothing is updated and the
		// widgets keep their earlier content.
		if(null == itemInfo || null == equipInfo) {
			return;
		}
		if(null != _equip) {
			_equip.general = m_selectPlayerGeneral;
			_equip.setItem(m_equipInfo);
		}
		UILabel lab = null;
		if(null != _sprFate) {
			// The marker shows only when a general is set and that general reports this item's id
			// as a fate equip.
			if(null != m_selectPlayerGeneral && m_selectPlayerGeneral.isFateEquip(equip.id)) {
				_sprFate.gameObject.active = true;
			} else {
				_sprFate.gameObject.active = false;
			}
		}
		if(null != _equipDesc) {
			lab = (UILabel)_equipDesc.GetComponent("UILabel");
			if(null != lab) {
				lab.text = itemInfo.Des;
			}
		}

		if(null != _barExp) {
			_barExp.setExpInfo(m_equipInfo, bExpImmediate);
		}
		
		updateMoney();
		if(null != _sprAttrTitle) {
			if(!_showUpgrade) {
				_sprAttrTitle.spriteName = _attr_title;
			} else {
				_sprAttrTitle.spriteName = _attr_upgrade_title;
			}
			_sprAttrTitle.gameObject.transform.localScale = new Vector3(_sprAttrTitle.sprite.outer.width,_sprAttrTitle.sprite.outer.height,1);
		}
		
		// All rows are hidden first, so an attribute missing from this item does not leave a row
		// from the last item visible.
		if(null != _hp_parent) {
			NGUITools.SetActive(_hp_parent, false);
		}
		if(null != _mp_parent) {
			NGUITools.SetActive(_mp_parent, false);
		}
		if(null != _score_parent) {
			NGUITools.SetActive(_score_parent, false);
		}
		if(null != _leadNum_parent) {
			NGUITools.SetActive(_leadNum_parent, false);
		}

		// Each value is a "current-upgraded" pair, such as "120-150", which gives value 120 and
		// value_upgrade 150. In upgrade mode the row reads "+120       +150". The string must hold
		// an integer on each side of a '-'.
		Dictionary<uint,string> dictAttrs = AttrCalculate.getEquipUpgradeAttr(equipInfo,m_equipInfo.lv,m_selectPlayerGeneral);
		if(null != dictAttrs) {
			int count = 0;
			foreach(KeyValuePair<uint,string> itemAttr in dictAttrs) {
				uint key = itemAttr.Key;
				string valStr = itemAttr.Value;
				string[] tmpList = valStr.Split(new char[]{'-'});
				int value = System.Convert.ToInt32(tmpList[0]);
				int value_upgrade = System.Convert.ToInt32(tmpList[1]);
				
				// Type_hp_max fills _hp_parent, Type_atk fills _mp_parent, Type_agi fills
				// _score_parent and Type_int fills _leadNum_parent. Any other key is ignored and
				// not counted.
				if(key == GOBAttrType.Type_hp_max) {
					if(null != _hp_parent && null != _labHp) {
						lab = (UILabel)_labHp.GetComponent("UILabel");
						if(null != lab) {
							if(!_showUpgrade) {
								lab.text = string.Format("+{0:d}", value);
							} else {
								lab.text = string.Format("+{0:d}       +{1:d}", value, value_upgrade);
							}
						}
						NGUITools.SetActive(_hp_parent, true);
					}
					// count goes up for a known key even when its row widgets are unassigned. The
					// layout offset below relies on it.
					count ++;
				} else if(key == GOBAttrType.Type_atk) {
					if(null != _mp_parent && null != _labMp) {
						lab = (UILabel)_labMp.GetComponent("UILabel");
						if(null != lab) {
							if(!_showUpgrade) {
								lab.text = string.Format("+{0:d}", value);
							} else {
								lab.text = string.Format("+{0:d}       +{1:d}", value, value_upgrade);
							}
						}
						NGUITools.SetActive(_mp_parent, true);
					}
					count ++;
				} else if(key == GOBAttrType.Type_agi) {
					if(null != _score_parent && null != _labScore) {
						lab = (UILabel)_labScore.GetComponent("UILabel");
						if(null != lab) {
							if(!_showUpgrade) {
								lab.text = string.Format("+{0:d}", value);
							} else {
								lab.text = string.Format("+{0:d}       +{1:d}", value, value_upgrade);
							}
						}
						NGUITools.SetActive(_score_parent, true);
					}
					count ++;
				} else if(key == GOBAttrType.Type_int) {
					if(null != _leadNum_parent && null != _labLeadNum) {
						lab = (UILabel)_labLeadNum.GetComponent("UILabel");
						if(null != lab) {
							if(!_showUpgrade) {
								lab.text = string.Format("+{0:d}", value);
							} else {
								lab.text = string.Format("+{0:d}       +{1:d}", value, value_upgrade);
							}
						}
						NGUITools.SetActive(_leadNum_parent, true);
					}
					count ++;
				}
			}
			if(null != _hp_parent &&
			   null != _mp_parent &&
			   null != _score_parent &&
			   null != _leadNum_parent) {
				if(m_startEquipAttrPosition == Vector3.zero) {
					m_startEquipAttrPosition = _mp_parent.transform.localPosition;
				}
				int dwCountIndex = 0;
				int sep = 30;
				int maxItemCount = 2;
				// downCount is (2 - count) * 30 / 2 in integer math. With count 1 it is 15, so the
				// one row sits 15 below the start. With count 2 it is 0. With count 4 it is -30,
				// so the rows sit at +30, 0, -30 and -60.
				int downCount = (maxItemCount - count) * sep / 2;
				// Visible rows stack in this order, each 30 below the last. The rows hidden above
				// are skipped and leave no gap.
				GameObject[] goArray = new GameObject[4]{_mp_parent, _score_parent, _leadNum_parent, _hp_parent};
				for(int i = 0; i < goArray.Length; i++) {
					if(goArray[i].active) {
						Vector3 p = m_startEquipAttrPosition;
						p.y -= (dwCountIndex ++) * sep + downCount;
						goArray[i].transform.localPosition = p;
					}
				}
			}
		}

		// The fate equip display gets the same item and general as the rest of the panel.
		if(null != _fateEquipShow) {
			_fateEquipShow.setFateEquip(m_equipInfo, m_selectPlayerGeneral);
		}	
	}
	
	/// <summary>
	/// Shows the player's formatted money and the upgrade cost. The cost is the per-material Cost
	/// looked up by level and nSubType, times materialCount.
	/// </summary>
	private void updateMoney() {
		if(null == m_equipInfo) {
			return;
		}
		EquipUpExpCost cost = GameConfig.Instance.GetEquipUpExpCost(m_equipInfo.lv, m_equipInfo.itemInfo.nSubType);
		UILabel lab = null;
		
		if(null != _labMoney) {
			lab = (UILabel)_labMoney.GetComponent("UILabel");
			if(null != lab) {
				lab.text = Player.Instance.formatMoney;
			}
		}
		
		if(null != _labMoneyCost) {
			int moneyCost = 0;
			// The cost is 0 at level 60 or above, or when no cost entry exists. For example, a
			// Cost of 500 with 3 materials shows 1500.
			if(m_equipInfo.lv < 60 && null != cost) {
				moneyCost = cost.Cost;
			}
			moneyCost *= materialCount;
			
			lab = (UILabel)_labMoneyCost.GetComponent("UILabel");
			if(null != lab) {
				lab.text = string.Format("{0:d}", moneyCost);
				// The cost is shown in red when it exceeds the player's money, and in white
				// otherwise.
				if(moneyCost > Player.Instance.money) {
					lab.color = UnityEngine.Color.red;
				}else{
					lab.color = UnityEngine.Color.white;
				}
			}
		}
	}
	
	public void PlayLevelUpAni() {
		// The animation plays on the item control's level widget only when both the control and
		// that widget are assigned.
		if(null == _equip || null == _equip._itemLevel) return;
		GameUtility.Util.PlayLevelUpAni(_equip._itemLevel.gameObject);
	}
}
