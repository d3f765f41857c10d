/*
 * Shows a world map's star chests and lets the player claim one. Init reads the map's chests, sets
 * up one StarRewardFrame per chest by index and selects a default frame. Selecting a frame calls
 * FrameCallBack, which shows that frame's rewards and button state; a click on a claimable frame
 * also sends the claim. The reply arrives in OnRecvGetAchievementRewardNtf, which announces the
 * rewards and calls Init again so the frames show the claim.
 */
using UnityEngine;

public class StarReward : BaseUI
{
    public UILabel _labMainStar;
    public UILabel _labInfo;
    public StarRewardFrame[] _frames;
    private StarRewardFrame _cusFrames;
    public UISprite _sprBtn;

    private int _wMapID = 0;

    public override void Awake()
    {
        base.Awake();
    }

    public void Init()
    {
        _wMapID = Player.Instance.currentWorldMapID;
        // When the map selection screen exists, its map replaces the player's current world map.
        if (InterfaceManager.Instance.selectMapUI != null)
            _wMapID = InterfaceManager.Instance.selectMapUI.wMapID;

        _labMainStar.text = "x" + Player.Instance.getWorldMapStarNum(_wMapID).ToString();

        var listAllChest = Player.Instance.PlayerAchievement.GetWithStarChest(_wMapID);
        if (listAllChest == null)
        {
            Debug.Log("喵~! 成就出现异常配置错误!!!");
            return;
        }

        int i = 0;
        StarRewardFrame tempFrame = null;

        bool isHaveCompleted = false;
        // Chest i goes to _frames[i], so _frames needs at least as many entries as there are
        // chests.
        foreach (var chest in listAllChest)
        {
            // Frame Init returns true only for a chest that can be claimed now, and the first such
            // frame becomes the default.
            if (_frames[i].Init(FrameCallBack, chest.ID))
            {
                if (tempFrame == null)
                    tempFrame = _frames[i];
            }

            if (Player.Instance.PlayerAchievement.IsComplete(chest))
            {
                isHaveCompleted = true;
            }

            ++i;
        }

        // With no claimable chest, the last frame is shown if any chest is already claimed,
        // otherwise the first. Example: with three chests, the first claimed and the second
        // claimable, frame 1 is selected; with all three claimed, frame 2 is selected.
        if (tempFrame == null)
        {
            if (isHaveCompleted)
            {
                tempFrame = _frames[_frames.Length - 1];
            }
            else
            {
                tempFrame = _frames[0];
            }
        }


        Debug.Log(tempFrame);
        // Passing false selects the frame without claiming, even when it is claimable.
        tempFrame.Select(false);
    }

    public void FrameCallBack(StarRewardFrame frame, bool bClickSelect = false)
    {
        
        // Kept for OnClick_GetReward.
        _cusFrames = frame;
        string ingot1 = GameConfig.Instance.GetGloableString(4702);
        string ingot2 = GameConfig.Instance.GetGloableString(4703);
        string ingot3 = GameConfig.Instance.GetGloableString(4704);
        string ap = GameConfig.Instance.GetGloableString(8501);
        
        _labInfo.text = string.Empty;
        if (frame.Info.Gold > 0)
            _labInfo.text += frame.Info.Gold + " " + ingot2 + " , ";
        if (frame.Info.Crystal > 0)
            _labInfo.text += frame.Info.Crystal + " " + ingot1 + " , ";
        if (frame.Info.Ingot > 0)
            _labInfo.text += frame.Info.Ingot + " " + ingot3 + " , ";
        if (frame.Info.ActionPoint > 0)
            _labInfo.text += frame.Info.ActionPoint + " " + ap;

        // Trim removes the spaces at both ends, then Trim(',') drops a comma at either end; for
        // example "100 X , " becomes "100 X ," and then "100 X ".
        _labInfo.text = _labInfo.text.Trim();
        _labInfo.text = _labInfo.text.Trim(',');

        if (!frame.IsCanGet)
        {
            _sprBtn.spriteName = "button_disable";
        }
        else
        {
            _sprBtn.spriteName = "button_enable";
            // A click on a claimable frame claims it at once, while the default selection from
            // Init passes false.
            if (bClickSelect)
            {
                OnClick_GetReward();
            }
        }
    }

    public void OnClick_GetReward()
    {
        if (_cusFrames != null)
        {
            // Registers this panel on InterfaceManager and sends the claim while a waiting notice
            // shows.
            if (Player.Instance.PlayerAchievement.CanComplete(_cusFrames.Info))
            {
                InterfaceManager.Instance.NoticeWaiting(0.2f);

                InterfaceManager.Instance.starReward = this;
                GameUtility.Util.Log("请求获得关卡星级宝箱,send:" + _cusFrames.Info.ID);
                NetMsg.SendGetAchievementRewardRpt(_cusFrames.Info.ID);
            }
            else
            {
                // If the requirement is not met, a message shows; a chest already claimed does
                // nothing.
                if (!Player.Instance.PlayerAchievement.IsComplete(_cusFrames.Info))
                {
                    InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8157));
                }
            }
        }
    }

    public override void Show()
    {
        base.Show();
        // Rebuilds the frames each time the panel opens.
        Init();
    }

    public void OnClick_Close()
    {
        Hide();
    }

    public void OnRecvGetAchievementRewardNtf(int Errcode, int id)
    {
        InterfaceManager.Instance.EndNoticeWaiting();

        if (Errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
        }
        else
        {
            AchievementInfo info = Player.Instance.PlayerAchievement.Get(id);
            if (info == null)
                return;


            string ingot1 = GameConfig.Instance.GetGloableString(4702);
            string ingot2 = GameConfig.Instance.GetGloableString(4703);
            string ingot3 = GameConfig.Instance.GetGloableString(4704);
            string ap = GameConfig.Instance.GetGloableString(8501);

            string tempText = string.Empty;

            // Joins the parts with ", " and puts no space between each amount and its name, unlike
            // the text in FrameCallBack.
            if (info.Gold > 0)
            {
                if (tempText.Length > 0)
                    tempText += ", ";
                tempText += info.Gold + ingot2;
            }
            if (info.Crystal > 0)
            {
                if (tempText.Length > 0)
                    tempText += ", ";
                tempText += info.Crystal + ingot1;
            }
            if (info.Ingot > 0)
            {
                if (tempText.Length > 0)
                    tempText += ", ";
                tempText += info.Ingot + ingot3;
            }
            if (info.ActionPoint > 0)
            {
                if (tempText.Length > 0)
                    tempText += ", ";
                tempText += info.ActionPoint + ap;
            }

            InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8158) + " " + tempText);

            // Refreshes the frames so the claimed chest loses its claimable state, then lets the
            // map screen refresh its effect.
            Init();

            if (InterfaceManager.Instance.selectMapUI != null)
                InterfaceManager.Instance.selectMapUI.RefreshEffect();
        }
    }
}
