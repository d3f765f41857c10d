/*
 * Detail panel for one challenge map, registered in InterfaceManager so nav frames can call Show.
 * Show fills in the portrait, name, two drop items, action cost, remaining count and rewards.
 * OnClick_GoTo runs its entry checks in order and stops at the first one that fails. startGoTo
 * sets the battle mode and region, clears reinforcements and loads the ready scene.
 */
using UnityEngine;


public class ChallengeUI : BaseUI
{
    public SimpleItemControl _item1;
    public SimpleItemControl _item2;
    public UISprite _sprFace;
    public UILabel _labGeneralName;
    public UILabel _labNum;
    public UILabel _labActionPoint;
    public UILabel _labMoney;
    public UILabel _labCrystal;

    private RegionalMapInfo _info;
    private int _index;

    public override void Awake()
    {
        base.Awake();

        // Shows "0" until a map is passed to Show.
        if (_labNum != null)
            _labNum.text = "0";

        InterfaceManager.Instance._challengeUI = this;
    }

    public override void Start()
    {
        base.Start();

        InterfaceManager.Instance.commonTopUI.Init(Dlg_Back, "tiaozhan");
    }


    public void Show(RegionalMapInfo info, int index)
    {
        _index = index;
        _info = info;
        // The first entry of Generals supplies the portrait and name, so a map needs at least one
        // general.
        GeneralInfo info1 = GameConfig.Instance.GetGeneralInfo(_info.Generals[0]);

        GameUtility.Util.setUISpriteImage(_sprFace, info1.HeadIcon2);
        _labGeneralName.text = info1.Name;

        _item1.setItem(_info.DropShow1);
        _item2.setItem(_info.DropShow2);

        if (_labActionPoint != null)
            _labActionPoint.text = GameConfig.Instance.GetGloableString(8132) + _info.CostAction.ToString();
        if (_labNum != null)
            _labNum.text = Player.Instance.GetShowChallengCount(info);
        if (_labMoney != null)
            _labMoney.text = _info.Rewardmoney.ToString();
        if (_labCrystal != null)
            _labCrystal.text = _info.RewardCrystal.ToString();
    }

    public void Dlg_Back()
    {
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Info);
    }

    public void OnClick_GoTo()
    {
        // The checks run in order: a map is selected, the player level, the prerequisite map,
        // action points (opening a purchase dialog), the hard count cap, and finally the free
        // count.
        if (_info == null)
        {
            InterfaceManager.Instance.NoticeMessage(8190);
            return;
        }
        if (_info.RequiredLv > Player.Instance.level)
        {
            string str = GameConfig.Instance.GetGloableString(1041);
            InterfaceManager.Instance.NoticeMessage(string.Format(str, _info.RequiredLv));
            return;
        }
        if (_info.PreFB > 0 && !Player.Instance.isCompletedRegionialMap(_info.PreFB))
        {
            InterfaceManager.Instance.NoticeMessage(8330);
            return;
        }
        if (Player.Instance.actionPoint < _info.CostAction)
        {
            InterfaceManager.Instance.QuickCommonBuy(QuickCommonBuyDialog.QuickCommonBuyType.ActionPoint, null);
            return;
        }

        // The cap is checked before the free limit. With a free limit of 3 and a cap of 5, a flag
        // value of 4 opens the buy dialog with startGoTo as the continuation, and 5 is refused.
        if (Player.Instance.getFlag(_info.ChallengeFlag) >= AttrDefine.MAX_CHALLENGE_MODE_COUNT)
        {
            InterfaceManager.Instance.NoticeMessage(4120);
            return;
        }

        if (Player.Instance.getFlag(_info.ChallengeFlag) >= AttrDefine.MAX_CHALLENGE_MODE_FREE_COUNT)
        {
            InterfaceManager.Instance.QuickCommonBuy(
                QuickCommonBuyDialog.QuickCommonBuyType.ChallengeCount, 
                startGoTo, _info.ID.ToString());
            return;
        }

        startGoTo();
    }

    public void startGoTo()
    {
        // If CheckActiveGeneral fails, startGoTo returns here without a message of its own.
        if (!CheckManager.Instance.CheckActiveGeneral())
        {
            return;
        }
        GameUtility.Util.Log("挑战按钮按下了: " + _info.ID);
        BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_Challenge);
        BattleManager.Instance.setRegional(_info.ID);
        FriendManager.Instance.removeReinforcements();
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Ready);
    }	
}
