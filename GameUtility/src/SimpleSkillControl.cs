/*
 * Shows one skill as an NGUI icon, name and level, and reports clicks on it. Awake hides every
 * assigned widget through setNull. setSkill either hides them again for a null skill or fills them
 * from the skill's skillInfo in updateSkillInfo, which turns each assigned widget back on. The
 * skill passed in is kept so on_item_clicked can refresh the view and hand that same object to
 * itemClickedEvent. The icon's scale is read through getIconBaseScale with the cached
 * _iconBaseScale, then x and y are multiplied by ICON_SCALE.
 */
using UnityEngine;


public class SimpleSkillControl : MonoBehaviour
{
    /// <summary>
    /// Receives the currently held skill, which is null when none was set.
    /// </summary>
    public delegate void ItemClickedEvent(skill_info item);

    public UISprite _skillIcon;
    public UILabel _skillName;
    public UILabel _skillLevel;
    public GameObject _skillLevellPanel;


    public ItemClickedEvent itemClickedEvent;
    public float ICON_SCALE = 1f;


    skill_info _skill = null;
    /// <summary>
    /// Starts null and is passed by reference to getIconBaseScale on each icon update, so whatever
    /// that call stores survives from one skill to the next.
    /// </summary>
    Vector3? _iconBaseScale = null;

    public void Awake()
    {
        reset();
    }

    public void Start()
    {
    }

    public skill_info skill
    {
        get { return _skill; }
    }


    public void reset()
    {
        setNull();
    }

    public void setSkill(skill_info skill)
    {
        _skill = skill;
        if (_skill == null) {
            setNull();
        } else {
            updateSkillInfo();
        }

    }

    public void setSkill(int skillID)
    {
        // Wraps the bare ID in a temporary skill_info, so the level shown is whatever
        // createTempSkill gives it.
        setSkill(skill_info.createTempSkill(skillID));

    }

    public void setNull()
    {
        if (_skillIcon != null) {
            NGUITools.SetActive(_skillIcon.gameObject, false);
        }
        if (_skillName != null) {
            NGUITools.SetActive(_skillName.gameObject, false);
        }

        if (_skillLevel != null) {
            NGUITools.SetActive(_skillLevel.gameObject, false);

            
        } 
        if (_skillLevellPanel != null)
        {
            NGUITools.SetActive(_skillLevellPanel.gameObject, false);
        }
    }

    void updateSkillInfo()
    {
        // A skill without config data leaves the widgets exactly as they were; nothing is hidden
        // here.
        if (_skill == null || _skill.skillInfo == null) {
            return;
        }

        SkillInfo info = _skill.skillInfo;

        if (_skillIcon != null) {
            NGUITools.SetActive(_skillIcon.gameObject, true);
            // Scaling is applied only when the sprite was set successfully.
            if (GameUtility.Util.setUISpriteImage(_skillIcon, info.Icon))
            {
                Vector3 iconScale = GameUtility.Util.getIconBaseScale(_skillIcon, ref _iconBaseScale);
                // Only x and y are scaled; with ICON_SCALE 0.5 a base of (100,100,1) becomes
                // (50,50,1).
                iconScale.x *= ICON_SCALE;
                iconScale.y *= ICON_SCALE;
                _skillIcon.gameObject.transform.localScale = iconScale;
            }
        }

        if (_skillName != null) {
            NGUITools.SetActive(_skillName.gameObject, true);
            UILabel lable = _skillName.GetComponent<UILabel>();
            if (lable != null) {
                lable.text = info.Name;
            }
            
        }
        
        if (_skillLevel != null) {
            NGUITools.SetActive(_skillLevel.gameObject, true);
            if (_skillLevellPanel != null)
            {
                NGUITools.SetActive(_skillLevellPanel.gameObject, true);
            }
            UILabel lable = _skillLevel.GetComponent<UILabel>();
            if (lable != null) {
                // {0:d} prints the level as a plain integer, so 12 gives "12".
                lable.text = string.Format ("{0:d}", _skill.lv);
            }
        }


    }

    public void on_item_clicked()
    {
        // The view is refreshed from the stored skill first, then the event fires with that same
        // object, or with null if none was set.
        updateSkillInfo();
        if (itemClickedEvent != null) {
            itemClickedEvent (_skill);
        }
    }
}
