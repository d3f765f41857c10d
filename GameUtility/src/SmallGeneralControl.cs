/*
 * Shows a general as a card with a background colour, head icon, star row, name and level.
 * setGeneral builds a BasicGeneralInfo from loose values and passes it to setSimpGeneralInfo,
 * which stores it and calls updateGeneralInfo. That method looks up the config by ID, activates
 * the card and each assigned widget, and hides the count label. It also scales the head icon from
 * a cached base times ICON_SCALE. Awake calls reset, which through setNull resets the background
 * colour and hides every child widget.
 */
using UnityEngine;


public class SmallGeneralControl : MonoBehaviour
{
    public UISprite _Background;
    public UISprite _generalImage;
    public GameObject _generalStar;
    public UILabel _labLevel;

    public UILabel _labName;

    public UILabel _labCount;
    
    BasicGeneralInfo m_BasicGeneralInfo;
    
    public float ICON_SCALE = 1f;

    Vector3? m_ImageBaseScale;

    public void Awake()
    {
        reset();
    }
    
    public void reset()
    {
        setNull();
    }

    public void setNull()
    {
        if (_Background != null) {
            GameUtility.Util.setGeneralItemBGSpriteColor(_Background, null);
            // Each setNull call multiplies the background's current scale by ICON_SCALE again, so
            // with 0.5 two resets leave 0.25 of the starting scale; at the default of 1 the scale
            // stays unchanged.
            Vector3 iconScale = _Background.gameObject.transform.localScale;
            iconScale.x *= ICON_SCALE;
            iconScale.y *= ICON_SCALE;
            _Background.gameObject.transform.localScale = iconScale;
        }
        
        if (_generalImage != null) {
            NGUITools.SetActive(_generalImage.gameObject, false);
        }
        
        if (_labName != null) {
            NGUITools.SetActive(_labName.gameObject, false);
        }
        
        if (_labLevel != null) {
            NGUITools.SetActive(_labLevel.gameObject, false);
        }

        if (_labCount != null) {
            NGUITools.SetActive(_labCount.gameObject, false);
        }
        
        
        if (_generalStar != null) {
            NGUITools.SetActive(_generalStar.gameObject, false);
        }

        
    }

    public void setGeneral(int generalID, int generalLv, int generalStar)
    {
        BasicGeneralInfo info = new BasicGeneralInfo();

        info.simpleGeneral.id = generalID;
        info.simpleGeneral.lv = generalLv;
        info.simpleGeneral.star = generalStar;

        setSimpGeneralInfo(info);
    }
    
    public void setSimpGeneralInfo(BasicGeneralInfo basicGeneralInfo)
    {
        m_BasicGeneralInfo = basicGeneralInfo;

        updateGeneralInfo();
    }
    
    void updateGeneralInfo()
    {
        // Missing data or config leaves everything as it was, including anything setNull hid.
        if (m_BasicGeneralInfo == null || m_BasicGeneralInfo.simpleGeneral == null) {
            return;
        }
        GeneralInfo info = GameConfig.Instance.GetGeneralInfo(m_BasicGeneralInfo.simpleGeneral.id);
        
        if (info == null) {
            return;
        }

        // The whole card is activated here, so a card deactivated elsewhere shows again on update.
        NGUITools.SetActive(this.gameObject, true);

        if (_labCount != null)
        {
            // An update always hides the count label; nothing here turns it on.
            NGUITools.SetActive(_labCount.gameObject, false);
        }
        
        //设置背景的颜色
        GameUtility.Util.setGeneralItemBGSpriteColor(_Background, info);
        
        if (_generalImage != null) {
            NGUITools.SetActive(_generalImage.gameObject, true);
            
            if (GameUtility.Util.setUISpriteImage(_generalImage, info.HeadIcon1))
            {
                Vector3 iconScale = GameUtility.Util.getIconBaseScale(_generalImage, ref m_ImageBaseScale);
                iconScale.x *= ICON_SCALE;
                iconScale.y *= ICON_SCALE;
                _generalImage.gameObject.transform.localScale = iconScale;
            }
        }
        
        if (_generalStar != null) {
            NGUITools.SetActive(_generalStar.gameObject, true);
            
            foreach (Transform child in _generalStar.transform) {
                // Star children are named by integer; with star 2, "1" and "2" are opaque and the
                // rest are transparent.
                if (int.Parse (child.name) <= m_BasicGeneralInfo.simpleGeneral.star)
                {
                    child.GetComponent<UISprite>().alpha = 1;
                }
                else
                {
                    child.GetComponent<UISprite>().alpha = 0;
                }
                
            }          
        }
        
        if (_labName != null) {
            NGUITools.SetActive(_labName.gameObject, true);
            
            UILabel label = _labName.GetComponent<UILabel>();
            if (label != null) {
                label.text = info.Name;
            }
        }

        if (_labLevel != null)
        {
            // The level label is reactivated and written.
            NGUITools.SetActive(_labLevel.gameObject, true);
            // The level comes from the stored data, not the config, so setGeneral's generalLv is
            // shown as given.
            _labLevel.text = m_BasicGeneralInfo.simpleGeneral.lv.ToString();
        }
    }
}
