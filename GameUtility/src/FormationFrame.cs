/*
 * Fills an NGUI panel for a formation: icon, name, level, description, the player's crystal
 * against the cost, and up to three attribute rows that each show the current and the next-level
 * value. Awake creates the formation list and Start fills it from GameConfig. The left and right
 * handlers step through that list. Each one picks the general's own formation_info when one
 * matches, or else a new level-0 one, and passes it to propertyUI.updateFormationInfo.
 * updateFormationInfo redraws every widget from m_formationInfo and ends by hiding both arrow
 * buttons.
 */
using UnityEngine;
using System.Collections.Generic;

public class FormationFrame : MonoBehaviour {
	public UISprite _formationIcon;
	public UILabel _formationName;
	public UILabel _formationLevel;
	public UILabel _formationDesc;
	public GameObject _hp_parent;
	public UILabel _labHp;
	public GameObject _score_parent;
	public UILabel _labScore;
	public GameObject _speed_parent;
	public UILabel _labSpeed;
	public UILabel _labMoney;
	public UILabel _labMoneyCost;
	
	public UIButton _leftButton;
	public UIButton _rightButton;

	/// <summary>
	/// The order of this list decides where the left and right handlers step.
	/// </summary>
	private System.Collections.Generic.List<FormationInfo> m_formationList;
	private formation_info m_formationInfo = null;
	private PlayerGeneral m_playerGeneral = null;
	/// <summary>
	/// This is captured from _hp_parent on the first layout. Vector3.zero means the position has
	/// not been captured yet.
	/// </summary>
	private Vector3 m_startFormationAttrPosition = Vector3.zero;
	// Use this for initialization
	public void Awake () {
		m_formationList = new System.Collections.Generic.List<FormationInfo>();
	}
	
	public void Start() {
		// The list is cleared first, so it holds only what GetFormationList adds for argument 1.
		m_formationList.Clear();
		// 获取可用的阵法
		GameConfig.Instance.GetFormationList(ref m_formationList, 1);
	}
	
	public PlayerGeneral playerGeneral {
		get {
			return m_playerGeneral;
		}
		set {
			m_playerGeneral = value;
		}
	}
	public formation_info formation {
		get {
			return m_formationInfo;
		}
		set {
			m_formationInfo = value;
		}
	}
	
	private void on_formation_left_clicked(GameObject sender) {
		if(null == playerGeneral || null == m_formationInfo) {
			return;
		}
		if(null == InterfaceManager.Instance.propertyUI) {
			return;
		}
		// getNextFormation clamps to the list ends. At the first entry, a left click picks the
		// same formation again.
		FormationInfo nextFormationInfo = getNextFormation(m_formationInfo.id, true);
		if(null == nextFormationInfo) {
			return;
		}
		// 切换阵法
		m_formationInfo = playerGeneral.getSameFormation(nextFormationInfo.ID);
		if(null == m_formationInfo) {
			m_formationInfo = formation_info.create(nextFormationInfo.ID, 0);
		}
		// The result is drawn through propertyUI, not directly on this frame.
		InterfaceManager.Instance.propertyUI.updateFormationInfo(m_formationInfo);
	}
	
	private void on_formation_right_clicked(GameObject sender) {
		if(null == playerGeneral || null == m_formationInfo) {
			return;
		}
		if(null == InterfaceManager.Instance.propertyUI) {
			return;
		}
		FormationInfo nextFormationInfo = getNextFormation(m_formationInfo.id, false);
		if(null == nextFormationInfo) {
			return;
		}
		// 切换阵法
		m_formationInfo = playerGeneral.getSameFormation(nextFormationInfo.ID);
		if(null == m_formationInfo) {
			m_formationInfo = formation_info.create(nextFormationInfo.ID, 0);
		}
		
		InterfaceManager.Instance.propertyUI.updateFormationInfo(m_formationInfo);
	}
	/// <summary>
	/// Returns the first index that isSameFormation matches to id, not strict equality. Returns -1
	/// when nothing matches.
	/// </summary>
	private int getFormationIndex(int id) {
		for(int i = 0; i < m_formationList.Count; i ++) {
			if(GameConfig.Instance.isSameFormation(m_formationList[i].ID, id)) {
				return i;
			}
		}
		return -1;
	}
	private FormationInfo getNextFormation(int id, bool bLeft) {
		int index = getFormationIndex(id);
		if(-1 == index) {
			return null;
		}
		if(bLeft) {
			index --;
		} else {
			index ++;
		}
		// The index is clamped into the list. With 3 entries, stepping left from 0 gives -1,
		// clamped to 0, and stepping right from 2 gives 3, clamped to 2. An id not in the list has
		// already returned null.
		index = System.Math.Max(0, System.Math.Min(index, m_formationList.Count-1));
		return m_formationList[index];
	}
	
	public void updateFormationInfo() {
		if(null == m_formationInfo) {
			return;
		}
		FormationInfo info = GameConfig.Instance.GetFormationInfo(m_formationInfo.id);
		if(null == info) {
			return;
		}
		FormationInfo nextInfo = null;
		// At level 0 the current info is compared with itself. At other levels it is compared with
		// the next level, and it falls back to itself when no next level exists, so both columns
		// then match.
		if(m_formationInfo.lv == 0) {
			nextInfo = info;
		} else {
			nextInfo = GameConfig.Instance.getNextLevelFormation(m_formationInfo.id);
		}
		if(null == nextInfo) {
			nextInfo = info;
		}
		
		UILabel lab = null;
		UISprite spr = null;
		if(null != _formationIcon) {
			spr = (UISprite)_formationIcon.GetComponent("UISprite");
			if(null != spr) {
				GameUtility.Util.setUISpriteImage(spr, info.Icon);
			}
		}
		if(null != _formationName) {
			lab = (UILabel)_formationName.GetComponent("UILabel");
			if(null != lab) {
				lab.text = info.Name;
			}
		}
		if(null != _formationLevel) {
			lab = (UILabel)_formationLevel.GetComponent("UILabel");
			if(null != lab) {
				lab.text = string.Format("{0:d}", info.Lv);
			}
		}
		if(null != _formationDesc) {
			lab = (UILabel)_formationDesc.GetComponent("UILabel");
			if(null != lab) {
				lab.text = info.Des;
			}
		}
		
		if(null != _labMoney) {
			lab = (UILabel)_labMoney.GetComponent("UILabel");
			if(null != lab) {
				lab.text = Player.Instance.formatCrystal;
			}
		}
		
		if(null != _labMoneyCost) {
			// The cost comes from nextInfo. It is shown in red when it exceeds the player's
			// crystal.
			int moneyCost = nextInfo.CostCrystal;
			
			lab = (UILabel)_labMoneyCost.GetComponent("UILabel");
			if(null != lab) {
				lab.text = string.Format("{0:d}", moneyCost);
				if(moneyCost > Player.Instance.crystal) {
					lab.color = UnityEngine.Color.red;
				}else{
					lab.color = UnityEngine.Color.white;
				}
			}
		}
		
		if(null != _hp_parent) {
			NGUITools.SetActive(_hp_parent, false);
		}
		if(null != _score_parent) {
			NGUITools.SetActive(_score_parent, false);
		}
		if(null != _speed_parent) {
			NGUITools.SetActive(_speed_parent, false);
		}

		// Builds "current-next" strings only for stats where either value is positive. For
		// example, AddHp 100 and next 120 give "100-120". AddAtk is stored under Type_agi, so it
		// fills _score_parent.
		Dictionary<uint,string> dictAttrs = new Dictionary<uint, string>();
		if(info.AddHp > 0 || nextInfo.AddHp > 0) {
			dictAttrs[GOBAttrType.Type_hp_max] = info.AddHp.ToString() + '-' + nextInfo.AddHp.ToString();
		}
		if(info.AddAtk > 0 || nextInfo.AddAtk > 0) {
			dictAttrs[GOBAttrType.Type_agi] = info.AddAtk.ToString() + '-' + nextInfo.AddAtk.ToString();
		}
		if(info.AddSpeed > 0 || nextInfo.AddSpeed > 0) {
			dictAttrs[GOBAttrType.Type_speed] = info.AddSpeed.ToString() + '-' + nextInfo.AddSpeed.ToString();
		}
		if(null != dictAttrs) {
			int count = 0;
			foreach(KeyValuePair<uint,string> itemAttr in dictAttrs) {
				uint key = itemAttr.Key;
				string valStr = itemAttr.Value;
				string[] tmpList = valStr.Split(new char[]{'-'});
				int value = System.Convert.ToInt32(tmpList[0]);
				int value_upgrade = System.Convert.ToInt32(tmpList[1]);
				
				if(key == GOBAttrType.Type_hp_max) {
					if(null != _hp_parent && null != _labHp) {
						lab = (UILabel)_labHp.GetComponent("UILabel");
						if(null != lab) {
							lab.text = string.Format("+{0:d}       +{1:d}", value, value_upgrade);
						}
						NGUITools.SetActive(_hp_parent, true);
					}
					count ++;
				} else if(key == GOBAttrType.Type_agi) {
					if(null != _score_parent && null != _labScore) {
						lab = (UILabel)_labScore.GetComponent("UILabel");
						if(null != lab) {
							lab.text = string.Format("+{0:d}       +{1:d}", value, value_upgrade);
						}
						NGUITools.SetActive(_score_parent, true);
					}
					count ++;
				} else if(key == GOBAttrType.Type_speed) {
					if(null != _speed_parent && null != _labSpeed) {
						lab = (UILabel)_labSpeed.GetComponent("UILabel");
						if(null != lab) {
							lab.text = string.Format("+{0:d}       +{1:d}", value, value_upgrade);
						}
						NGUITools.SetActive(_speed_parent, true);
					}
					count ++;
				}
			}
			if(null != _hp_parent &&
			   null != _score_parent &&
			   null != _speed_parent) {
				if(m_startFormationAttrPosition == Vector3.zero) {
					m_startFormationAttrPosition = _hp_parent.transform.localPosition;
				}
				int totalCount = dictAttrs.Count;
				int dwCountIndex = 0;
				int sep = 32;
				int maxItemCount = 3;
				// The layout uses dictAttrs.Count. The offset is (3 - total) * 32 / 2, which is 32
				// for one row, 16 for two and 0 for three. With two rows they sit at -16 and -48
				// from the start.
				int downCount = (maxItemCount - totalCount) * sep / 2;
				GameObject[] goArray = new GameObject[3]{_hp_parent, _score_parent, _speed_parent};
				for(int i = 0; i < goArray.Length; i++) {
					if(goArray[i].active) {
						Vector3 p = m_startFormationAttrPosition;
						p.y -= (dwCountIndex ++) * sep + downCount;
						goArray[i].transform.localPosition = p;
					}
				}
			}
		}

		// Both arrows are hidden on every update, so _leftButton and _rightButton must be
		// assigned.
		NGUITools.SetActive(_leftButton.gameObject, false);
		NGUITools.SetActive(_rightButton.gameObject, false);
	}
	
	public void PlayLevelUpAni() {
		// The level-up animation plays on the level label and needs only that label to be
		// assigned.
		if(null == _formationLevel) return;
		GameUtility.Util.PlayLevelUpAni(_formationLevel.gameObject);
	}
}
