/*
 * Panel listing four modes with their remaining attempts. Start registers the panel with
 * InterfaceManager, draws once from the cached ActivityManager counts, shows a waiting notice and
 * requests fresh data; UpdateIkkitousenInfo is the reply path, which ends the wait and redraws.
 * Refresh gates three modes on the local day of the week, each open on two fixed days, and shows
 * the fourth every day. Reward buttons forward to the optional IkkitousenReward panel, and attack
 * buttons start the chosen mode through ActivityManager.
 */
using UnityEngine;
using System;

public class VIkkitousenUI : MonoBehaviour {
	
	public UILabel _labBai_ren_lian_zhan,_labYi_fu_dang_guan,_labBi_wu_jing_ji,_labJin_guo_ying_jie;
	
	public UISprite _sprBtn_Bai_ren_lian_zhan,_sprBtn_Yi_fu_dang_guan,_sprBtn_Bi_wu_jing_ji,_sprBtn_Jin_guo_ying_jie;
	
	public IkkitousenReward _IkkitousenReward;
	
	// Use this for initialization
	public void Start () {
		InterfaceManager.Instance.vIkkitousenUI = this;
		
		// Drawing before the request returns shows the last cached counts instead of empty labels.
		Refresh();
		
		//下发请求
		InterfaceManager.Instance.NoticeWaiting(0.2f);
		ActivityManager.Instance.SendActivityIkkitousenRpt();
	}
	
	//更新是被数据
	public void UpdateIkkitousenInfo() {
		InterfaceManager.Instance.EndNoticeWaiting();
		Refresh();
	}
	
	public void Refresh() {
		// DateTime.Now is the device's local time, so the open days follow the player's clock and
		// time zone.
		DateTime dt = DateTime.Now;
		
		// Prefix string shared by the "remaining/max" text of every open mode.
		string translate = GameConfig.Instance.GetGloableString(8525);
		//百人连斩
		if(_labBai_ren_lian_zhan != null) {
			// Open only on Monday and Thursday. On other days the label shows a closed text in
			// yellow and the button is swapped to the grey sprite.
			if(dt.DayOfWeek != DayOfWeek.Monday && dt.DayOfWeek != DayOfWeek.Thursday) {
				_labBai_ren_lian_zhan.text = GameConfig.Instance.GetGloableString(8520);
				_labBai_ren_lian_zhan.color = Color.yellow;
				if(_sprBtn_Bai_ren_lian_zhan != null) {
					_sprBtn_Bai_ren_lian_zhan.spriteName = "button_gray_1";
				}
			} else {
				int count = ActivityManager.Instance.getIkkitousenCount(IkkitousenMode.BAI_REN_LIAN_ZHAN);
				int maxCount = ActivityManager.Instance.getIkkitousenMaxCount(IkkitousenMode.BAI_REN_LIAN_ZHAN);
				// Remaining attempts are clamped at zero: with maxCount 5 and count 7 the label
				// reads 0/5 instead of -2/5.
				count = Math.Max(0,maxCount - count);
				_labBai_ren_lian_zhan.text = translate + count.ToString() + "/" + maxCount.ToString();
				_labBai_ren_lian_zhan.color = Color.green;
				if(_sprBtn_Bai_ren_lian_zhan != null) {
					_sprBtn_Bai_ren_lian_zhan.spriteName = "button_yellow_2";
				}
			}
		}
		//义夫荡馆
		if(_labYi_fu_dang_guan != null) {
			// Same gate, open on Tuesday and Friday.
			if(dt.DayOfWeek != DayOfWeek.Tuesday && dt.DayOfWeek != DayOfWeek.Friday) {
				_labYi_fu_dang_guan.text = GameConfig.Instance.GetGloableString(8521);
				_labYi_fu_dang_guan.color = Color.yellow;
				if(_sprBtn_Yi_fu_dang_guan != null) {
					_sprBtn_Yi_fu_dang_guan.spriteName = "button_gray_1";
				}
			} else {
				int count = ActivityManager.Instance.getIkkitousenCount(IkkitousenMode.YI_FU_DANG_GUAN);
				int maxCount = ActivityManager.Instance.getIkkitousenMaxCount(IkkitousenMode.YI_FU_DANG_GUAN);
				count = Math.Max(0,maxCount - count);
				_labYi_fu_dang_guan.text = translate + count.ToString() + "/" + maxCount.ToString();
				_labYi_fu_dang_guan.color = Color.green;
				if(_sprBtn_Yi_fu_dang_guan != null) {
					_sprBtn_Yi_fu_dang_guan.spriteName = "button_yellow_2";
				}
			}
		}
		//比武竞技
		if(_labBi_wu_jing_ji != null) {
			// Open on Wednesday and Saturday, so on Sunday all three gated modes show as closed.
			if(dt.DayOfWeek != DayOfWeek.Wednesday && dt.DayOfWeek != DayOfWeek.Saturday) {
				_labBi_wu_jing_ji.text = GameConfig.Instance.GetGloableString(8522);
				_labBi_wu_jing_ji.color = Color.yellow;
				if(_sprBtn_Bi_wu_jing_ji != null) {
					_sprBtn_Bi_wu_jing_ji.spriteName = "button_gray_1";
				}
			} else {
				int count = ActivityManager.Instance.getIkkitousenCount(IkkitousenMode.BI_WU_JING_JI);
				int maxCount = ActivityManager.Instance.getIkkitousenMaxCount(IkkitousenMode.BI_WU_JING_JI);
				count = Math.Max(0,maxCount - count);
				_labBi_wu_jing_ji.text = translate + count.ToString() + "/" + maxCount.ToString();
				_labBi_wu_jing_ji.color = Color.green;
				if(_sprBtn_Bi_wu_jing_ji != null) {
					_sprBtn_Bi_wu_jing_ji.spriteName = "button_yellow_2";
				}
			}
		}
		//进过游街
		if(_labJin_guo_ying_jie != null) {
			// This mode has no day gate and no button sprite swap, so it is always drawn as open.
			int count = ActivityManager.Instance.getIkkitousenCount(IkkitousenMode.JIN_GUO_YING_JIE);
			int maxCount = ActivityManager.Instance.getIkkitousenMaxCount(IkkitousenMode.JIN_GUO_YING_JIE);
			count = Math.Max(0,maxCount - count);
			_labJin_guo_ying_jie.text = translate + count.ToString() + "/" + maxCount.ToString();
			_labJin_guo_ying_jie.color = Color.green;
		}
	}
	
	public void OnClick_Explain() {
        // Explanation text of type 6. An empty string or the literal "0" counts as no text, and no
        // tip is shown.
        string content = GameConfig.Instance.GetMissionDesByType(6);
        if (content == string.Empty || content == "0")
            return;
        TipPanel.Show(content);
	}
	
	/// <summary>
	/// Each reward handler does nothing when no IkkitousenReward panel is assigned.
	/// </summary>
	public void OnClick_Reward_bai_ren_lian_zhan() {
		if(_IkkitousenReward != null) {
			_IkkitousenReward.ShowReward(IkkitousenMode.BAI_REN_LIAN_ZHAN);
		}
	}
	
	public void OnClick_Reward_yi_fu_dang_guan() {
		if(_IkkitousenReward != null) {
			_IkkitousenReward.ShowReward(IkkitousenMode.YI_FU_DANG_GUAN);
		}
	}
	
	public void OnClick_Reward_bi_wu_jing_ji() {
		if(_IkkitousenReward != null) {
			_IkkitousenReward.ShowReward(IkkitousenMode.BI_WU_JING_JI);
		}
	}
	
	public void OnClick_Reward_jin_guo_ying_jie() {
		if(_IkkitousenReward != null) {
			_IkkitousenReward.ShowReward(IkkitousenMode.JIN_GUO_YING_JIE);
		}
	}
	
	/// <summary>
	/// The attack handlers do not check the day gate; they pass the mode straight to
	/// ActivityManager.
	/// </summary>
	public void OnClick_Attack_bai_ren_lian_zhan() {
		ActivityManager.Instance.Activity_Ikkitousen(IkkitousenMode.BAI_REN_LIAN_ZHAN);
	}
	
	public void OnClick_Attack_yi_fu_dang_guan() {
		ActivityManager.Instance.Activity_Ikkitousen(IkkitousenMode.YI_FU_DANG_GUAN);
	}
	
	public void OnClick_Attack_bi_wu_jing_ji() {
		ActivityManager.Instance.Activity_Ikkitousen(IkkitousenMode.BI_WU_JING_JI);
	}
	
	public void OnClick_Attack_jin_guo_ying_jie() {
		ActivityManager.Instance.Activity_Ikkitousen(IkkitousenMode.JIN_GUO_YING_JIE);
	}
}
