using System.Collections.Generic;
using System.Reflection;
using System.Text;
using torvaro;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class BattleJobTests
{
	[Fact]
	public void LoginMapsGiveTheStagesTheirStarsAndOpenWhatFollows()
	{
		using (var s = new GameSession())
		{
			s.EnterCity();
			CaBasicInfoNtf info = new CaBasicInfoNtf { role_name = Encoding.UTF8.GetBytes("liubei"), level = 6 };
			info.generals.Add(new GeneralSavedData { uuid = 1, id = 1085, level = 1, star = 1, is_equipped = true });
			info.world_maps.Add(new WorldMapSavedData { world_id = 1001 });
			for (int i = 1; i <= 5; i++)
				info.regional_maps.Add(new RegionalMapSavedData { regional_id = 1001000 + i, star = i % 3 + 1 });
			s.Server.Push("liubei", info);
			GameSession.Run(() => Player.Instance.isCompletedRegionialMap(1001005));

			Assert.Equal(3, Player.Instance.getRegionialMapStar(1001002));
			Assert.Equal(11, Player.Instance.getWorldMapStarNum(1001));
			// every stage of Wuling but its boss is done: the next world and its first stage open
			Assert.True(Player.Instance.isUnlockWorldMap(1002));
			Assert.True(Player.Instance.isUnlockRegionalMap(1001006));
			Assert.True(Player.Instance.isUnlockRegionalMap(1002001));
			Assert.False(Player.Instance.isUnlockRegionalMap(1002002));
			Assert.False(Player.Instance.isUnlockWorldMap(1003));
			Assert.True(Player.Instance.isUnLockRegionalMapLevel(1002001));
			Assert.False(Player.Instance.isUnLockRegionalMapLevel(1003001));
			Assert.False(Player.Instance.isUnlockRegionalMap(999));

			// the challenge stage's attempts of the day are counted under its ChallengeFlag
			s.Server.Push("liubei", new CaUpdatePlayerFlagNtf { flag = 11, value = 1 });
			GameSession.Run(() => Player.Instance.getFlag(11) == 1);
			Assert.Equal("2", Player.Instance.GetShowChallengCount(GameConfig.Instance.GetRegionalMapInfo(1001)));
		}
	}

	// The stage's detail popup (its widgets aren't there), registered as its Init registers it.
	static MapLevelDetailUI OpenStageDetail()
	{
		MapLevelDetailUI popup = new GameObject("LevelDetailUI").AddComponent<MapLevelDetailUI>();
		InterfaceManager.Instance.mapLevelDetailUI = popup;
		return popup;
	}

	[Fact]
	public void ChallengedStageIsSetUpWithItsLineUp()
	{
		using (var s = new GameSession())
		{
			s.EnterCity();
			BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_PVE);
			OpenStageDetail();
			NetMsg.SendChallengeRegionalRpt(1001002);
			GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_Ready));

			Assert.Equal(1001002, BattleManager.Instance.regionalID);
			BattleGeneral self = BattleManager.Instance.getSelectedGeneral(true);
			Assert.Equal(1085, self.generalID);
			Assert.Null(BattleManager.Instance.getSelfGeneralByIndex(2));
			Assert.Equal(5001, BattleManager.Instance.getEnemyGeneralByIndex(1).generalID);
			Assert.Equal(5002, BattleManager.Instance.getEnemyGeneralByIndex(2).generalID);
			Assert.Null(BattleManager.Instance.getEnemyGeneralByIndex(3));
			Assert.Equal(BattleMode.BattleMode_PVE, BattleManager.Instance.getBattleMode());

			// an error answer leaves the stage as it was
			MapLevelDetailUI popup = OpenStageDetail();
			s.Server.Push("liubei", new CaChallengeRegionalNtf { errcode = (int)AsClErrorCode.ERR_LACK_ACTION_POINT, regional_id = 1001003 });
			s.Server.Push("liubei", new CaUpdateActionPointNtf { action_point = 5 });
			GameSession.Run(() => Player.Instance.actionPoint == 5);
			Assert.Equal(1001002, BattleManager.Instance.regionalID);
			Assert.True(popup != null);
		}
	}

	[Fact]
	public void ChallengeOfAStageWithHelpersOffersTheOtherRoles()
	{
		using (var s = new GameSession())
		{
			s.Server.AddAccount("caocao", "peach", "caocao", 5001);
			s.Server.AddAccount("sunquan", "peach", "sunquan", 5002);
			s.EnterCity();
			BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_PVE);
			// the helpers' dialog (its prefab's script alone) opens three levels above the popup
			MapLevelDetailUI popup = OpenStageDetail();
			popup.transform.parent = new GameObject("Map").transform;
			popup.transform.parent.parent = new GameObject("MapUI").transform;
			popup._reinforcements = new GameObject("ReinforcementsUI");
			popup._reinforcements.AddComponent<ReinforcementsUIModels>();
			NetMsg.SendChallengeRegionalRpt(1002002);
			GameSession.Run(() => GameObject.Find("ReinforcementsUI(Clone)") != null);

			ReinforcementsUIModels dialog = GameObject.Find("ReinforcementsUI(Clone)").GetComponent<ReinforcementsUIModels>();
			List<Reinforcements> offered = (List<Reinforcements>)typeof(ReinforcementsUIModels).GetField("_ReinforcementsList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
			Assert.Equal(new[] { "caocao", "sunquan" }, offered.ConvertAll(r => r.simplePlayer.Name));
			Assert.Equal(new[] { 5001, 5002 }, offered.ConvertAll(r => r.basicGeneral.simpleGeneral.id));
		}
	}

	// The stage is set up as the challenge's answer sets it up; the fight ends with one side dead.
	static void Fight(int regionalID, bool win)
	{
		BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_PVE);
		Assert.True(BattleManager.Instance.setRegional(regionalID));
		BattleManager.Instance.setAllGeneralDeath(win ? false : true, true);
		Assert.True(BattleManager.Instance.checkCompletedBattle());
	}

	[Fact]
	public void WonStageGetsItsStarsAndOpensTheNextLostOneOffersTheUpgrade()
	{
		using (var s = new GameSession())
		{
			s.EnterCity();
			Fight(1001001, true);
			Assert.Equal(3, BattleManager.Instance.currentStar);
			BattleManager.Instance.RequestBattleReward();
			Assert.Equal(BattleState.BattleState_Request_Reward, BattleManager.Instance.currBattleState);
			GameSession.Run(() => Player.Instance.isCompletedRegionialMap(1001001));
			Assert.Equal(3, Player.Instance.getRegionialMapStar(1001001));
			Assert.True(Player.Instance.isUnlockRegionalMap(1001002));
			Assert.Equal(BattleState.BattleState_Null, BattleManager.Instance.currBattleState);
			Assert.Equal(1001001, BattleManager.Instance.checkPlayNewRegionalFinishTalk());

			// the lottery card that the answer names
			s.Server.Push("liubei", new CaEnterRegionalNtf { reward_type = 1, reward_id = 10102, reward_count = 2, reward_level = 3 });
			GameSession.Run(() => BattleManager.Instance.drawRewoadData.drawLotteryID == 10102);
			Assert.Equal(1, BattleManager.Instance.drawRewoadData.drawLotteryType);
			Assert.Equal(2, BattleManager.Instance.drawRewoadData.drawLotteryCount);
			Assert.Equal(3, BattleManager.Instance.drawRewoadData.drawLotteryLevel);

			Fight(1001002, false);
			Assert.False(BattleManager.Instance.isBattleSuccess());
			BattleManager.Instance.RequestBattleReward();
			GameSession.Run(() => BattleManager.Instance.currBattleState == BattleState.BattleState_Null);
			Assert.False(Player.Instance.isCompletedRegionialMap(1001002));
			Assert.True(BattleManager.Instance.checkShowUpgradeDialog());
			Assert.False(BattleManager.Instance.checkShowUpgradeDialog());

			// an error answer sends the player back to the map
			s.Server.Push("liubei", new CaEnterRegionalNtf { errcode = (int)AsClErrorCode.ERR_LACK_ACTION_POINT });
			GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_SelectMap));
		}
	}

	[Fact]
	public void CapturedBossIsReportedWithTheSurrenderChoiceOnce()
	{
		using (var s = new GameSession())
		{
			s.EnterCity();
			Fight(1001006, true);
			Assert.True(BattleManager.Instance.isBossRegional());
			// a won boss waits for the surrender screen's choice
			BattleManager.Instance.RequestBattleReward();
			Assert.Equal(BattleState.BattleState_Request_Reward_End, BattleManager.Instance.currBattleState);

			BattleManager.Instance.SendChallengeBossRpt(SurrenderTypes.Surrender);
			Assert.True(NetworkManager.Instance.sendLock);
			GameSession.Run(() => !NetworkManager.Instance.sendLock);
			Assert.Equal(3, Player.Instance.getRegionialMapStar(1001006));
			// three stars on Yiling: its achievement can be claimed
			Assert.True(Player.Instance.PlayerAchievement.Get(201).bCompleted);

			// a lost boss fight is reported at once, with no choice
			Fight(1001006, false);
			BattleManager.Instance.RequestBattleReward();
			Assert.Equal(BattleState.BattleState_Request_Reward, BattleManager.Instance.currBattleState);
			Assert.True(NetworkManager.Instance.sendLock);
			GameSession.Run(() => !NetworkManager.Instance.sendLock);

			s.Server.Push("liubei", new CaChallengeBossNtf { errcode = (int)AsClErrorCode.ERR_LACK_ACTION_POINT });
			GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_SelectMap));
		}
	}

	[Fact]
	public void SweepAnswerGoesToTheStagePopupNotToTheLastBattle()
	{
		using (var s = new GameSession())
		{
			s.EnterCity();
			Fight(1001002, true);
			// the popup with the stage that Init gives it and the widgets that the sweep's answer fills
			MapLevelDetailUI popup = OpenStageDetail();
			typeof(MapLevelDetailUI).GetField("_info", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(popup, GameConfig.Instance.GetRegionalMapInfo(1001001));
			popup._objNormal = popup._objRaids = popup._raidsButton = new GameObject("Raids");
			popup._raidsText = new GameObject("RaidsText").AddComponent<UILabel>();
			popup._labRaidsPoint = new GameObject("RaidsPoint").AddComponent<UILabel>();
			NetMsg.SendEnterRegionalRpt(1001001, true, 3, true);
			GameSession.Run(() => !string.IsNullOrEmpty(popup._raidsText.text));
			// the stage's exp, crystal and silver, and the answer's extra reward
			Assert.Equal("获得奖励：80 经验 ,10 水晶 ,200 银两 以及 100 银两", popup._raidsText.text);
			Assert.False(Player.Instance.isCompletedRegionialMap(1001002));
		}
	}

	// A unit as its prefab would make it: a root with the fx, avatar and sound children, on the
	// stage's grid.
	static T Unit<T>(uint camp, int gridX, int gridY) where T : MovableObject
	{
		GameObject root = new GameObject(typeof(T).Name);
		foreach (string name in new[] { "fx", "avatar", "sound" })
			new GameObject(name).transform.parent = root.transform;
		T unit = root.AddComponent<T>();
		unit.setGUID(Counter.NEW_OBJ_GUID());
		unit.setCamp(camp);
		unit.setPosition(gridX * MapStage.MAP_GRID_SX + 1, gridY * MapStage.MAP_GRID_SY + 1);
		return unit;
	}

	static General Leader(uint camp, int id, int gridX)
	{
		General general = Unit<General>(camp, gridX, 10);
		general.setGeneral(id, 1, 1);
		GOBManager.Instance.addGeneral(general, true);
		return general;
	}

	// Ten strikes on a soldier as the AI makes them: the attack of the slot that the distance picks,
	// cast on its animation's key frame; each entry is the hp it lost.
	static List<int> Strikes(Soldier attacker, Soldier target)
	{
		List<int> lost = new List<int>();
		for (int i = 0; i < 10; i++)
		{
			target.setAttr(GOBAttrType.Type_hp, 100, GOBAttrOp.Attrop_Current);
			attacker.Attack(target);
			attacker.OnAniKey();
			lost.Add(100 - target.getAttr(GOBAttrType.Type_hp));
		}
		return lost;
	}

	[Fact]
	public void SoldiersStrikeWithTheirTableAttackAndAReplayMissesByTheHitModulusAlike()
	{
		using (new GameSession())
		{
			SceneManager.Instance.getMapStage().updateMapInfo();
			Leader(1, 1085, 10);
			Leader(2, 5001, 40);
			Soldier sword = Unit<Soldier>(1, 20, 12);
			sword.setSoldier(101, 1);
			Soldier spear = Unit<Soldier>(2, 21, 12);
			spear.setSoldier(103, 1);

			// a ladder replay: the rolls come from the server's seed
			BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_PVP_Ladder);
			BattleManager.Instance.SetBattleSimulation(0, 4242);
			List<int> first = Strikes(sword, spear);
			Assert.All(first, hp => Assert.Contains(hp, new[] { 0, 20 }));
			Assert.Contains(0, first);
			Assert.Contains(20, first);

			BattleManager.Instance.SetBattleSimulation(0, 4242);
			Assert.Equal(first, Strikes(sword, spear));
		}
	}

	[Fact]
	public void BattleGeneralSumsLevelStarEquipmentFormationAndAssistants()
	{
		using (new GameSession())
		{
			BasicGeneralInfo basic = new BasicGeneralInfo();
			basic.simpleGeneral.id = 1085;
			basic.simpleGeneral.lv = 1;
			basic.simpleGeneral.star = 2;
			basic.current_soldier_id = 101;
			basic.current_soldier_level = 1;
			basic.current_formation_id = 1101;
			basic.equip1_id = 10101;
			basic.equip1_Lv = 1;
			basic.assist_general_atk = 5;
			basic.assist_general_hp = 30;
			BattleGeneral battleGeneral = BattleGeneral.CreateBattleGeneral(basic);
			// attack 120 + weapon 60 + formation 10, star 2 adds 10% of that, the assistants 5
			Assert.Equal(214, battleGeneral.atk);
			// hp 800 + weapon 100 + formation 20, 10%, assistants 30
			Assert.Equal(1042, battleGeneral.maxHp);
			Assert.Equal(1042, battleGeneral.hp);

			SceneManager.Instance.getMapStage().updateMapInfo();
			General general = Unit<General>(1, 10, 10);
			general.setGeneral(1085, 1, 2);
			general.updateGeneral(battleGeneral);
			// a countered formation takes its bonus back
			general.removeFormationAttrs();
			Assert.Equal(204, general.getAttr(GOBAttrType.Type_atk));
			Assert.Equal(1022, general.getAttr(GOBAttrType.Type_hp_max));
		}
	}

	[Fact]
	public void SkillSpendsMpAndEnergyThenWaitsItsCooldownWhileEnergyRefills()
	{
		using (new GameSession())
		{
			SceneManager.Instance.getMapStage().updateMapInfo();
			BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_PVE);
			General leader = Leader(1, 1085, 20);
			General enemy = Leader(2, 5001, 21);
			leader.setAttr(GOBAttrType.Type_energy, 1, GOBAttrOp.Attrop_Current);
			int hp = enemy.getAttr(GOBAttrType.Type_hp);

			Assert.True(leader.isCanUseSkill(1));
			Assert.True(leader._useSkill(1));
			leader.castSkill();
			// Sweep: attack 120 x 150% + 30
			Assert.Equal(hp - 210, enemy.getAttr(GOBAttrType.Type_hp));
			Assert.Equal(50, leader.getAttr(GOBAttrType.Type_mp));
			Assert.Equal(0, leader.getAttr(GOBAttrType.Type_energy));
			Assert.Equal(10f, leader.GetSkillCDRecoverTime(2011));
			Assert.False(leader.isCanUseSkill(1));

			// five seconds: half the cooldown, a quarter of the energy (5 hundredths a second)
			EngineHost.Step = 0.1f;
			for (int i = 0; i < 50; i++)
			{
				EngineHost.Frame();
			}
			EngineHost.Step = 0;
			Assert.Equal(0.5f, leader.GetSkillCDRecoverRate(2011), 2);
			Assert.Equal(0.25f, leader.getEnergyRecoverRate(), 2);

			// the recover-energy effect fills it and ends the cooldown
			EffectManager.Instance.ExecEffect(new SkillEffect { effectType = EffectType.Type_Recover_Energy, pOwner = leader, pTarget = leader });
			Assert.Equal(1, leader.getAttr(GOBAttrType.Type_energy));
			Assert.True(leader.isCanUseSkill(1));
		}
	}

	[Fact]
	public void WithNoEnemyCommanderTheNearestTargetIsTheNearestEnemyTroop()
	{
		using (new GameSession())
		{
			SceneManager.Instance.getMapStage().updateMapInfo();
			General leader = Leader(1, 1085, 20);
			Soldier spear = Unit<Soldier>(2, 22, 10);
			spear.setSoldier(103, 1);
			// the candidates end with the missing commander, a null
			Assert.Same(spear, GOBManager.Instance.getNearestTarget(leader));
			Assert.Same(spear, GOBManager.Instance.getNearestAttackTarget(leader));
		}
	}

	[Fact]
	public void AFormationsCentreSoldiersAreTakenOnePerBlock()
	{
		using (new GameSession())
		{
			MapStage stage = SceneManager.Instance.getMapStage();
			stage.updateMapInfo();
			General leader = Leader(1, 1085, 20);
			// formation 1101's first block lies at cells (1,1) of the left side's blocks, its fourth at (2,4)
			int x = stage.gridRange.x1 + 2, y = stage.gridRange.y1 + 2;
			Soldier first = Unit<Soldier>(1, x + 1, y + 1);
			Soldier fourth = Unit<Soldier>(1, x + 2, y + 5);
			List<MovableObject> centres = GOBManager.Instance.getFormationCenterSoldierList(leader);
			Assert.Contains(first, centres);
			Assert.Contains(fourth, centres);
		}
	}

	[Fact]
	public void AMoveToAPointAtAnotherHeightEnds()
	{
		using (new GameSession())
		{
			SceneManager.Instance.getMapStage().updateMapInfo();
			Leader(1, 1085, 10);
			Soldier sword = Unit<Soldier>(1, 20, 12);
			sword.setSoldier(101, 1);
			Assert.True(sword.Moveto(sword.getPosition() + new Vector3(MapStage.MAP_GRID_SX * 2, 10f, 0f)));
			// two cells at speed 80 take 3.2 s
			for (int i = 0; i < 100 && sword.Physics.isMoving(); i++)
				sword.Physics.UpdateMove(0.05f, false);
			Assert.False(sword.Physics.isMoving());
		}
	}

	[Fact]
	public void AGeneralWhosePipeEndsOnArrivalStops()
	{
		using (new GameSession())
		{
			SceneManager.Instance.getMapStage().updateMapInfo();
			General leader = Leader(1, 1085, 10);
			// a pipe that only waits: the arrival drops the wait, and the AI step then ends the pipe
			AIGoalPipe pipe = new AIGoalPipe("arrive");
			pipe.PushGoal(new AIGoal_Wait("wait").Clone("5", ""));
			leader.OnSelectPipe(pipe);
			leader.setAction(GOBDefine.OBJ_ACTION_RUN);
			leader.OnAIArrived();
			Assert.False(leader.isMoving());
		}
	}
}
