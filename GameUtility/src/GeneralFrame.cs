/*
 * Fills an NGUI card with one general's name, stats, portrait, rank backgrounds, star icons, troop
 * weapon icon and selection mark. Each Show overload first resolves a PlayerGeneral (from config
 * data, from the player's roster by uid, or as passed in). It then calls updateInfo to copy that
 * general's fields into whichever widgets are assigned, and finally hides the star-rating text and
 * empties the fill bar. ShowProperty later animates that bar and text, so it must follow a Show
 * that found a general. reset restores blank defaults, and the select property keeps the selection
 * flag in step with its mark sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameUtility;

public class GeneralFrame : MonoBehaviour
{
    public UILabel _labName;
    public UILabel _labLevel;
    public UILabel _labHP;
    public UILabel _labMP;
    public UILabel _labSource;
    public UILabel _labLeadNum;
    public UILabel _labExploit;
    public UILabel _labIntroduction;
    public UISprite _sprLeadPic;
    public UISprite _sprGeneralImage;
    public UISprite _sprCardNameBackground;
    public UISprite _sprCardBackground;
    public UISprite _sprSelectMark;
    public UISprite _sprAssistant;
    /// <summary>
    /// Inspector default for the selection state; updateInfo reapplies it through select, so the
    /// mark sprite matches after each Show.
    /// </summary>
    public bool _selectedMark = false;
    public Transform _starPanel;

    /// <summary>
    /// The general on display; null until a Show finds one, and set back to null whenever a Show
    /// lookup or argument yields null.
    /// </summary>
    private PlayerGeneral _general = null;
    /// <summary>
    /// Fill bar that ShowPropertyIEn animates from 0 to 1; Awake and every Show set it back to 0.
    /// </summary>
    public UIFilledSprite _property;
    public UISprite _sprPropertyText;

    //父将编号
    uint _fatherGeneral;
    
    // Use this for initialization
    public void Awake()
    {
        // Starts with the star-rating text group hidden and the bar empty, so nothing shows before
        // ShowProperty plays.
        if (_sprPropertyText)
        {
            _sprPropertyText.transform.parent.gameObject.SetActiveRecursively(false);
        }
        if (_property)
        {
            _property.fillAmount = 0;
        }
    }
    public void Start()
    {
        // Shows blank defaults only if no Show ran before Start; a Show called right after
        // instantiation would otherwise be wiped by reset.
        if (_general == null)
        {
            reset();
        }
    }

    public void ReLoad()
    {
        // Re-reads the stored general, for example after its level or stats change; nothing
        // happens when _general is null.
        updateInfo();
    }

    public void Show(int id)
    {
        // Builds the general from its config id. When this returns null the method stops, and the
        // widgets keep the previous general's values while uid already reads 0.
        _general = PlayerGeneral.newGeneral(id);

        if (_general == null)
        {
            return;
        }

        updateInfo();
        // Hidden after updateInfo so that ShowProperty can replay the reveal from an empty bar;
        // every Show overload ends with this same tail.
        if (_sprPropertyText)
        {
            _sprPropertyText.transform.parent.gameObject.SetActiveRecursively(false);
        }
        if (_property)
        {
            _property.fillAmount = 0;
        }
    }

    public void Show(uint uid)
    {
        // Looks the general up among the player's owned generals by uid.
        _general = Player.Instance.getGeneral(uid);

        if (_general == null)
        {
            return;
        }

        updateInfo();
        if (_sprPropertyText)
        {
            _sprPropertyText.transform.parent.gameObject.SetActiveRecursively(false);
        }
        if (_property)
        {
            _property.fillAmount = 0;
        }
    }
    public void Show(uint uid, uint fatherGeneral)
    {
        // Stored before updateInfo so that the assistant mark is decided against this parent. No
        // other overload clears it, so a later Show keeps the last parent uid.
        _fatherGeneral = fatherGeneral;

        _general = Player.Instance.getGeneral(uid);

        if (_general == null)
        {
            return;
        }

        updateInfo();
        if (_sprPropertyText)
        {
            _sprPropertyText.transform.parent.gameObject.SetActiveRecursively(false);
        }
        if (_property)
        {
            _property.fillAmount = 0;
        }
    }
    /// <summary>
    /// 临时显示的武将
    /// </summary>
    /// <param name="id">武将的配置表编号</param>
    /// <param name="level">等级</param>
    /// <param name="star">星</param>
    public void Show(int id, int level, int star)
    {
        // The first argument is passed as 0, and the level and star come from the caller rather
        // than from the player's roster.
        _general = PlayerGeneral.newGeneral(0,id, level, star);

        if (_general == null)
        {
            return;
        }

        updateInfo();
        if (_sprPropertyText)
        {
            _sprPropertyText.transform.parent.gameObject.SetActiveRecursively(false);
        }
        if (_property)
        {
            _property.fillAmount = 0;
        }
    }
    /// <summary>
    /// 临时显示的武将
    /// </summary>
    /// <param name="general">传入的武将</param>
    public void Show(PlayerGeneral  general)
    {
        // A null argument clears _general and returns without touching the widgets.
        _general = general;

        if (_general == null)
        {
            return;
        }

        updateInfo();
        if (_sprPropertyText)
        {
            _sprPropertyText.transform.parent.gameObject.SetActiveRecursively(false);
        }
        if (_property)
        {
            _property.fillAmount = 0;
        }
    }

    /// <summary>
    /// 显示武将星星
    /// </summary>
    /// <param name="time">指定显示动画时间</param>
    public void ShowProperty(float time)
    {
        // Runs as a coroutine on this MonoBehaviour. It needs a shown general and both
        // _sprPropertyText and _property assigned, because the coroutine uses all three without
        // checks.
        StartCoroutine(ShowPropertyIEn(time));
        
    }
    IEnumerator ShowPropertyIEn(float time)
    {
        // Stars 1 to 4 each pick their own global string as the sprite name; 5 and any other
        // value, including 0, share the last one.
        switch (_general.star)
        {
            case 1:
                _sprPropertyText.spriteName = GameConfig.Instance.GetGloableString(8043);
                break;
            case 2:
                _sprPropertyText.spriteName = GameConfig.Instance.GetGloableString(8044);
                break;
            case 3:
                _sprPropertyText.spriteName = GameConfig.Instance.GetGloableString(8045);
                break;
            case 4:
                _sprPropertyText.spriteName = GameConfig.Instance.GetGloableString(8046);
                break;
            case 5:
            default:
                _sprPropertyText.spriteName = GameConfig.Instance.GetGloableString(8047);
                break;
        }
        _property.fillAmount = 0;
        _sprPropertyText.transform.parent.gameObject.SetActiveRecursively(false);

        // Sizes the fill step so the bar fills in about time - 0.35 seconds of 0.02 s ticks. With
        // time = 1.35, addValue = 0.02 * 1 / 1.0 = 0.02, giving roughly 50 ticks or 1 s; the
        // remaining time goes to the scale-down below.
        float addValue = 0.02f * (1.0f / (time - 0.35f));
        for(float i = 0; i<1;)
        {
            // Increments i and clamps the written fill at 1, so the last tick never overshoots.
            _property.fillAmount = ((i += addValue) > 1 ? 1 : i);
            yield return new WaitForSeconds(0.02f);
        }

        // The text pops in at 2.5x and shrinks by 0.2 per tick: 2.3, 2.1 and so on down to 1.1,
        // then 0.9 is clamped to 1. That is 8 ticks, about 0.16 s, before the sound and shake
        // play.
        float f = 2.5f;
        _sprPropertyText.transform.parent.localScale = new Vector3(f, f, 1);
        _sprPropertyText.transform.parent.gameObject.SetActiveRecursively(true);
        for (; f > 1; )
        {
            _sprPropertyText.transform.parent.localScale = (f -= 0.2f) < 1f ? new Vector3(1,1,1) : new Vector3(f, f, 1);
            yield return new WaitForSeconds(0.02f);
        }
        AudioManager.Instance.PlaySound("UI_Card_01");
        iTween.ShakePosition(gameObject, new Vector3(0.03f, 0.03f, 0), 0.2f);
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void reset()
    {
        // Only assigned widgets are touched. _general is not cleared, so uid and general still
        // return the last general shown.
        if (_labName != null)
        {
            _labName.text = string.Empty;
        }

        if (_labLevel != null)
        {
            _labLevel.text = string.Empty;
        }

        if (_labHP != null)
        {
            _labHP.text = "0";
        }

        if (_labMP != null)
        {
            _labMP.text = "0";
        }

        if (_labSource != null)
        {
            _labSource.text = "0";
        }

        if (_labLeadNum != null)
        {
            _labLeadNum.text = "0";
        }

        if (_labExploit != null)
        {
            _labExploit.text = "0";
        }
        
        if (_labIntroduction != null)
        {
            _labIntroduction.text = string.Empty;
        }

        if (_sprGeneralImage != null)
        {
            _sprGeneralImage.gameObject.SetActiveRecursively(false);
        }

        //卡片背景
        Sprite(_sprCardNameBackground, GameConfig.Instance.GetGloableString(8021));
        // Uses the same background pair as the rank 1 and default case in updateInfo.
        Sprite(_sprCardBackground, GameConfig.Instance.GetGloableString(8017));

        //update star
        if (_starPanel != null)
        {
            // Hides every star by alpha only; updateInfo uses the same alpha switch to show as
            // many stars as the general has. Each child needs a UISprite.
            foreach (Transform info in _starPanel)
            {
                (info as Transform).GetComponent<UISprite>().alpha = 0;
            }
        }

        if (_sprLeadPic != null)
        {
            _sprLeadPic.gameObject.SetActiveRecursively(false);
        }

        // Set through the property so that the mark sprite is disabled too.
        select = false;
    }

    /// <summary>
    /// 更新武将信息
    /// </summary>
    private void updateInfo()
    {
        // A general without config info leaves every widget as it was.
        if (_general == null || _general.generalInfo == null)
        {
            return;
        }
        
        if (_labName != null)
        {
            _labName.text = _general.generalInfo.Name;
        }

        if (_labLevel != null)
        {
            _labLevel.text = _general.getLevel().ToString();
        }

        if (_labHP != null)
        {
            _labHP.text = _general.hp.ToString();
        }

        if (_labMP != null)
        {
            _labMP.text = _general.mp.ToString();
        }

        if (_labSource != null)
        {
            // The source label displays the general's atk value, and the lead-number label below
            // shows its soldierNum.
            _labSource.text = _general.atk.ToString();
        }

        if (_labLeadNum != null)
        {
            _labLeadNum.text = _general.soldierNum.ToString();
        }

        if (_labExploit != null)
        {
            _labExploit.text = _general.Exploit.ToString();
        }

        if (_labIntroduction != null)
        {
            _labIntroduction.text = _general.generalInfo.Des;
        }

        if (_sprGeneralImage != null)
        {
            _sprGeneralImage.gameObject.SetActiveRecursively(true);
            // Activates the portrait before assigning BodyIcon, which undoes the hide done in
            // reset.
            Util.setUISpriteImage(_sprGeneralImage, _general.generalInfo.BodyIcon);
        }

        //助阵显示
        if (_sprAssistant != null)
        {
            // The mark shows only when a parent general was given through Show(uid,
            // fatherGeneral); IsAssistant returns false when that parent is not found.
            if (_fatherGeneral != 0 && IsAssistant())
            {
                _sprAssistant.enabled = true;
            }
            else
            {
                _sprAssistant.enabled = false;
            }
        }

        //卡片背景
        switch (_general.generalInfo.Rank)
        {
            // Ranks 2 to 6 each choose a distinct name-background and card-background pair. Rank 1
            // and any unlisted rank fall back to the pair that reset also uses.
            case 6:
                Sprite(_sprCardNameBackground, GameConfig.Instance.GetGloableString(8022));
                Sprite(_sprCardBackground, GameConfig.Instance.GetGloableString(8012));
                break;
            case 4:
                Sprite(_sprCardNameBackground, GameConfig.Instance.GetGloableString(8023));
                Sprite(_sprCardBackground, GameConfig.Instance.GetGloableString(8013));
                break;
            case 5:
                Sprite(_sprCardNameBackground, GameConfig.Instance.GetGloableString(8024));
                Sprite(_sprCardBackground, GameConfig.Instance.GetGloableString(8014));
                break;
            case 2:
                Sprite(_sprCardNameBackground, GameConfig.Instance.GetGloableString(8025));
                Sprite(_sprCardBackground, GameConfig.Instance.GetGloableString(8015));
                break;
            case 3:
                Sprite(_sprCardNameBackground, GameConfig.Instance.GetGloableString(8026));
                Sprite(_sprCardBackground, GameConfig.Instance.GetGloableString(8016));
                break;
            case 1:
            default:
                Sprite(_sprCardNameBackground, GameConfig.Instance.GetGloableString(8021));
                Sprite(_sprCardBackground, GameConfig.Instance.GetGloableString(8017));
                break;
        }

        //update star
        if (_starPanel != null)
        {
            // Each star child must be named with an integer, or int.Parse throws. A child shows
            // when its number is at most the star count: with star = 3, children "1" to "3" get
            // alpha 1 and "4" and "5" get alpha 0.
            foreach (Transform info in _starPanel)
            {
                if (int.Parse(info.name) <= _general.star)
                {
                    (info as Transform).GetComponent<UISprite>().alpha = 1;
                }
                else
                {
                    (info as Transform).GetComponent<UISprite>().alpha = 0;
                }
            }
        }

        //show lead picture
        if (_sprLeadPic != null)
        {
            // The icon object is activated even when the general has no current corps; in that
            // case the sprite keeps whatever image it had before.
            _sprLeadPic.gameObject.SetActiveRecursively(true);

            //取得将领的士兵信息和图片，设定为武器图片
            corps_info corps = _general.getCurrCorps();

            if (corps != null)
            {
                // The soldier config for the corps id supplies the weapon icon.
                SoldierInfo temp = GameConfig.Instance.GetSoldierInfo(corps.id);

                Util.setUISpriteImage(_sprLeadPic, temp.WepIcon);
            }
        }

        //设置武将选择
        select = _selectedMark;
    }

    /// <summary>
    /// 用来判断显示中的武将是否为将领的下属
    /// </summary>
    /// <returns></returns>
    bool IsAssistant()
    {
        // The parent is resolved from the player's roster on each call, so a parent that is no
        // longer owned yields false.
        PlayerGeneral father = Player.Instance.getGeneral(_fatherGeneral);
        return father != null && father.isRelation(_general);
    }
    
    /// <summary>
    /// 播放武将升级动画
    /// </summary>
    public void PlayLevelUpAni()
    {
        if (_labLevel == null)
        {
            return;
        }
        
        // Animates the level label's object; nothing plays when _labLevel is unassigned.
        Util.PlayLevelUpAni(_labLevel.gameObject);
    }

    public void Sprite(UISprite spr, string name)
    {
        // Sets the sprite by name, then scales its transform to the atlas sprite's outer pixel
        // size. A 120 x 40 sprite gets localScale (120, 40, 1) and shows at its native size; a
        // null widget is skipped.
        if (spr == null) return;
        spr.spriteName = name;
        spr.gameObject.transform.localScale = new Vector3(spr.sprite.outer.width, spr.sprite.outer.height, 1);
    }
    
    #region property
    public bool select
    {
        get
        {
            return _selectedMark;
        }
        set
        {
            // The stored flag always changes, even when there is no mark sprite to update.
            _selectedMark = value;
			
			if (_sprSelectMark != null)
            {
                _sprSelectMark.enabled = _selectedMark;
            }
        }
    }

    public uint uid
    {
        get
        {
            // Returns 0 when no general is held, which is also the value after a Show that found
            // none.
            if (_general != null)
            {
                return _general.uid;
            }

            return 0;
        }
    }

    public PlayerGeneral general
    {
        get
        {
            return _general;
        }
    }
    #endregion
}
