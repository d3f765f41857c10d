/*
 * Main panel of this activity. Start registers it with InterfaceManager, draws the cached
 * runawayInfo values, shows a waiting notice and requests fresh data. Refresh ends that wait,
 * fills the labels through configured format strings, and opens the add popup when isBuyAttr is
 * set. The attack buttons pass a mode to ActivityManager.
 */
using UnityEngine;
using torvaro;


public class VRunawayUI : MonoBehaviour {

	public UILabel _topText,_labLevel,_labValText,_labTipText;
	
	public VRunawayRankingUI _rankingModel;
	
	public VRunawayAdd _addModel;

	// Use this for initialization
	public void Start () {
		InterfaceManager.Instance.vRunawayUI = this;
		Refresh();
		InterfaceManager.Instance.NoticeWaiting(0.2f);
		NetMsg.SendActivityBaozouRpt();
	}

	public void OnClick_ShowRanking() {
		_rankingModel.Show();
	}
	
	public void Refresh() {
		InterfaceManager.Instance.EndNoticeWaiting();
		// Remaining tries are clamped at zero; for example, maxCount 3 and count 4 shows 0.
		int tick = Mathf.Max(0,ActivityManager.Instance.runawayInfo.maxCount - ActivityManager.Instance.runawayInfo.count);
		_topText.text = string.Format(GameConfig.Instance.GetGloableString(8177),ActivityManager.Instance.runawayInfo.totalExponent,ActivityManager.Instance.runawayInfo.currentExponent,tick,ActivityManager.Instance.runawayInfo.maxCount);
		_labLevel.text = ActivityManager.Instance.runawayInfo.level.ToString();
		// Reads the accumulated attribute totals at keys 6 and 8, which the format string takes in
		// that order.
		_labValText.text = string.Format(GameConfig.Instance.GetGloableString(8178),ActivityManager.Instance.runawayInfo.totleAddAttr[6u],ActivityManager.Instance.runawayInfo.totleAddAttr[8u]);
		_labTipText.text = string.Format(GameConfig.Instance.GetGloableString(8179),ActivityManager.Instance.runawayInfo.maxLevel,ActivityManager.Instance.runawayInfo.maxExponent);
		
		// Start also calls Refresh, so the popup can appear from cached data before the reply
		// arrives, and again on each later Refresh while isBuyAttr stays true.
		if(ActivityManager.Instance.runawayInfo.isBuyAttr) {
			_addModel.Show();
		}
	}
	
	public void OnClick_Explain() {
        string content = GameConfig.Instance.GetMissionDesByType(5);
        if (content == string.Empty || content == "0")
            return;
        TipPanel.Show(content);
	}
	
	public void OnClick_Attack_XueZhan() {
		ActivityManager.Instance.Activity_Runaway(RunawayMode.XUE_ZHAN);
	}
	
	public void OnClick_Attack_LiZhan() {
		ActivityManager.Instance.Activity_Runaway(RunawayMode.LI_ZHAN);
	}
	
	public void OnClick_Attack_FenZhan() {
		ActivityManager.Instance.Activity_Runaway(RunawayMode.FEN_ZHAN);
	}
}
