/*
 * Displays one ladder seat: a player's name, rank, rank-based background and general face, or an
 * empty or hidden seat when no player is given. A click sends a detail request for that player and
 * shows the waiting notice. The seat drags the shared ladder list, taken from InterfaceManager.
 */
using UnityEngine;

public class LadderFrame : BaseUI {

    public UISprite _sprBackground;
    public UISprite _sprSelect;
    public UISprite _sprFace;
    public UILabel _labName;
    public UILabel _labRank;
    public UIDragObject _drag;
    public GameObject _infoObj;
    public GameObject _bgObj;

    private TianTiPlayerInfo _info;

    private bool mShowBG;

    /// <summary>
    /// mShowBG must be stored before UpdateInfo, which reads it to decide how an empty seat is
    /// drawn.
    /// </summary>
    public void Init(TianTiPlayerInfo info, bool showBG = false)
    {
        mShowBG = showBG;
        UpdateInfo(info);
    }

    public TianTiPlayerInfo playerInfo
    {
        get { return _info; }
    }

    public void SetNull()
    {
        if (_sprBackground != null)
        {
            GameUtility.Util.setUISpriteImage(_sprBackground, "seat_empty");
        }
        if (_infoObj != null)
        {
            _infoObj.gameObject.SetActiveRecursively(false);
        }   
    }

    public void UpdateInfo(TianTiPlayerInfo info)
    {
        _info = info;

        // Dragging a seat moves the whole ladder list, which must already be set on
        // InterfaceManager.
        if (_drag != null)
            _drag.target = InterfaceManager.Instance.ladderList.transform;

        if (_info == null)
        {
            // With mShowBG the seat stays visible as an empty seat; otherwise it is hidden.
            if (mShowBG)
            {
                Show();
                SetNull();
            }
            else
                Hide();
            return;
        }
         else Show();

         // An lv of -1 marks a placeholder entry. The frame stays shown with its info hidden, and
         // the labels and face are left as they were.
         if (_info.lv != -1)
        {
            if (GameConfig.Instance.GetGeneralInfo(_info.generalId) == null && _info.generalId > 0)
            {
                    GameUtility.Util.Log("LadderFrame Error. General ID:" + _info.generalId);
            }
        }
        else { _infoObj.SetActiveRecursively(false); return; }

        _labName.text = _info.name;
        _labRank.text = _info.rank.ToString();
        // Ranks 0 and 1 use text entry 8123, 2 uses 8124, 3 uses 8125, and 4 to 10 use 8126 with
        // the face at the origin. For example, rank 7 takes 8126. Any other rank hides the
        // background and moves the face to (0,-50,1).
        switch (_info.rank)
        {
            case 0:
            case 1:
                GameUtility.Util.setUISpriteImage(_sprBackground, GameConfig.Instance.GetGloableString(8123));
                break;
            case 2:
                GameUtility.Util.setUISpriteImage(_sprBackground, GameConfig.Instance.GetGloableString(8124));
                break;
            case 3:
                GameUtility.Util.setUISpriteImage(_sprBackground, GameConfig.Instance.GetGloableString(8125));
                break;
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
                GameUtility.Util.setUISpriteImage(_sprBackground, GameConfig.Instance.GetGloableString(8126));
                _sprFace.transform.localPosition = new Vector3(0, 0, 0);
                break;
            default:
                _sprBackground.enabled = false;
                _sprFace.transform.localPosition = new Vector3(0, -50, 1);
                break;
        }

        if (_info.generalId > 0)
        {
            int id = _info.generalId;
            // For the local player's own entry, the face comes from the player's first active
            // general rather than the ID in the info.
            if (_info.name == Player.Instance.name && Player.Instance.getActiveGeneralArray().Count > 0)
            {
                PlayerGeneral g = Player.Instance.getActiveGeneralArray()[0];
                id = g.getID();
            }
            GeneralInfo tmpinfo = GameConfig.Instance.GetGeneralInfo(id);
            if (tmpinfo != null)
            {
                GameUtility.Util.setUISpriteImage(_sprFace, tmpinfo.HeadIcon2);
                _sprFace.enabled = true;
            }
            else
            {
                _sprFace.enabled = false;
            }
        }
        else
        {
            _sprFace.enabled = false;
        }
        // Every update clears the selection highlight.
        ShowSelect = false;
    }

    public bool ShowSelect
    {
        set
        {
            _sprSelect.enabled = value;
        }
    }

    /// <summary>
    /// Ignores empty and placeholder seats. Otherwise it requests the player's details by rank and
    /// name and shows the waiting notice with a 0.2 delay.
    /// </summary>
    public void OnClick_Click()
    {
        if (_info == null || _info.lv == -1)
        {
            return;
        }
        NetMsg.SendTiantiPlayerDetailInfoRpt(_info.rank, _info.name);
        InterfaceManager.Instance.NoticeWaiting(0.2f);
    }

    /// <summary>
    /// Does nothing for empty or placeholder seats, or when no ladderShow screen is set.
    /// </summary>
    public void ShowLadderShow()
    {
        if (_info == null || _info.lv == -1)
        {
            return;
        }
        if (InterfaceManager.Instance.ladderShow != null)
        {
            InterfaceManager.Instance.ladderShow.Init(_info);
        }
    }
}
