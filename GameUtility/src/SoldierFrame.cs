/*
 * Shows a soldier (corps) panel for a general. Awake creates the soldier list and Start fills it
 * from GameConfig. updateCorpsInfo renders the corps set through the corps property: name, icon,
 * level, current and next-level hp and attack, and the upgrade cost. The left and right handlers
 * step through the configured soldier list, clamped at both ends. They take the general's own
 * corps for that soldier, or a new level-0 record, and pass it to the property UI.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SoldierFrame : MonoBehaviour {
	
	public UISprite _soldierIcon;
    public UILabel _soldierName;
    public UILabel _soldierLevel;
    public UILabel _soldierDesc;
	
	public UILabel _labScore;
	public UILabel _labHp;
	
	public UILabel _labMoney;
	public UILabel _labMoneyCost;
	
	public UIButton _leftButton;
	public UIButton _rightButton;
	
	/// <summary>
	/// This is the configured soldier order used for left and right navigation. It is empty until
	/// Start runs, so navigation before that finds no index and does nothing.
	/// </summary>
	private List<SoldierInfo> m_soldierList;
	
	private corps_info m_corpsInfo = null;
	
	private PlayerGeneral m_playerGeneral = null;
	
	public void Awake() {
		m_soldierList = new List<SoldierInfo>();
	}
	
	public void Start() {
		m_soldierList.Clear();
		GameConfig.Instance.GetSoldierList(ref m_soldierList);
	}
	
	public PlayerGeneral playerGeneral {
		get { return m_playerGeneral; }
		set { m_playerGeneral = value; }
	}
	
	public corps_info corps {
		get { return m_corpsInfo; }
		set { m_corpsInfo = value; }
	}

	private void on_corps_left_clicked(GameObject sender) {
		if (playerGeneral == null || m_corpsInfo == null)
			return ;
		if(InterfaceManager.Instance.propertyUI == null)
			return ;

		// true steps to the previous entry in m_soldierList, false to the next.
		SoldierInfo nextSoldier = getNextCorps(m_corpsInfo.id, true);
		if (nextSoldier == null)
			return ;

		m_corpsInfo = playerGeneral.getCorps(nextSoldier.ID);
		// A soldier the general does not own still gets a level-0 record, so the panel can display
		// it.
		if (m_corpsInfo == null)
			m_corpsInfo = corps_info.create(nextSoldier.ID, 0);

		InterfaceManager.Instance.propertyUI.updateCorpsInfo(m_corpsInfo);
	}
	
	private void on_corps_right_clicked(GameObject sender) {
		if (playerGeneral == null || m_corpsInfo == null)
			return ;
		if(InterfaceManager.Instance.propertyUI == null)
			return ;
		SoldierInfo nextSoldier = getNextCorps(m_corpsInfo.id, false);
		if (nextSoldier == null)
			return ;

		m_corpsInfo = playerGeneral.getCorps(nextSoldier.ID);
		if (m_corpsInfo == null)
			m_corpsInfo = corps_info.create(nextSoldier.ID, 0);
		
		InterfaceManager.Instance.propertyUI.updateCorpsInfo(m_corpsInfo);
	}
	
	private int getCorpsIndex(int id) {
		for (int i = 0; i < m_soldierList.Count; i++) {
			if (m_soldierList[i].ID == id)
				return i;
		}
		// Returns -1 when the id is absent, which also covers an empty list; getNextCorps then
		// returns null.
		return -1;
	}
	
	private SoldierInfo getNextCorps(int id, bool bLeft) {
		int index = getCorpsIndex(id);
		if (index == -1)
			return null;
		if (bLeft) {
			index--;
		} else {
			index++;
		}
		// Clamping keeps navigation at the ends. In a 3-entry list, index 0 going left gives -1,
		// which becomes 0, and index 2 going right gives 3, which becomes 2. The same soldier is
		// returned, and the handlers still pass it on.
		index = System.Math.Max(0, System.Math.Min(index, m_soldierList.Count - 1));
		return m_soldierList[index];
	}
	
	public void updateCorpsInfo() {
		if (m_corpsInfo == null)
			return ;
		SoldierInfo soldierInfo = GameConfig.Instance.GetSoldierInfo(m_corpsInfo.id);
		if (soldierInfo == null)
			return ;
		
		int score = 0;
		
		UILabel label = null;
		UISprite sprite = null;
		
		if (_soldierIcon != null) {
			sprite = _soldierIcon.GetComponent<UISprite>();
			if (sprite != null)
            GameUtility.Util.setUISpriteImage(sprite, soldierInfo.HeadIcon);
		}
		
		if (_soldierName != null) {
			label = _soldierName.GetComponent<UILabel>();
			if (label != null)
				label.text = soldierInfo.Name;
		}
		
		if (_soldierLevel != null) {
			label = _soldierLevel.GetComponent<UILabel>();
			if (label != null)
				label.text = string.Format("{0:d}", Math.Max(1, m_corpsInfo.lv));
		}
		
		if (_soldierDesc != null) {
			label = _soldierDesc.GetComponent<UILabel>();
			if (label != null)
				label.text = soldierInfo.Des;
		}
		
		if (_labHp != null) {
			label = _labHp.GetComponent<UILabel>();
			// Current and next-level values share one label, separated by spaces, for example "120
			// 135"; both come from AttrCalculate at lv and lv + 1.
			int hp = AttrCalculate.getSoldierLevelAttr((uint)GOBAttrType.Type_hp_max, soldierInfo, m_corpsInfo.lv);
			int nexthp = AttrCalculate.getSoldierLevelAttr((uint)GOBAttrType.Type_hp_max, soldierInfo, m_corpsInfo.lv + 1);
			if (label != null)
				label.text = string.Format("{0:d}       {1:d}", hp, nexthp);
		}
		
		// Despite its name, _labScore shows attack at the current and next level, in the same
		// two-value format as hp.
		if (_labScore != null) {
			label = _labScore.GetComponent<UILabel>();
			int damage = AttrCalculate.getSoldierLevelAttr((uint)GOBAttrType.Type_atk, soldierInfo, m_corpsInfo.lv);
			int nextdamage = AttrCalculate.getSoldierLevelAttr((uint)GOBAttrType.Type_atk, soldierInfo, m_corpsInfo.lv + 1);
			if (label != null)
				label.text = string.Format("{0:d}       {1:d}", damage, nextdamage);
		}
		
		if (_labMoney != null) {
			label = _labMoney.GetComponent<UILabel>();
			if (label != null)
				label.text = Player.Instance.formatCrystal;
		}
		
		if (_labMoneyCost != null) {
			int costMoney = 0;
			// The cost comes from the soldier upgrade table at the current lv. A missing entry
			// leaves costMoney at 0, which is shown as "0".
			UpgradeCostInfo upgradeInfo = GameConfig.Instance.GetUpgradeCostInfo((int) CharUpgradeCostType.soldier, m_corpsInfo.lv);
			if (upgradeInfo != null) {
				costMoney = upgradeInfo.CostMoney;
			}
			label = _labMoneyCost.GetComponent<UILabel>();
			if (label != null) {
				label.text = string.Format("{0:d}", costMoney);
				
				if (costMoney > Player.Instance.crystal) {
					label.color = Color.red;
				} else {
					label.color = Color.white;
				}
			}
		}
		
		// Both navigation buttons are hidden, and only when both are assigned.
		if (_leftButton != null && _rightButton != null) {
			NGUITools.SetActive(_leftButton.gameObject, false);
			NGUITools.SetActive(_rightButton.gameObject, false);
		}
	}
	
	public void PlayLevelUpAni() {
    if (_soldierLevel == null)
      return;
		GameUtility.Util.PlayLevelUpAni(_soldierLevel.gameObject);
	}
}
