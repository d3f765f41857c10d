/*
 * Fills a skill detail panel from a skill record. The caller sets skill and selectPlayerGeneral
 * and then calls updateSkillInfo. That method looks up the configured SkillInfo and the next
 * level's entry, then writes the icon, name, level, description, upgrade requirement, mana cost
 * and crystal cost. reset blanks the panel, and Start calls it only when no skill was assigned
 * before Start ran. Each widget is optional and is null-checked on its own, so a layout can leave
 * any of them unassigned.
 */
using UnityEngine;

public class SkillFrame : MonoBehaviour {

	public UISprite _sprFate;
    public UISprite _skillIcon;
    public UILabel _skillName;
    public UILabel _skillLevel;
	
	public UILabel _skillDesc;
	public UILabel _skillLvUpDesc;
	
	public UILabel _labMoney;
	public UILabel _labMoneyCost;

	/// <summary>
	/// The player's raw skill record: its id is looked up in GameConfig and its lv is the level
	/// shown.
	/// </summary>
	private skill_info m_skillInfo = null;

	private PlayerGeneral m_selectPlayerGeneral = null;
	
	public void Awake() {
		
	}
	
	public void Start() {
		// Skipping reset when a skill is already set keeps a panel that was filled before Start
		// from being blanked.
		if (m_skillInfo == null)
			reset();
	}
	
	public skill_info skill {
		get { return m_skillInfo; }
		set { m_skillInfo = value; }
	}
	
	public PlayerGeneral selectPlayerGeneral {
		get { return m_selectPlayerGeneral; }
		set { m_selectPlayerGeneral = value; }
	}
	
    public void reset() {
		UILabel label = null;
		
		if (_sprFate != null) {
			_sprFate.gameObject.active = false;
		}
		if (_skillIcon != null) {
			_skillIcon.gameObject.SetActiveRecursively(false);
		}
		if (_skillName != null) {
			label = _skillName.GetComponent<UILabel>();
			if (label != null)
				label.text = string.Empty;
		}
        if (_skillLevel != null) {
            label = _skillLevel.GetComponent<UILabel>();
            if (label != null)
                label.text = "0";
        }
        if (_skillDesc != null) {
            label = _skillDesc.GetComponent<UILabel>();
            if (label != null)
                label.text = string.Empty;
        }
        if (_skillLvUpDesc != null) {
            label = _skillLvUpDesc.GetComponent<UILabel>();
            if (label != null)
                label.text = string.Empty;
        }
        if (_labMoney != null) {
            label = _labMoney.GetComponent<UILabel>();
            if (label != null)
                label.text = "0";
        }
        if (_labMoneyCost != null) {
            label = _labMoneyCost.GetComponent<UILabel>();
            if (label != null)
                label.text = "0";
        }
    }

	public void updateSkillInfo() {
		if (m_skillInfo == null)
			return;

		SkillInfo skillInfo = GameConfig.Instance.GetSkillInfo(m_skillInfo.id);
		// Both the raw record and its configured entry must exist; otherwise every widget keeps
		// whatever it showed before.
		if (skillInfo == null)
			return;

		// A null result selects the alternative upgrade text (string 1022) and makes the crystal
		// cost fall back to the current level's cost.
		SkillInfo nextSkillInfo = GameConfig.Instance.getNextLevelSkill(skillInfo.ID);
		
		UILabel label = null;
		UISprite sprite = null;

		if (_sprFate != null) {
			// The fate marker is shown only when a general is selected and that general reports
			// this skill id as a fate skill.
			if (m_selectPlayerGeneral != null && m_selectPlayerGeneral.isFateSkill(skill.id)) {
				_sprFate.gameObject.active = true;
			} else {
				_sprFate.gameObject.active = false;
			}
		}

		if (_skillIcon != null) {
            _skillIcon.gameObject.SetActiveRecursively(true);
            sprite = _skillIcon.GetComponent<UISprite>();
            if (sprite != null) {
              GameUtility.Util.setUISpriteImage(sprite, skillInfo.Icon);
            }
        }
        if (_skillName != null) {
            label = _skillName.GetComponent<UILabel>();
            if (label != null)
                label.text = skillInfo.Name;
        }
        if (_skillLevel != null) {
			if (m_selectPlayerGeneral != null && m_selectPlayerGeneral.isFateSkill(skill.id)) {
				label = _skillLevel.GetComponent<UILabel>();
				
				// hide level
				foreach (Transform tform in _skillLevel.transform.parent.parent) {
					tform.gameObject.SetActiveRecursively(false);
				}
			} else {
                label = _skillLevel.GetComponent<UILabel>();
				
				foreach (Transform tform in _skillLevel.transform.parent.parent) {
					tform.gameObject.SetActiveRecursively(true);
				}
				
				if (label != null)
					label.text = string.Format("{0:d}", System.Math.Max(1, m_skillInfo.lv));
			}
        }
        if (_skillDesc != null) {
            label = _skillDesc.GetComponent<UILabel>();
            if (label != null)
                label.text = skillInfo.Des;
        }
        if (_skillLvUpDesc != null) {
            if (nextSkillInfo != null) {
                // Global string 1001 is followed by the next level's LearnLv, so a prefix "Lv "
                // and LearnLv 12 give "Lv 12".
                string strUpgrade = GameConfig.Instance.GetGloableString(1001);
                label = _skillLvUpDesc.GetComponent<UILabel>();
                if (label != null)
                    label.text = string.Format("{0}{1:d}", strUpgrade, nextSkillInfo.LearnLv);
            } else {
                label = _skillLvUpDesc.GetComponent<UILabel>();
                if (label != null)
                    label.text = GameConfig.Instance.GetGloableString(1022);
            }
            // label holds _skillLvUpDesc's label from whichever branch ran; the mana line appends
            // NeedMp, substituted through format string 8502, on a new line.
            if (label != null)
                label.text += "\n" + string.Format(GameConfig.Instance.GetGloableString(8502), skillInfo.NeedMp);
        }
        if (_labMoney != null) {
            label = _labMoney.GetComponent<UILabel>();
            if (label != null)
				label.text = Player.Instance.formatCrystal;
        }
        if (_labMoneyCost != null) {
            // Shows the cost of reaching the next level when one exists. The cost turns red when
            // it exceeds the player's crystal, for example a cost of 500 against 300 crystal.
            int resCrystal = skillInfo.CostCrystal;

            if (nextSkillInfo != null) {
                resCrystal = nextSkillInfo.CostCrystal;
            }

            label = _labMoneyCost.GetComponent<UILabel>();
            if (label != null) {
                label.text = string.Format("{0:d}", resCrystal);
				
				if (resCrystal > Player.Instance.crystal) {
					label.color = Color.red;
				} else {
					label.color = Color.white;
				}
			}
        }
	}
	
	public void PlayLevelUpAni() {
		if (_skillLevel == null)
			return ;
		GameUtility.Util.PlayLevelUpAni(_skillLevel.gameObject);
	}
}
