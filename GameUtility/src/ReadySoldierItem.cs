/*
 * Shows one matchup between two corps. setCorps stores both sides, and updateInfo looks up their
 * soldier types, shows the left type's head icon at half its base scale, and compares hit rates in
 * both directions. A red line appears when the left side's rate is lower and a green line when it
 * is higher; on a tie the text panel stays hidden. If either corps or its soldier type is missing,
 * nothing is updated.
 */
using UnityEngine;

public class ReadySoldierItem : MonoBehaviour
{
    public UISprite _Image;
    public UILabel _labText;
    public GameObject _textParent;

    public corps_info _corps = null;
    public corps_info _corps2 = null;

    private Vector3? _imageBaseScale;

    public void Awake()
    {
    }

    public void setCorps(corps_info corps, corps_info corps2)
    {
        _corps = corps;
        _corps2 = corps2;
    }

    public void updateInfo()
    {
        updateGeneralAttr();
    }

    private void updateGeneralAttr()
    {
        if (_corps == null || _corps2 == null)
        {
            return;
        }
        SoldierInfo leftSI = GameConfig.Instance.GetSoldierInfo(_corps.id);
        SoldierInfo rightSI = GameConfig.Instance.GetSoldierInfo(_corps2.id);
        if (leftSI == null || rightSI == null)
        {
            return;
        }
        
        
        if (_Image != null)
        {            
            GameUtility.Util.setUISpriteImage(_Image,leftSI.HeadIcon);
            Vector3 scaleAdd = GameUtility.Util.getIconBaseScale(_Image, ref _imageBaseScale);
            // Only x and y are halved; z keeps the base value.
            scaleAdd.x *= 0.5f;
            scaleAdd.y *= 0.5f;
            _Image.gameObject.transform.localScale = scaleAdd;
        }

        // The panel is hidden first and shown again only when the two hit rates differ.
        _textParent.SetActiveRecursively(false);
        if (_labText != null)
        {
            _labText.text = string.Empty;

            string Str0 = GameConfig.Instance.GetGloableString(3050);
            Str0 = "[ff0000]" + Str0 + "[-]";

            string Str1 = GameConfig.Instance.GetGloableString(3052);
            Str1 = "[00ff00]" + Str1 + "[-]";

            // Hit rate is computed both ways. For example, left 60 against right 70 picks the red
            // string, and left 80 against right 70 picks the green one.
            int left = AttrCalculate.calculateHitRate(leftSI, rightSI);
            int right = AttrCalculate.calculateHitRate(rightSI, leftSI);
            if (left < right)
            {
                _labText.text = Str0;
                _textParent.SetActiveRecursively(true);
            }
            else if (left > right)
            {
                _labText.text = Str1;
                _textParent.SetActiveRecursively(true);
            }            
        }        
    }
}
