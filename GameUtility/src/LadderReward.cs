/*
 * Reward popup for the ladder. Show activates it and computes a preview from the player's previous
 * rank. OnClick_GetReward sends the claim, and the reply shows the granted amounts, hides the
 * popup and refreshes _ladder.
 */
using UnityEngine;

public class LadderReward : BaseUI 
{
	public UILabel _labMerit;
	public UILabel _labMoney;
	public Ladder _ladder;

	public void Awake()
	{
		InterfaceManager.Instance.ladderReward = this;
		gameObject.SetActiveRecursively(false);
	}

	public void Show()
	{
		gameObject.SetActiveRecursively(true);
		Refresh();
	}

	void Refresh()
	{
		// Flag 23 is read as the earlier rank, and zero falls back to the current tiantiRank.
		int _myOldRank = Player.Instance.getFlag(23);
		if(_myOldRank == 0) _myOldRank = Player.Instance.tiantiRank;
		int _money = 0;
		int _merit = 0;
		// Rewards fall linearly with rank. Rank 10 gives 412500 - 62500 = 350000 money and 875 -
		// 375 = 500 merit. Rank 200 gives 40000 and 80, the same as every rank past 200.
		if(_myOldRank <= 1){
			_money = 500000;
			_merit = 1000;
		}else if(_myOldRank <= 10) {
			_money = -6250 * _myOldRank + 412500;
			_merit = (int)(-37.5f *_myOldRank + 875);
		}else if(_myOldRank <= 100) {
			_money = -3111 * _myOldRank + 381111;
			_merit = (int)(-3.90f *_myOldRank + 539);
		}else if(_myOldRank <= 200){
			_money = - 300 *_myOldRank + 100000;
			_merit = (int)(-0.7f *_myOldRank + 220);
		}else{
			_money = 40000;
			_merit = 80;
		}
		_labMoney.text = GameConfig.Instance.GetGloableString(8130) + _money.ToString();
		_labMerit.text = GameConfig.Instance.GetGloableString(8130) + _merit.ToString();
	}

	public void OnClick_Close()
	{
		gameObject.SetActiveRecursively(false);
	}

	public void OnClick_GetReward()
	{
		InterfaceManager.Instance.NoticeWaiting(0.2f);
		NetMsg.SendGetTiantiRewardRpt();
	}

	public void OnRecvGetTiantiRewardNtf(int Errcode, int exploit, int gold, int exp)
	{
		InterfaceManager.Instance.EndNoticeWaiting();
		if (Errcode != 0)
		{
			InterfaceManager.Instance.NoticeErrcode(Errcode);
			return;
		}
		InterfaceManager.Instance.NoticeMessage(string.Format(GameConfig.Instance.GetGloableString(8131), exploit, gold));
		gameObject.SetActiveRecursively(false);
		_ladder.Refresh();
	}
}
