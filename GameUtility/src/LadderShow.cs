/*
 * Detail popup for one ladder opponent. Init fills the name, level, challenge cost and lineup, or
 * hides the popup when given null. OnClick_GoTo checks rank, flag 4 against the VIP Contest value
 * and action points before StartGoTo sends the challenge. The reply sets up BattleManager with the
 * stored opponent and loads the stage scene.
 */
using UnityEngine;

public class LadderShow : BaseUI 
{
	public UILabel _labName;
	public UILabel _labContent;
	public TianTiGeneralFrame[] _frame;

	private TianTiPlayerInfo _info;

	public void Awake()
	{
		gameObject.SetActiveRecursively(false);
		InterfaceManager.Instance.ladderShow = this;
	}

	public void Init(TianTiPlayerInfo info)
	{
		if(info == null){
			Hide();
			return;
		}

		Show();
		_info = info;
		_labName.text = info.name + " Lv" + info.lv;
		_labContent.text = GameConfig.Instance.GetGloableString(8132) + Player.Instance.vip.getTianTiCountPrice();
		// Every frame is hidden first, then generals fill the frames in order, so the lineup must
		// not be longer than _frame.
		foreach(TianTiGeneralFrame f in _frame){
			f.Hiden();
		}
		int _index = 0;
		foreach(BasicGeneralInfo b in info.generals){
			_frame[_index++].Init(b);
		}
	}

	public void OnClick_Close()
	{
		Hide();
	}

	public void OnClick_GoTo()
	{

		// Only an opponent with a smaller rank number than the player's own can be challenged; an
		// equal or larger number ends with a message.
		if(_info.rank == Player.Instance.tiantiRank){
			InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8127));
			return;
		}else if(_info.rank > Player.Instance.tiantiRank){
			InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8128));
			return;
		}else if(Player.Instance.getFlag(4) >= Player.Instance.vip.VIPCusInfo.Contest){
			InterfaceManager.Instance.NoticeMessage(8420);
			return;
		}else if(Player.Instance.actionPoint < Player.Instance.vip.getTianTiCountPrice()){
			InterfaceManager.Instance.QuickCommonBuy(
				QuickCommonBuyDialog.QuickCommonBuyType.ActionPoint,
                StartGoTo);
			return;
		}else{

			StartGoTo();
		}
	}

	public void StartGoTo()
	{
		if (!CheckManager.Instance.CheckActiveGeneral())
			return;

		// A missing or empty opponent lineup is refused before anything is sent.
		if (_info == null || _info.generals == null || _info.generals.Count == 0)
		{
            InterfaceManager.Instance.NoticeMessage(4125);
            return;
		}
		GameUtility.Util.Log("演武场挑战:" + _info.name);
		NetMsg.SendChallengeTiantiPlayerRpt(_info.rank, _info.name);
		InterfaceManager.Instance.NoticeWaiting(1.5f);
		GameUtility.Util.Log("SendChallengeTiantiPlayerRpt");
	}

	public void OnRecvChallengeTiantiPlayerNtf(int Errcode, int exploit, string target_name, int result, int random_seed)
	{
		InterfaceManager.Instance.EndNoticeWaiting();

		Debug.Log("Tianti -- Errcode:" + Errcode +" exploit:" + exploit +" result:" + result);
		if (Errcode != 0)
		{
			InterfaceManager.Instance.NoticeErrcode(Errcode);
			return;
		}

		BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_PVP_Ladder);
		BattleManager.Instance.setRegional(1000002);
		BattleManager.Instance.SetBattleSimulation(result, random_seed);

		// The enemy lineup comes from _info, so _info must still hold the challenged opponent when
		// the reply arrives.
		BattleManager.Instance.setEnemyPlayerGeneral(_info.generals);
		BattleManager.Instance.enemyPlayerName = target_name;

		BattleManager.Instance.drawRewoadData.clear();
		BattleManager.Instance.drawRewoadData.exploit = exploit;

		SceneManager.Instance.LoadScene(SceneDefine.Scene_Stage, SceneEffect.SceneEffect_FadeInOut_Black);
	}

}
