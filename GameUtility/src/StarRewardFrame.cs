/*
 * Shows one star chest. Init looks up its achievement, picks one of three box images for claimed,
 * claimable or locked, and stores the callback. Select lights this frame's radiance, turns it off
 * on the sibling frames and reports the choice through the callback.
 */
using UnityEngine;

public class StarRewardFrame : BaseUI
{
    public UISprite _sprRewardBox;
    public UISprite _sprRadiance;
    public UILabel _labStarNum;

    private AchievementInfo _info;
    private bool _isCanGet;
    public AchievementInfo Info
    {
        get { return _info; }
    }
    private DlgCallBack _callBack;
    private bool _isOpen;
    public bool IsOpen
    {
        get { return _isOpen; }
    }

    public bool IsCanGet
    {
        get { return _isCanGet; }
    }

    public void Open()
    {
        _isOpen = true;
    }

    public bool Init(DlgCallBack callBack, int id)
    {
        
        // Returns true only when the reward can be claimed and has not been yet; a chest already
        // claimed returns false.
        bool isComplete = false;
        _info = Player.Instance.PlayerAchievement.Get(id);
        if (Player.Instance.PlayerAchievement.IsComplete(_info))
        {
            isComplete = false;
            GameUtility.Util.setUISpriteImage(_sprRewardBox, GameConfig.Instance.GetGloableString(8159));
            _isCanGet = false;
        }
        else if (Player.Instance.PlayerAchievement.CanComplete(_info))
        {
            isComplete = true;
            GameUtility.Util.setUISpriteImage(_sprRewardBox, GameConfig.Instance.GetGloableString(8160));
            _isCanGet = true;
        }
        else
        {
            GameUtility.Util.setUISpriteImage(_sprRewardBox, GameConfig.Instance.GetGloableString(8161));
            _isCanGet = false;
        }

        _labStarNum.text = "x" + _info.Param1.ToString();
        
        _callBack = callBack;

        return isComplete;
    }

    public void OnClick_Select()
    {
        // Passing true marks a user click, which lets a claimable chest be claimed at once.
        Select(true);
    }

    public void Select(bool bClickSelect = false)
    {

        // The search goes through the parent, so it includes this frame and every other frame
        // under that parent.
        StarRewardFrame[] frames = transform.parent.GetComponentsInChildren<StarRewardFrame>();
        foreach (var frame in frames)
        {
            frame.RadianceSwitch(frame == this ? true : false);    
        }
        if (_callBack != null)
        {
            _callBack(this, bClickSelect );
        }
    }

    public void RadianceSwitch(bool isOpen)
    {
        _sprRadiance.enabled = isOpen;
    }

    public delegate void DlgCallBack(StarRewardFrame frame , bool bClickSelect = false);

    
}
