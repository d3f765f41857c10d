/*
 * Runs the activity, achievement and sign-in flows end to end through a GameSession: each test
 * enters the city as one account, checks the reports the client sent with s.Sent, then feeds the
 * server's notices in with s.Server.Push, or queues an answer with s.Server.SetAnswer, and reads
 * the result back from ActivityManager, BattleManager, the player or a screen component.
 * ActivityManager is a process-wide singleton reached through the Activities property, so its
 * records carry over from one step of a test to the next. The Engine collection keeps xUnit from
 * running these tests in parallel with the other engine tests.
 */
using System;
using torvaro;
using UnityEngine;
using Xunit;

// The activities, achievements and the daily sign-in: each request goes out as its screen or the
// battle sends it, the stand-in answers it, and the state the server then pushes reaches the
// managers.
[Collection("Engine")]
public class ActivityJobTests
{
	/// <summary>
	/// The account that every test enters the city as and that every push is addressed to.
	/// </summary>
	const string Account = "liubei";

	static ActivityManager Activities
	{
		get { return ActivityManager.Instance; }
	}

	/// <summary>
	/// ActivityManager reads its hour and date through NetworkManager.ToServerTime, so moving the
	/// server clock here is how the tests pick the Guanyu meal, the Dongzhuo start hour and the day
	/// change.
	/// </summary>
	static void ServerTimeAt(DateTime time)
	{
		NetworkManager.Instance.SetServerTime(GameUtility.Util.ConvertDateTimeStamp(time));
	}

	[Fact]
	public void StartGameAsksForEveryActivityAndANewServerDayAsksAgain()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			// One check for each of the seven reports that SendUpdateActivityInfo sends.
			s.Sent<CaActivityFirstRechargeRpt>();
			s.Sent<CaActivityTotalRechargeRpt>();
			s.Sent<CaActivityGuanyuRpt>();
			s.Sent<CaActivityTaoyuanRpt>();
			s.Sent<CaActivityYiQiDangXianRpt>();
			s.Sent<CaActivityBaozouRpt>();
			s.Sent<CaActivityMenghuoRpt>();

			// finished_today set to true makes CheckActivityOpen_Menghuo false.
			s.Server.Push(Account, new CaActivityMenghuoNtf { day = 1, finished_today = true });
			GameSession.Run(() => !Activities.CheckActivityOpen_Menghuo());
			// the next day's answer: today's reward not taken yet
			ServerTimeAt(DateTime.Now.AddDays(1));
			// Update compares serverNow().Date with m_infoDay, which the first
			// SendUpdateActivityInfo stored. One day ahead they differ, so all seven reports go
			// out again, and the fresh Menghuo answer reopens the activity.
			GameSession.Run(() => Activities.CheckActivityOpen_Menghuo());
		}
	}

	[Fact]
	public void RechargeRewardsStayOpenUntilTheServerSaysTheyAreTaken()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			s.Sent<CaActivityFirstRechargeRpt>();
			s.Server.Push(Account, new CaActivityFirstRechargeNtf { first_recharge_yuanbao = 60 });
			// 60 yuanbao above zero with has_get_reward still false is what opens the
			// first-recharge activity.
			GameSession.Run(() => Activities.CheckActivityOpen_FirstCharge());
			// GetFirstChargeReward keeps the highest tier whose recharge is at most 60, so the
			// table must hold a tier of exactly 60.
			Assert.Equal(60, Activities.GetFirstChargeReward().recharge);
			NetMsg.SendActivityFirstRechargeRewardRpt();
			s.Sent<CaActivityFirstRechargeRewardRpt>();
			s.Server.Push(Account, new CaActivityFirstRechargeNtf { first_recharge_yuanbao = 60, has_get_reward = true });
			// Only the server's has_get_reward flag closes the activity; sending the claim alone
			// changes nothing.
			GameSession.Run(() => !Activities.CheckActivityOpen_FirstCharge());

			s.Sent<CaActivityTotalRechargeRpt>();
			// UpdateTotalChargeRewardInfo copies the flags up to the record's array length and
			// sets any index the notice lacks to false. One true here marks only tier 0 as taken.
			CaActivityTotalRechargeNtf total = new CaActivityTotalRechargeNtf { total_recharge_yuanbao = 600 };
			total.has_get_reward.Add(true);
			s.Server.Push(Account, total);
			GameSession.Run(() => Activities.CheckActivityOpen_TotalCharge());
			// Tier 0 is taken. Tier 1 is untaken and within 600. Tier 2 is untaken, so it is
			// refused because its recharge is above 600 or it lies past the list.
			Assert.False(Activities.IsCanGetTChargeReward(0));
			Assert.True(Activities.IsCanGetTChargeReward(1));
			Assert.False(Activities.IsCanGetTChargeReward(2));

			// AcitvityChargeReward counts its tiers from 1
			NetMsg.SendActivityTotalRechargeRewardRpt(1 + 1);
			Assert.Equal(2, s.Sent<CaActivityTotalRechargeRewardRpt>().reward_index);
			// A second true marks tier 1 as taken. Nothing claimable is left, so
			// CheckActivityOpen_TotalCharge turns false.
			total.has_get_reward.Add(true);
			s.Server.Push(Account, total);
			GameSession.Run(() => !Activities.CheckActivityOpen_TotalCharge());
		}
	}

	[Fact]
	public void SwornBrothersMenghuoAndGuanyuFollowTheServersAnswers()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			s.Sent<CaActivityTaoyuanRpt>();
			CaActivityTaoyuanNtf sworn = new CaActivityTaoyuanNtf();
			// One brother gives m_swornBrotherCount 1. That, together with isGet false, opens
			// Taoyuan.
			sworn.info.Add(new SwornBrotherInfo { gold = 2000 });
			s.Server.Push(Account, sworn);
			GameSession.Run(() => Activities.CheckActivityOpen_Taoyuan());
			NetMsg.SendActivityTaoyuanRewardRpt();
			s.Sent<CaActivityTaoyuanRewardRpt>();
			// The same notice is sent again with the reward marked as taken. This sets
			// taoyuanInfo.isGet, which alone closes Taoyuan.
			sworn.has_taken_reward = true;
			s.Server.Push(Account, sworn);
			GameSession.Run(() => !Activities.CheckActivityOpen_Taoyuan());

			// Still open, because no notice in this test has marked today finished yet.
			Assert.True(Activities.CheckActivityOpen_Menghuo());
			NetMsg.SendActivityMenghuoRewardRpt();
			s.Sent<CaActivityMenghuoRewardRpt>();
			s.Server.Push(Account, new CaActivityMenghuoNtf { day = 2, finished_today = true });
			// a refused answer leaves the day as it was
			s.Server.Push(Account, new CaActivityMenghuoNtf { errcode = (int)AsClErrorCode.ERR_ALREADY_FINISH_ACTIVITY_TODAY });

			// the first meal, on the server's clock
			ServerTimeAt(DateTime.Now.Date.AddHours(12).AddMinutes(30));
			// At 12:30 guanyuMeal returns 1, so CheckActivityOpen_Guanyu reads only
			// can_get_reward1.
			s.Server.Push(Account, new CaActivityGuanyuNtf { can_get_reward1 = true });
			GameSession.Run(() => Activities.CheckActivityOpen_Guanyu());
			// The day-2 notice set finished_today, and the refused one after it did not clear it.
			Assert.False(Activities.CheckActivityOpen_Menghuo());
			NetMsg.SendActivityGuanyuRewardRpt();
			s.Sent<CaActivityGuanyuRewardRpt>();
			// An empty notice sets both meal flags to false, which closes Guanyu.
			s.Server.Push(Account, new CaActivityGuanyuNtf());
			GameSession.Run(() => !Activities.CheckActivityOpen_Guanyu());
		}
	}

	[Fact]
	public void IkkitousenBattleReportsItsModeAndTakesItsReward()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			// isIkkitousenOpenToday opens JIN_GUO_YING_JIE on every weekday, so this test does not
			// depend on the device's day. The other modes open on two weekdays each.
			Activities.Activity_Ikkitousen(IkkitousenMode.JIN_GUO_YING_JIE);
			GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_Ready));
			GameSession.Win();
			CaActivityYiQiDangXianRewardRpt report = s.Sent<CaActivityYiQiDangXianRewardRpt>();
			// The report's index is the mode number that Activity_Ikkitousen stored in
			// ikkitousenInfo.mode.
			Assert.Equal((int)IkkitousenMode.JIN_GUO_YING_JIE, report.index);
			Assert.True(report.is_success);

			s.Server.Push(Account, new CaActivityYiQiDangXianRewardNtf { item_id = 10102, item_level = 2, count = 1 });
			GameSession.Run(() => BattleManager.Instance.drawRewoadData.drawLotteryID == 10102);
			Assert.Equal(1, BattleManager.Instance.drawRewoadData.drawLotteryType);
			Assert.Equal(2, BattleManager.Instance.drawRewoadData.drawLotteryLevel);

			// A refused reward sends the player back to the activity scene with the Ikkitousen tab
			// set.
			s.Server.Push(Account, new CaActivityYiQiDangXianRewardNtf { errcode = (int)AsClErrorCode.ERR_ACTIVITY_MAX_COUNT });
			GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_Activity));
			// checkActivityType returns the tab and clears it, so a second read would give
			// Activity_Null.
			Assert.Equal(ActivityType.Activity_Ikkitousen, Activities.checkActivityType());
		}
	}

	[Fact]
	public void RunawayBattleReportsItsModeAndTakesItsReward()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			s.Sent<CaActivityBaozouRpt>();
			// The count defaults to 0, which is below max_count 3, so Runaway is open.
			// Activity_Runaway refuses once count reaches maxCount.
			s.Server.Push(Account, new CaActivityBaozouNtf { max_count = 3, current_level = 5 });
			GameSession.Run(() => Activities.CheckActivityOpen_Runaway());
			Activities.Activity_Runaway(RunawayMode.LI_ZHAN);
			GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_Ready));
			GameSession.Win();
			CaActivityBaozouStartRpt report = s.Sent<CaActivityBaozouStartRpt>();
			// The report carries the RunawayMode that Activity_Runaway stored in runawayInfo.mode.
			Assert.Equal((int)RunawayMode.LI_ZHAN, report.mode);
			Assert.True(report.is_success);
			Assert.Equal(3, report.star);

			s.Server.Push(Account, new CaActivityBaozouStartNtf { exponent_reward = 4, gold_reward = 300, yuanbao_reward = 2 });
			GameSession.Run(() => BattleManager.Instance.drawRewoadData.exponent == 4);
			Assert.Equal(300, BattleManager.Instance.drawRewoadData.money);
			Assert.Equal(2, BattleManager.Instance.drawRewoadData.yuanbao);

			s.Server.Push(Account, new CaActivityBaozouStartNtf { errcode = (int)AsClErrorCode.ERR_ACTIVITY_LACK_EXPONENT });
			GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_Activity));
			// As with Ikkitousen, the error returns to the Runaway tab, and reading the tab clears
			// it.
			Assert.Equal(ActivityType.Activity_Runaway, Activities.checkActivityType());
		}
	}

	[Fact]
	public void ZhaoyunRewardAndCooldownComeFromTheBattlesAnswer()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			// BattleManager after a won battle
			NetMsg.SendActivityZhaoyunRpt(1);
			Assert.Equal(1, s.Sent<CaActivityZhaoyunRpt>().action);
			s.Server.Push(Account, new CaActivityZhaoyunNtf { reward_crystal = 20, reward_item = 10102, cd_seconds = 600 });
			// OnActivityZhaoyunRewardNtf copies the crystal and item and starts the cooldown from
			// cd_seconds.
			GameSession.Run(() => Activities.cbpInfo.reward_item == 10102);
			Assert.Equal(20, Activities.cbpInfo.reward_crystal);
			// The check is 590 rather than 600 because the cooldown may already have run down a
			// little while the notice was applied.
			Assert.True(Activities.cbpInfo.cdTime > 590f);

			// ActivityCBP's claim button: a refused claim keeps the reward, a taken one clears it
			ActivityCBP screen = new GameObject("ActivityCBP").AddComponent<ActivityCBP>();
			screen._buttonsBattle = new GameObject("Battle");
			screen._buttonsGetReward = new GameObject("GetReward");
			screen._labTime = new GameObject("Time").AddComponent<UILabel>();
			screen._labTime.transform.parent = new GameObject("TimeBar").transform;
			s.Server.SetAnswer(new CaActivityZhaoyunRewardNtf { errcode = (int)AsClErrorCode.ERR_IN_ACTIVITY_CD_TIME });
			screen.SendMessage("on_GetReward_clicked", null);
			s.Sent<CaActivityZhaoyunRewardRpt>();
			s.Settle();
			// The queued answer is a cooldown error, so reward_item still holds 10102.
			Assert.Equal(10102, Activities.cbpInfo.reward_item);
			screen.SendMessage("on_GetReward_clicked", null);
			GameSession.Run(() => Activities.cbpInfo.reward_item == 0);
			Assert.True(screen._buttonsBattle.active);
		}
	}

	[Fact]
	public void DongzhuoClosesWhenAHitLeavesTheBossDead()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			ServerTimeAt(DateTime.Now.Date.AddHours(Activity_DongzhuoInfo.startHour).AddMinutes(30));
			s.Server.Push(Account, new CaActivityDongzhuoInfoNtf { boss_hp = 100, boss_full_hp = 100 });
			// Half an hour past startHour passes the hour check, and a reported boss HP of 100
			// keeps Dongzhuo open.
			GameSession.Run(() => Activities.CheckActivityOpen_Dongzhuo());
			// BeatDongUI's first attack, and the server's answer: the hit killed the boss
			s.Server.SetAnswer(new CaActivityDongzhuoNtf { boss_hp = 0, damage = 100 });
			NetMsg.SendActivityDongzhuoRpt(1);
			Assert.Equal(1, s.Sent<CaActivityDongzhuoRpt>().action);
			// Once a boss has been reported, bossHP 0 closes Dongzhuo. Before any report, the boss
			// counts as alive.
			GameSession.Run(() => !Activities.CheckActivityOpen_Dongzhuo());
			Assert.Equal(100, Activities.dongzhuoInfo.bossMaxHP);
		}
	}

	[Fact]
	public void MenghuosTalkTakesTodaysRewardAndMarksTodayDone()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			// ActivityMenghuo opened on the third day, today's talk not held yet
			s.Server.SetAnswer(new CaActivityMenghuoNtf { day = 3 });
			ActivityMenghuo screen = new GameObject("ActivityMenghuo").AddComponent<ActivityMenghuo>();
			screen._startActivityObject = new GameObject("Start");
			screen._rewardActivityObject = new GameObject("Reward");
			screen._buttonsObject = new GameObject("Buttons");
			screen._buttonsObject.AddComponent<UIPanel>();
			screen._womanTalk = new GameObject("Woman");
			screen._menTalk = new GameObject("Men");
			screen._rewardItemList = new MenghuoRewardItem[0];
			screen._labDay = new GameObject("Day").AddComponent<UILabel>();
			GameSession.Run(() => !screen._buttonsObject.active);
			GameSession.Run(() => screen._buttonsObject.active);

			screen.SendMessage("on_Seduction_clicked", null);
			s.Sent<CaActivityMenghuoRewardRpt>();
			GameSession.Run(() => screen.isFinish);
			Assert.Equal(3, screen.day);
			Assert.Equal("3/7", screen._labDay.text);
			// Taking today's talk leaves finished_today set, which closes Menghuo.
			Assert.False(Activities.CheckActivityOpen_Menghuo());
		}
	}

	[Fact]
	public void AchievementIsClaimableFromItsFlagUntilTheServerMarksItTaken()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			Achievement achievements = Player.Instance.PlayerAchievement;
			AchievementInfo generalsLevel = achievements.Get(3);
			Assert.False(achievements.CanComplete(generalsLevel));
			// Pushing the flag at the achievement's own Param1 is what marks it completed and
			// shows the tip.
			s.Server.Push(Account, new CaUpdatePlayerFlagNtf { flag = (int)PlayerFlagId.FLAG_MAX_GENERAL_LEVEL, value = generalsLevel.Param1 });
			GameSession.Run(() => generalsLevel.bCompleted);
			Assert.True(achievements.IsShowTip);

			// AchievementRecordUI's claim
			NetMsg.SendGetAchievementRewardRpt(generalsLevel.ID);
			Assert.Equal(3, s.Sent<CaGetAchievementRewardRpt>().achievement_id);
			// The taken mark is bit FlagBit - 1 of the achievement's flag; for example, FlagBit 3
			// gives the value 4.
			s.Server.Push(Account, new CaUpdatePlayerFlagNtf { flag = generalsLevel.Flag, value = 1 << (generalsLevel.FlagBit - 1) });
			GameSession.Run(() => achievements.IsComplete(generalsLevel));
			Assert.False(achievements.CanComplete(generalsLevel));
			Assert.False(achievements.IsShowTip);
		}
	}

	[Fact]
	public void StartGameGoesToTheSignInWhileTheDaysDrawsAreLeft()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			// the stage that opens the sign-in, won
			Player.Instance.addRegionialMap(AttrDefine.REGIONAL_ACTIVITY_QD_MAP_ID);
			s.Server.Push(Account, new CaContinueLoginInfoNtf { continue_login_days = 2, get_reward_count = 1 });
			s.Server.Push(Account, new CaStartGameNtf());
			GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_SignIn));
			// SignInUI.Lottery
			NetMsg.SendGetLoginRewardRpt();
			s.Sent<CaGetLoginRewardRpt>();

			// the first login day has one draw
			s.Server.Push(Account, new CaContinueLoginInfoNtf { continue_login_days = 1, get_reward_count = 1 });
			s.Server.Push(Account, new CaStartGameNtf());
			// With one day and its one draw, start-game goes to the info scene instead of the
			// sign-in.
			GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_Info));
		}
	}
}
