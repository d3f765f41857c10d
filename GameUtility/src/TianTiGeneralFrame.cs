/*
 * Shows one general's portrait, a background picked by rank and the lit stars. Awake starts the
 * frame inactive, and Init activates it only after filling it in.
 */
using UnityEngine;

using GameUtility;

using torvaro;

public class TianTiGeneralFrame : BaseUI
{
    public UISprite _sprBackground;
    public UISprite _sprFace;
    public Transform _starTran;
    public void Awake()
    {
        gameObject.SetActiveRecursively(false);
    }

    public void Hiden()
    {
        gameObject.SetActiveRecursively(false);   
    }

    public void Init(BasicGeneralInfo info)
    {
        if (info == null)
        {
            // A null info goes through BaseUI's Hide rather than the deactivation that Hiden uses.
            Hide();
            return;
        }

        GeneralInfo generalInfo = GameConfig.Instance.GetGeneralInfo(info.simpleGeneral.id);

        Util.setUISpriteImage(_sprFace, generalInfo.HeadIcon2);
        // Rank r from 1 to 6 uses string 8169 - r, and any other rank uses 8168, the same as rank
        // 1.
        switch (generalInfo.Rank)
        {
            case 6:
                Util.setUISpriteImage(_sprBackground, GameConfig.Instance.GetGloableString(8163));
                break;
            case 4:
                Util.setUISpriteImage(_sprBackground, GameConfig.Instance.GetGloableString(8165));
                break;
            case 5:
                Util.setUISpriteImage(_sprBackground, GameConfig.Instance.GetGloableString(8164));
                break;
            case 2:
                Util.setUISpriteImage(_sprBackground, GameConfig.Instance.GetGloableString(8167));
                break;
            case 3:
                Util.setUISpriteImage(_sprBackground, GameConfig.Instance.GetGloableString(8166));
                break;
            case 1:
            default:
                Util.setUISpriteImage(_sprBackground, GameConfig.Instance.GetGloableString(8168));
                break;

        }

        foreach (Transform tran in _starTran)
        {
            // Each star child is named by a number starting at 0. With star 3, children 0, 1 and 2
            // show and the rest are hidden. A name that is not a number makes int.Parse throw.
            if (int.Parse(tran.name) < info.simpleGeneral.star)
            {
                tran.GetComponent<UISprite>().alpha = 1;
            }
            else
            {
                tran.GetComponent<UISprite>().alpha = 0;
            }
        }

        gameObject.SetActiveRecursively(true);
    }
}
