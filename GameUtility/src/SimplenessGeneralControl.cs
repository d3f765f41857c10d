/*
 * Renders a compact general card: a head icon at half its base scale, a row of star sprites and a
 * rank badge. setSimpGeneralInfo stores the data and calls updateGeneralInfo, which looks up the
 * general's config by ID through GameConfig. If either the data or the config is missing, it
 * returns without changing anything. It never activates or deactivates widgets; stars are shown or
 * hidden by alpha only.
 */
using UnityEngine;


public class SimplenessGeneralControl : MonoBehaviour
{
    /// <summary>
    /// Fixed factor for x and y of the head icon: a base of (80,80,1) becomes (40,40,1).
    /// </summary>
    private const float GENERAL_ICON_SCALE = 0.5f;
    
    public UISprite _generalImage;
    public GameObject _generalStar;
    public UISprite _sprLevel;
    
    BasicGeneralInfo m_BasicGeneralInfo;
    
    /// <summary>
    /// Passed by reference to getIconBaseScale; stays null until that call stores a value.
    /// </summary>
    private Vector3? m_BaseIconScale;
    
    public void Awake()
    {
        
    }
    
    public void setSimpGeneralInfo(BasicGeneralInfo basicGeneralInfo)
    {
        m_BasicGeneralInfo = basicGeneralInfo;
        
        updateGeneralInfo();
    }
    
    void updateGeneralInfo()
    {
        if (m_BasicGeneralInfo == null) {
            return;
        }
        GeneralInfo info = GameConfig.Instance.GetGeneralInfo(m_BasicGeneralInfo.simpleGeneral.id);
        
        if (info == null) {
            return;
        }
        
        if (_generalImage != null) {
            if (GameUtility.Util.setUISpriteImage(_generalImage, info.HeadIcon2))
            {
                Vector3 iconScale = GameUtility.Util.getIconBaseScale(_generalImage, ref m_BaseIconScale);
                iconScale.x *= GENERAL_ICON_SCALE;
                iconScale.y *= GENERAL_ICON_SCALE;
                _generalImage.gameObject.transform.localScale = iconScale;
            }
        }
        

        
        if (_generalStar != null) {
            foreach (Transform child in _generalStar.transform) {
                // Each star child must be named with an integer. With star 3, children "1" to "3"
                // get alpha 1 and "4" upward get alpha 0. A non-numeric name makes int.Parse
                // throw.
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
        
        if (_sprLevel != null)
        {
            // Each rank picks a different global string as the badge's sprite name; white and any
            // unlisted rank share the default one.
            switch(info.Rank)
            {
            case (int)GeneralRank.GeneralRank_red:
                    GameUtility.Util.setUISpriteImage(_sprLevel, GameConfig.Instance.GetGloableString (8163));
                    break;
                case (int)GeneralRank.GeneralRank_purple:
                    GameUtility.Util.setUISpriteImage(_sprLevel, GameConfig.Instance.GetGloableString (8165));
                    break;
                case (int)GeneralRank.GeneralRank_orange:
                    GameUtility.Util.setUISpriteImage(_sprLevel, GameConfig.Instance.GetGloableString (8164));
                    break;
                case (int)GeneralRank.GeneralRank_green:
                    GameUtility.Util.setUISpriteImage(_sprLevel, GameConfig.Instance.GetGloableString (8167));
                    break;
                case (int)GeneralRank.GeneralRank_blue:
                    GameUtility.Util.setUISpriteImage(_sprLevel, GameConfig.Instance.GetGloableString (8166));
                    break;
                case (int)GeneralRank.GeneralRank_white:
                default:
                    GameUtility.Util.setUISpriteImage(_sprLevel, GameConfig.Instance.GetGloableString (8168));
                    break;
            }
            
            // The badge gets this fixed size after the sprite is set, whatever that sprite's own
            // dimensions.
            _sprLevel.gameObject.transform.localScale = new Vector3(110,107,1);
            
        }
        

    }
}
