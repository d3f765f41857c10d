using System;
using System.Collections.Generic;
using System.Text;
using torvaro;
using Xunit;

// The managers are singletons that GameMain also starts, so these run in the engine's collection.
[Collection("Engine")]
public class ManagerTests
{
	static byte[] Bytes(string text)
	{
		return Encoding.UTF8.GetBytes(text);
	}

	// Sets the server clock so that its time now is the given local time of today.
	static void ServerTimeAt(int hour, int minute)
	{
		DateTime at = DateTime.Now.Date.AddHours(hour).AddMinutes(minute);
		NetworkManager.Instance.SetServerTime(GameUtility.Util.ConvertDateTimeStamp(at));
	}

	[Fact]
	public void FriendFromSavedDataIsRemovedByNameWhenTheServerConfirms()
	{
		FriendManager.Instance.Init();
		FriendSavedData saved = new FriendSavedData();
		saved.name = Bytes("Ann");
		saved.level = 7;
		saved.last_send_flower_time = 1234;
		FriendManager.Instance.addFriend(saved);
		FriendManager.Instance.addFriend(saved);

		SimpleFriendInfo friend = Assert.Single(FriendManager.Instance.getFriendList());
		Assert.Equal("Ann", friend.Name);
		Assert.Equal(7, friend.Level);
		Assert.Equal(1234, friend.last_flower_time);
		Assert.Equal(FriendTypes.friend, friend.type);

		CaDelFriendNtf failed = new CaDelFriendNtf();
		failed.errcode = 1;
		failed.friend_name = Bytes("Ann");
		NetMsgImpl.OnDelFriendNtf(failed);
		Assert.Equal(1, FriendManager.Instance.getFriendCount());

		CaDelFriendNtf done = new CaDelFriendNtf();
		done.friend_name = Bytes("Ann");
		NetMsgImpl.OnDelFriendNtf(done);
		Assert.Equal(0, FriendManager.Instance.getFriendCount());
	}

	[Fact]
	public void NewEnemyTakesTheLevelOfTheManorFightRecord()
	{
		FriendManager.Instance.Init();
		ManorRobberSavedData robber = new ManorRobberSavedData();
		robber.name = Bytes("Bob");
		robber.level = 12;
		robber.gold = 300;
		FriendManager.Instance.addManorFightPlayer(robber);

		CaAddEnemyNtf added = new CaAddEnemyNtf();
		added.enemy_name = Bytes("Bob");
		NetMsgImpl.OnAddEnemyNtf(added);

		SimpleFriendInfo enemy = FriendManager.Instance.getEnemyPlayer("Bob");
		Assert.NotNull(enemy);
		Assert.Equal(12, enemy.Level);
		Assert.Equal(FriendTypes.enemy, enemy.type);
		Assert.Null(FriendManager.Instance.getEnemyPlayer("Ann"));
	}

	[Fact]
	public void SavedFightsAreAllKeptButANewFightReplacesThatPlayersEntry()
	{
		FriendManager.Instance.Init();
		PieceRobberSavedData first = new PieceRobberSavedData();
		first.name = Bytes("Cao");
		first.item_id = 1;
		PieceRobberSavedData second = new PieceRobberSavedData();
		second.name = Bytes("Cao");
		second.item_id = 2;
		FriendManager.Instance.addMiliBookFightPlayer(first);
		FriendManager.Instance.addMiliBookFightPlayer(second);
		Assert.Equal(2, FriendManager.Instance.getMiliBookFightPlayerList().Count);

		FriendManager.Instance.clearMiliBookFightPlayer();
		FriendManager.Instance.addMiliBookFightPlayer(first);
		CaAddPiecesChallengerNtf challenger = new CaAddPiecesChallengerNtf();
		challenger.data = second;
		NetMsgImpl.OnAddPiecesChallengerNtf(challenger);

		MiniBookFightPlayerInfo fight = Assert.Single(FriendManager.Instance.getMiliBookFightPlayerList());
		Assert.Equal(2, fight.itemID);
	}

	[Fact]
	public void GuanyuMealIsOpenOnlyInsideItsHoursOnServerTime()
	{
		ActivityManager.Instance.Init();
		CaActivityGuanyuNtf ntf = new CaActivityGuanyuNtf();
		ntf.can_get_reward1 = true;
		NetMsgImpl.OnActivityGuanyuNtf(ntf);

		ServerTimeAt(12, 30);
		Assert.True(ActivityManager.Instance.CheckActivityOpen_Guanyu());
		ServerTimeAt(15, 0);
		Assert.False(ActivityManager.Instance.CheckActivityOpen_Guanyu());
		ServerTimeAt(18, 30);
		Assert.False(ActivityManager.Instance.CheckActivityOpen_Guanyu());

		ServerTimeAt(12, 30);
		ActivityManager.Instance.UpdateGotGuanyuReward();
		Assert.False(ActivityManager.Instance.CheckActivityOpen_Guanyu());
	}

	[Fact]
	public void DongzhuoIsOpenFromItsStartHourWhileTheBossLives()
	{
		ActivityManager.Instance.Init();
		ServerTimeAt(Activity_DongzhuoInfo.startHour - 1, 59);
		Assert.False(ActivityManager.Instance.CheckActivityOpen_Dongzhuo());
		ServerTimeAt(Activity_DongzhuoInfo.startHour, 30);
		Assert.True(ActivityManager.Instance.CheckActivityOpen_Dongzhuo());

		CaActivityDongzhuoInfoNtf dead = new CaActivityDongzhuoInfoNtf();
		dead.boss_full_hp = 100;
		NetMsgImpl.OnActivityDongzhuoInfoNtf(dead);
		Assert.False(ActivityManager.Instance.CheckActivityOpen_Dongzhuo());
	}

	[Fact]
	public void ActivityTabIsReadOnce()
	{
		ActivityManager.Instance.Init();
		ActivityManager.Instance.setActivityType(ActivityType.Activity_Runaway);
		Assert.Equal(ActivityType.Activity_Runaway, ActivityManager.Instance.checkActivityType());
		Assert.Equal(ActivityType.Activity_Null, ActivityManager.Instance.checkActivityType());
		Assert.Equal(ActivityType.Activity_CBP, ActivityManager.Instance.getActivityType("Activity_CBP"));
		Assert.Equal(ActivityType.Activity_CBP, ActivityManager.Instance.getActivityType("08_Activity_CBP"));
	}

	[Fact]
	public void RunawayStateIsStoredWhereTheScreenAndTheBattleReadIt()
	{
		ActivityManager.Instance.Init();
		CaActivityBaozouNtf ntf = new CaActivityBaozouNtf();
		ntf.count = 1;
		ntf.max_count = 3;
		ntf.current_level = 5;
		ntf.left_exponent = 4;
		ntf.current_exponent = 9;
		ntf.attr2 = 1;
		ntf.extra_attack = 10;
		ntf.extra_hp = 20;
		NetMsgImpl.OnActivityBaozouNtf(ntf);

		Activity_RunawayInfo info = ActivityManager.Instance.runawayInfo;
		Assert.Equal(10, info.totleAddAttr[6u]);
		Assert.Equal(20, info.totleAddAttr[8u]);
		Assert.Equal(1, info.attrs[2]);
		Assert.True(info.isBuyAttr);
		Assert.Equal(4, info.currentExponent);
		Assert.Equal(9, info.totalExponent);
		Assert.True(ActivityManager.Instance.CheckActivityOpen_Runaway());
		Assert.Equal(20, ActivityManager.Instance.getBossAddAttrList(true)[8u]);
		Assert.Empty(ActivityManager.Instance.getBossAddAttrList(false));

		ntf.count = 3;
		NetMsgImpl.OnActivityBaozouNtf(ntf);
		Assert.False(ActivityManager.Instance.CheckActivityOpen_Runaway());
	}

	[Fact]
	public void IkkitousenCountsAreKeptByMode()
	{
		ActivityManager.Instance.Init();
		CaActivityYiQiDangXianNtf ntf = new CaActivityYiQiDangXianNtf();
		ntf.count.AddRange(new int[] { 0, 1, 2, 2, 3 });
		ntf.max_count.AddRange(new int[] { 0, 2, 2, 2, 3 });
		NetMsgImpl.OnActivityYiQiDangXianNtf(ntf);

		Assert.Equal(1, ActivityManager.Instance.getIkkitousenCount(IkkitousenMode.BAI_REN_LIAN_ZHAN));
		Assert.Equal(3, ActivityManager.Instance.getIkkitousenCount(IkkitousenMode.JIN_GUO_YING_JIE));
		Assert.Equal(3, ActivityManager.Instance.getIkkitousenMaxCount(IkkitousenMode.JIN_GUO_YING_JIE));
		// The daily mode is used up and the others have nothing left except on their weekdays.
		DayOfWeek today = DateTime.Now.DayOfWeek;
		bool firstModeToday = today == DayOfWeek.Monday || today == DayOfWeek.Thursday;
		Assert.Equal(firstModeToday, ActivityManager.Instance.CheckActivityOpen_Ikkitousen());
	}

	[Fact]
	public void FirstRechargeTipShowsUntilTheRewardIsTaken()
	{
		ActivityManager.Instance.Init();
		Assert.Equal(0, ActivityManager.Instance.GetFirstChargeCount());
		Assert.False(ActivityManager.Instance.CheckActivityOpen_FirstCharge());

		CaActivityFirstRechargeNtf ntf = new CaActivityFirstRechargeNtf();
		ntf.first_recharge_yuanbao = 60;
		NetMsgImpl.OnActivityFirstRechargeNtf(ntf);
		Assert.Equal(60, ActivityManager.Instance.GetFirstChargeCount());
		Assert.True(ActivityManager.Instance.CheckActivityOpen_FirstCharge());

		ActivityManager.Instance.UpdateGotFirstChargeReward();
		Assert.False(ActivityManager.Instance.CheckActivityOpen_FirstCharge());
	}

	[Fact]
	public void ReinforcementScreenOpensOnItsTeachingStageAndAfterIt()
	{
		Player.Instance.resetWorldMapList();
		Assert.True(CheckManager.Instance.checkShowReinUI(AttrDefine.REGIONAL_ACTIVITY_REIN_MAP_ID));
		Assert.False(CheckManager.Instance.checkShowReinUI(AttrDefine.REGIONAL_SOLDIERUP_MAP_ID));
		Assert.False(CheckManager.Instance.checkShowQianDaoUI());

		Player.Instance.addRegionialMap(AttrDefine.REGIONAL_ACTIVITY_REIN_MAP_ID);
		Assert.True(CheckManager.Instance.checkShowReinUI(AttrDefine.REGIONAL_SOLDIERUP_MAP_ID));
		Player.Instance.resetWorldMapList();
	}

	[Fact]
	public void SkipBattleEnterIsKeptButNotInTheTutorialBattle()
	{
		CheckManager.Instance.SetSkipBattleEnter(true);
		BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_PVE);
		Assert.True(CheckManager.Instance.IsSkipBattleEnter());
		Assert.True(CheckManager.Instance.CheckSkipBattleEnter());

		BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_Tutorial);
		Assert.False(CheckManager.Instance.CheckSkipBattleEnter());

		CheckManager.Instance.SetSkipBattleEnter(false);
		BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_PVE);
		Assert.False(CheckManager.Instance.CheckSkipBattleEnter());
	}

	[Fact]
	public void BattleNeedsAnActiveGeneralElseTheGeneralScreenIsOpened()
	{
		Player.Instance.removeAllGeneral();
		TutorialManager.Instance.Init();
		Assert.False(CheckManager.Instance.CheckActiveGeneral());
		Assert.True(TutorialManager.Instance.isOpenSysFunction(SysFunctions.General_Info));
	}

	[Fact]
	public void ChatLinesAreKeptForTheChatScreen()
	{
		ChatManager.Instance.Init();
		CaChatNtf ntf = new CaChatNtf();
		ntf.channel = 1;
		ntf.sender_name = Bytes("Ann");
		ntf.content = Bytes("hello");
		NetMsgImpl.OnChatNtf(ntf);

		ChatInfo chat = Assert.Single(ChatManager.Instance.getChatInfoList());
		Assert.Equal("Ann", chat.senderName);
		Assert.Equal("hello", chat.content);
	}

	[Fact]
	public void ReplayGivesTheSameRollsForTheSameSeed()
	{
		List<int> first = new List<int>();
		BattleManager.Instance.SetBattleSimulation(2, 77);
		Assert.Equal(2, BattleSimulator.Instance.resoult);
		for (int i = 0; i < 50; i++)
		{
			if (i % 3 == 0)
				BattleSimulator.Instance.SwitchAttacker();
			first.Add(BattleSimulator.Instance.GetRandom());
		}
		Assert.All(first, roll => Assert.InRange(roll, 1, 100));
		Assert.True(new HashSet<int>(first).Count > 10);

		BattleManager.Instance.SetBattleSimulation(2, 77);
		for (int i = 0; i < 50; i++)
		{
			if (i % 3 == 0)
				BattleSimulator.Instance.SwitchAttacker();
			Assert.Equal(first[i], BattleSimulator.Instance.GetRandom());
		}

		BattleManager.Instance.SetBattleSimulation(2, 78);
		List<int> other = new List<int>();
		for (int i = 0; i < 50; i++)
			other.Add(BattleSimulator.Instance.GetRandom());
		Assert.NotEqual(first, other);
	}

	[Fact]
	public void AttackersDrawFromTheirOwnSequences()
	{
		BattleSimulator.Instance.SetSimulation(0, 5);
		int a1 = BattleSimulator.Instance.GetRandom();
		int a2 = BattleSimulator.Instance.GetRandom();

		BattleSimulator.Instance.SetSimulation(0, 5);
		Assert.Equal(a1, BattleSimulator.Instance.GetRandom());
		BattleSimulator.Instance.SwitchAttacker();
		BattleSimulator.Instance.GetRandom();
		BattleSimulator.Instance.SwitchAttacker();
		Assert.Equal(a2, BattleSimulator.Instance.GetRandom());
	}

	[Fact]
	public void TimesAreFormattedUpToTheirLargestUnit()
	{
		Assert.Equal("01:02:05", 3725.FormatToTime(true, true, CExpand.MaxTimeUnit.Hour));
		Assert.Equal("00:05:30", 330.FormatToTime(true, true, CExpand.MaxTimeUnit.Hour));
		Assert.Equal("05:30", 330.FormatToTime(true, false, CExpand.MaxTimeUnit.Hour));
		Assert.Equal("50:00:00", (50 * 3600).FormatToTime(true, false, CExpand.MaxTimeUnit.Hour));
		Assert.Equal("62:05", CExpand.FormatToTime(3725.9, true, true, CExpand.MaxTimeUnit.Minute));
		Assert.Equal("00:00", (-3).FormatToTime(true, false, CExpand.MaxTimeUnit.Hour));
		Assert.Equal("1周1天3小时", ((8 * 24 + 3) * 3600).FormatToTime(false, false, CExpand.MaxTimeUnit.Week));
		Assert.Equal("0秒", 0.FormatToTime(false, false, CExpand.MaxTimeUnit.Week));
	}
}
