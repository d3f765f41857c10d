/*
 * Drives the friend, activity, check, tutorial and battle-simulator singletons directly. Each test
 * builds a server message and hands it to the matching NetMsgImpl handler, as the network would,
 * then reads the result back from the manager; no server or GameSession is started. Checks that
 * depend on the clock set the server time first with ServerTimeAt, and the last test works through
 * CExpand's time formatting.
 */
using System;
using System.Text;
using torvaro;
using Xunit;

// The managers are singletons that GameMain also starts, so these run in the engine's collection.
[Collection("Engine")]
public class ManagerTests
{
	/// <summary>
	/// Names travel as UTF-8 byte arrays in these messages, so each name is encoded the same way
	/// here.
	/// </summary>
	static byte[] Bytes(string text)
	{
		return Encoding.UTF8.GetBytes(text);
	}

	// Sets the server clock so that its time now is the given local time of today.
	static void ServerTimeAt(int hour, int minute)
	{
		// DateTime.Now.Date is local midnight today, so (15, 0) gives today at 15:00 local time;
		// converted to a stamp, it moves the server clock and leaves the machine clock alone.
		DateTime at = DateTime.Now.Date.AddHours(hour).AddMinutes(minute);
		NetworkManager.Instance.SetServerTime(GameUtility.Util.ConvertDateTimeStamp(at));
	}

	[Fact]
	public void NewEnemyTakesTheLevelOfTheManorFightRecord()
	{
		FriendManager.Instance.Init();
		ManorRobberSavedData robber = new ManorRobberSavedData();
		robber.name = Bytes("Bob");
		robber.level = 12;
		robber.gold = 300;
		// The robber record is the only source of a level: the enemy notice below carries just the
		// name.
		FriendManager.Instance.addManorFightPlayer(robber);

		CaAddEnemyNtf added = new CaAddEnemyNtf();
		added.enemy_name = Bytes("Bob");
		// The handler matches the new enemy to the record by the name "Bob" and copies its level
		// 12.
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
		// Adding directly keeps both entries, although both carry the name "Cao".
		FriendManager.Instance.addMiliBookFightPlayer(second);
		Assert.Equal(2, FriendManager.Instance.getMiliBookFightPlayerList().Count);

		FriendManager.Instance.clearMiliBookFightPlayer();
		FriendManager.Instance.addMiliBookFightPlayer(first);
		CaAddPiecesChallengerNtf challenger = new CaAddPiecesChallengerNtf();
		challenger.data = second;
		// Unlike the direct adds, the notification replaces the entry under the same name, so the
		// single entry left has item 2.
		NetMsgImpl.OnAddPiecesChallengerNtf(challenger);

		MiniBookFightPlayerInfo fight = Assert.Single(FriendManager.Instance.getMiliBookFightPlayerList());
		Assert.Equal(2, fight.itemID);
	}

	[Fact]
	public void GuanyuAndDongzhuoAreClosedOutsideTheirHoursOnServerTime()
	{
		ActivityManager.Instance.Init();
		CaActivityGuanyuNtf ntf = new CaActivityGuanyuNtf();
		ntf.can_get_reward1 = true;
		// Only the first reward flag is set; the second meal's flag stays false.
		NetMsgImpl.OnActivityGuanyuNtf(ntf);
		ServerTimeAt(15, 0);
		Assert.False(ActivityManager.Instance.CheckActivityOpen_Guanyu());
		// the second meal's hours, whose reward isn't offered
		ServerTimeAt(18, 30);
		Assert.False(ActivityManager.Instance.CheckActivityOpen_Guanyu());

		// One minute before the start hour, for example 11:59 when startHour is 12.
		ServerTimeAt(Activity_DongzhuoInfo.startHour - 1, 59);
		Assert.False(ActivityManager.Instance.CheckActivityOpen_Dongzhuo());
	}

	[Fact]
	public void IkkitousenCountsAreKeptByMode()
	{
		ActivityManager.Instance.Init();
		CaActivityYiQiDangXianNtf ntf = new CaActivityYiQiDangXianNtf();
		// The lists are read by mode index. Only entry 4 is below its maximum (2 of 3), so it is
		// the mode with one left, and its maximum of 3 is what getIkkitousenMaxCount reports for
		// JIN_GUO_YING_JIE.
		ntf.count.AddRange(new int[] { 0, 1, 2, 2, 2 });
		ntf.max_count.AddRange(new int[] { 0, 1, 2, 2, 3 });
		NetMsgImpl.OnActivityYiQiDangXianNtf(ntf);

		Assert.Equal(1, ActivityManager.Instance.getIkkitousenCount(IkkitousenMode.BAI_REN_LIAN_ZHAN));
		Assert.Equal(2, ActivityManager.Instance.getIkkitousenCount(IkkitousenMode.JIN_GUO_YING_JIE));
		Assert.Equal(3, ActivityManager.Instance.getIkkitousenMaxCount(IkkitousenMode.JIN_GUO_YING_JIE));
		// the daily mode has one left, whatever the day; then every mode is used up
		Assert.True(ActivityManager.Instance.CheckActivityOpen_Ikkitousen());
		// The same message object is changed and sent again; count 3 of 3 on entry 4 leaves no
		// mode open.
		ntf.count[4] = 3;
		NetMsgImpl.OnActivityYiQiDangXianNtf(ntf);
		Assert.False(ActivityManager.Instance.CheckActivityOpen_Ikkitousen());
	}

	[Fact]
	public void ReinforcementScreenOpensOnItsTeachingStageAndAfterIt()
	{
		// Clears the stages, so the reinforcement screen shows only on its own teaching stage.
		Player.Instance.resetWorldMapList();
		Assert.True(CheckManager.Instance.checkShowReinUI(AttrDefine.REGIONAL_ACTIVITY_REIN_MAP_ID));
		Assert.False(CheckManager.Instance.checkShowReinUI(AttrDefine.REGIONAL_SOLDIERUP_MAP_ID));
		Assert.False(CheckManager.Instance.checkShowQianDaoUI());

		// Once the teaching stage is done, later stages such as the soldier-upgrade one show the
		// screen too.
		Player.Instance.addRegionialMap(AttrDefine.REGIONAL_ACTIVITY_REIN_MAP_ID);
		Assert.True(CheckManager.Instance.checkShowReinUI(AttrDefine.REGIONAL_SOLDIERUP_MAP_ID));
		// Resets again so that later tests in the collection don't start with this stage done.
		Player.Instance.resetWorldMapList();
	}

	[Fact]
	public void BattleNeedsAnActiveGeneralElseTheGeneralScreenIsOpened()
	{
		// With no generals, the check fails; the general screen's function must then be open after
		// the tutorial's Init.
		Player.Instance.removeAllGeneral();
		TutorialManager.Instance.Init();
		Assert.False(CheckManager.Instance.CheckActiveGeneral());
		Assert.True(TutorialManager.Instance.isOpenSysFunction(SysFunctions.General_Info));
	}

	[Fact]
	public void AttackersDrawFromTheirOwnSequences()
	{
		// Seeds attacker 0; a1 and a2 are its first two draws.
		BattleSimulator.Instance.SetSimulation(0, 5);
		int a1 = BattleSimulator.Instance.GetRandom();
		int a2 = BattleSimulator.Instance.GetRandom();

		BattleSimulator.Instance.SetSimulation(0, 5);
		Assert.Equal(a1, BattleSimulator.Instance.GetRandom());
		BattleSimulator.Instance.SwitchAttacker();
		// This draw comes from the other attacker's sequence, so after switching back the next
		// draw is still a2.
		BattleSimulator.Instance.GetRandom();
		BattleSimulator.Instance.SwitchAttacker();
		Assert.Equal(a2, BattleSimulator.Instance.GetRandom());
	}

	[Fact]
	public void TimesAreFormattedUpToTheirLargestUnit()
	{
		// 330 s is 5 min 30 s; with the hour shown this gives 00:05:30, and with the second flag
		// false the hour is dropped.
		Assert.Equal("00:05:30", 330.FormatToTime(true, true, CExpand.MaxTimeUnit.Hour));
		Assert.Equal("05:30", 330.FormatToTime(true, false, CExpand.MaxTimeUnit.Hour));
		// 3725.9 s: the fraction is dropped, and 3725 s is 62 min 5 s, with minutes running past
		// 60 because the minute is the largest unit.
		Assert.Equal("62:05", CExpand.FormatToTime(3725.9, true, true, CExpand.MaxTimeUnit.Minute));
		// A negative time formats as zero.
		Assert.Equal("00:00", (-3).FormatToTime(true, false, CExpand.MaxTimeUnit.Hour));
		// 8 days and 3 hours split into 1 week, 1 day and 3 hours, with unit words instead of
		// colons; units that are zero are left out.
		Assert.Equal("1周1天3小时", ((8 * 24 + 3) * 3600).FormatToTime(false, false, CExpand.MaxTimeUnit.Week));
		Assert.Equal("0秒", 0.FormatToTime(false, false, CExpand.MaxTimeUnit.Week));
	}
}
