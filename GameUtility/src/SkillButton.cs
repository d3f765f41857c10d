/*
 * Drives one active-skill button in battle for the main player taken from GOBManager. setSkillInfo
 * binds a slot index and a skill_info and hides the button for a null or passive skill. It then
 * fills the name, the cooldown mask and the enabled state. Every frame, Update checks operability,
 * MP and cooldown, and switches the effect object and the collider to match. checkSkillState
 * separately sets the collider, background tint and MP label colour from the learned, MP and
 * isFengJin checks. Show and Hide play the TweenScale forward or backward; Hide deactivates the
 * button only after the tween's duration.
 */
using UnityEngine;
using System.Collections;

public class SkillButton : MonoBehaviour
{
    public UISprite  _Background;
    public UISprite  _sprName;
    public UILabel   _labName;
    public UILabel   _labCD;
    public UILabel   _labMP;
    public GameObject _objFX;
    
    public UIFilledSprite  _maskCD;
    
    
    Color normalColor = new Color(1f, 1f, 1f, 1f);
    /// <summary>
    /// Background tints: full white when usable, dark grey at 30% when blocked.
    /// </summary>
    Color disableColor = new Color(0.3f, 0.3f, 0.3f, 1f);
    
    
    /// <summary>
    /// Slot index; isLearnSkill and isMPEnough are asked by this index, while cooldown queries use
    /// skill.id.
    /// </summary>
    int mSkillIndex;
    
    skill_info mSkill = null;
    
    public void Awake()
    {
        if (_labName != null) {
            _labName.text = string.Empty;
        }
        if (_labCD != null) {
            _labCD.text = string.Empty;
        }
        if (_labMP != null) {
            _labMP.text = string.Empty;
        }
    }
    
    public void Update()
    {
        updateButtonState();
    }
    
    public int skillIndex
    {
        get { return mSkillIndex; }
    }
    
    public skill_info skill
    {
        get { return mSkill; }
    }
    
    public void setSkillInfo(int _skillIndex, skill_info _skill)
    {
        mSkillIndex = _skillIndex;
        mSkill = _skill;
        
        if (skill != null && skill.skillInfo != null && !skill.skillInfo.isPassivitySkill()) {
            NGUITools.SetActive (this.gameObject, true);
            GameUtility.Util.setUISpriteImage(_Background, skill.skillInfo.ButtonIcon);
            // The CD mask takes the background's sprite name, so the fill draws over the same art.
            _maskCD.spriteName = _Background.spriteName;
            
            _labMP.text = skill.skillInfo.NeedMp.ToString();
        } else {
            NGUITools.SetActive (this.gameObject, false);   
        }

        // The name and CD updates return early for a null skill; checkSkillState still runs and
        // depends only on the slot index and the main player.
        updateSkillName();        
        updateSprSkillCD();
        checkSkillState();

    }
    
    void updateButtonState()
    {
        General mgeneral = GOBManager.Instance.getMainPlayer();
        if (mgeneral == null) {
            return;
        }
        if (skill != null && skill.skillInfo != null) {
            // While the battle disallows input, only the effect is turned off; the collider keeps
            // its last state.
            if (!BattleManager.Instance.isCanOperator()) {
                if (_objFX != null)
                {
                    _objFX.SetActiveRecursively(false);
                }

                return;
            }
            
            // Too little MP also hides only the effect and leaves the collider as it was.
            if (mgeneral.getAttr((uint)GOBAttrType.Type_mp) < (uint)skill.skillInfo.NeedMp) {
                if (_objFX != null)
                {
                    _objFX.SetActiveRecursively(false);
                }
                return;
            }
            
            // A positive remaining cooldown disables the collider. At zero, the collider is
            // enabled only if the slot is learned and isFengJin is false.
            if (mgeneral.GetSkillCDRecoverTime(skill.id) > 0.0f) {
                if (_objFX != null)
                {
                    _objFX.SetActiveRecursively(false);
                }
                collider.enabled = false;
            } else {
                if (_objFX != null)
                {
                    _objFX.SetActiveRecursively(true);
                }
                collider.enabled = mgeneral.isLearnSkill(skillIndex) && !mgeneral.buffProxy.isFengJin();
            }
            
        }
    }
    
    public void updateSprSkillCD()
    {
        General mgeneral = GOBManager.Instance.getMainPlayer();
        
        if (mgeneral == null || skill == null) {
            return;
        }

        float per = mgeneral.GetSkillCDRecoverRate(skill.id);
        float clip = System.Math.Max(0.0f,System.Math.Min(1.0f,per));
        // now is the part still cooling: a recover rate of 0.25 gives a mask fill of 0.75, and at
        // rate 1 the fill is 0 and the label clears.
        float now = 1.0f - per;
        
        if (mgeneral.isLearnSkill(skillIndex)) {
            _maskCD.fillAmount = now;
            
            if (now > 0)
            {
                // Remaining seconds round up, so 2.1 shows "3".
                _labCD.text = ((int)(System.Math.Ceiling(mgeneral.GetSkillCDRecoverTime(skill.id)))).ToString();
            }
            else
            {
                _labCD.text = string.Empty;
            }
        } else {
            // Unlearned slots show no cooldown at all.
            _maskCD.fillAmount = 0;
            _labCD.text = string.Empty;
        }      
    }

    public void checkSkillState()
    {
        General mgeneral = GOBManager.Instance.getMainPlayer();
        if (mgeneral == null) {
            return;
        }
        
        // Learned slots check MP first, then the isFengJin buff; the button is clickable with the
        // normal tint only when both pass.
        if (mgeneral.isLearnSkill(skillIndex)) {
            if (!mgeneral.isMPEnough (skillIndex))
            {
                collider.enabled = false;
                this._Background.color = disableColor;
                
                _labMP.color = Color.red;
            }
            else
            {
                if (mgeneral.buffProxy.isFengJin())
                {
                    collider.enabled = false;
                    this._Background.color = disableColor;
                    
                    _labMP.color =  new Color32(251, 251, 238, 255);
                }
                else
                {
                    collider.enabled = true;
                    this._Background.color = normalColor;
                    _labMP.color =  new Color32(251, 251, 238, 255);
                }
            }
        } else if (this.gameObject.active) {
            collider.enabled = false;
            this._Background.color = disableColor;
            
            _labMP.color = Color.red;
            _labMP.text = GameConfig.Instance.GetGloableString(8054);
        }   
    }

    public void updateSkillName()
    {
        if (skill == null || skill.skillInfo == null)
        {
            return;
        }

        if (_labName != null)
        {
            _labName.text = skill.skillInfo.Name;
        }

        // The name sprite is looked up as "skill_" plus the skill name. If the atlas has no such
        // sprite, the sprite is cleared and disabled so no earlier image stays visible.
        if (_sprName != null && _sprName.atlas != null)
        {
            string skillSprName = "skill_" + skill.skillInfo.Name;
            if (_sprName.atlas.GetSprite(skillSprName) != null)
            {
                GameUtility.Util.setUISpriteImage(_sprName, skillSprName);
                _sprName.enabled = true;
            }
            else
            {
                _sprName.spriteName = string.Empty;
                _sprName.enabled = false;
            }
        }
    }
    
    public void Show()
    {
        
        // Passive skills and empty buttons are never shown, the same rule setSkillInfo applies.
        if (skill == null || skill.skillInfo == null || skill.skillInfo.isPassivitySkill())
        {
            return;
        }
        
        gameObject.SetActiveRecursively(true);
        
        TweenScale ts = this.GetComponent<TweenScale>();
        if (ts != null)
        {
            // The tween grows the button from near-zero scale to full size.
            ts.from = new Vector3(0.01f, 0.01f, 0.01f);
            ts.transform.localScale = ts.from;
            
            ts.to = Vector3.one;
            ts.Play(true);
            
        }

        checkSkillState();
    }
    
    public void Hide()
    {
        // A coroutine cannot start on an inactive object, and such a button is already hidden.
        if (!gameObject.active)
        {
            return;
        }
        StartCoroutine( _hide ());
    }
    
    IEnumerator _hide()
    {
        TweenScale ts = this.GetComponent<TweenScale>();
        if (ts != null)
        {
            ts.Play( false);
            // Deactivation waits for the shrink to play out; without a TweenScale the button hides
            // at once.
            yield return new WaitForSeconds(ts.duration);
        }
        
        gameObject.SetActiveRecursively(false);
    }

}
