using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using torvaro;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ManorLadderJobTests
{
	const string Account = "liubei";
	static readonly MethodInfo AddPart = typeof(GameObject).GetMethod("AddComponent");
	static readonly MethodInfo GetPart = typeof(GameObject).GetMethod("GetComponent", Type.EmptyTypes);
	static readonly List<GameObject> built = new List<GameObject>();
	static UIAtlas atlas;

	static Manor Manor(int id)
	{
		return Player.Instance.playerManor.getCurrentManor(id);
	}

	static int Now()
	{
		return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	static TargetBasicInfo Target(string name, int level, params int[] generals)
	{
		var t = new TargetBasicInfo { name = Encoding.UTF8.GetBytes(name), level = level, looted_manor_gold = 2000 };
		t.general1 = new GeneralBasicData { id = generals[0], level = level, star = 1 };
		if (generals.Length > 1)
			t.general2 = new GeneralBasicData { id = generals[1], level = level, star = 1 };
		return t;
	}

	// Pushes the message, then waits until the game has taken it.
	static void Push(GameSession s, object message)
	{
		s.Server.Push(Account, message);
		s.Settle();
	}

	// The rivals' screens find their three player slots and the fight count by name.
	static (string, Type)[] Slots(Type control)
	{
		return new[] { ("FightPlayer_1", control), ("FightPlayer_2", control), ("FightPlayer_3", control), ("LabFightCount", typeof(UILabel)) };
	}

	static T Slot<T>(MonoBehaviour ui, int n) where T : Component
	{
		return ui.transform.Find("FightPlayer_" + n).GetComponent<T>();
	}

	// The notice panel as its prefab holds it, its line's label in a font: what the game tells the player.
	static UILabel Notice()
	{
		NoticeMessage panel = Open<NoticeMessage>(("text_parent", typeof(GameObject)), ("text_bg", typeof(GameObject)), ("text_1", typeof(GameObject)));
		UILabel line = new GameObject("labText").AddComponent<UILabel>();
		line.transform.parent = panel.transform.Find("text_1");
		line.font = line.gameObject.AddComponent<UIFont>();
		return line;
	}

	// A screen as its prefab holds it, under the shared top bar, its sprites in an atlas with the
	// ladder ranks' and the generals' ranks' backgrounds; it wakes once it is whole.
	static T Open<T>(params (string name, Type part)[] children) where T : MonoBehaviour
	{
		if (InterfaceManager.Instance.commonTopUI == null)
			new GameObject("CommonTopUI").AddComponent<CommonTopUI>();
		if (atlas == null)
		{
			atlas = new GameObject("Atlas").AddComponent<UIAtlas>();
			foreach (int id in new[] { 8123, 8124, 8125, 8126, 8163, 8164, 8165, 8166, 8167, 8168 })
				atlas.spriteList.Add(new UIAtlas.Sprite { name = GameConfig.Instance.GetGloableString(id) });
		}
		built.Clear();
		GameObject go = Build(typeof(T).Name, null, typeof(T), children);
		for (int i = built.Count - 1; i >= 0; i--)
			built[i].active = true;
		return go.GetComponent<T>();
	}

	// An object with its part: more parts (no name), the named children (the controls that screens
	// find by name, or the objects of the fields of that name), then each unset Inspector field of the
	// game's scripts gets a child of its type (three for an array).
	static GameObject Build(string name, Transform parent, Type part, params (string name, Type part)[] children)
	{
		GameObject go = new GameObject(name);
		go.active = false;
		go.transform.parent = parent;
		built.Add(go);
		foreach (var c in children)
			if (c.name == null)
				AddPart.MakeGenericMethod(c.part).Invoke(go, null);
			else
				Build(c.name, go.transform, c.part).AddComponent<NGUIExtraControl>();
		if (part == typeof(GameObject) || part == typeof(Transform))
			return go;
		object p = AddPart.MakeGenericMethod(part).Invoke(go, null);
		if (p is UISprite sprite)
			sprite.atlas = atlas;
		if (part.Assembly != typeof(GameMain).Assembly)
			return go;
		foreach (FieldInfo f in part.GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (f.GetValue(p) != null || t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t))
				continue;
			Array a = Array.CreateInstance(t, f.FieldType.IsArray ? 3 : 1);
			for (int i = 0; i < a.Length; i++)
			{
				Transform named = f.FieldType.IsArray ? null : go.transform.Find(f.Name);
				GameObject child = named != null ? named.gameObject : Build(f.Name, go.transform, t);
				a.SetValue(t == typeof(GameObject) ? child : t == typeof(Transform) ? child.transform : GetPart.MakeGenericMethod(t).Invoke(child, null), i);
			}
			f.SetValue(p, f.FieldType.IsArray ? a : a.GetValue(0));
		}
		return go;
	}

	[Fact]
	public void ManorYieldsForTheVipHoursAndIsReaped()
	{
		using (var s = new GameSession())
		{
			s.EnterCity();
			s.Server.Push(Account, new CaUpdateVipLevelNtf { vip_level = 2 });
			s.Server.Push(Account, new CaUpdateManorNtf { manor = new ManorSavedData { manor_id = 101, last_reap_time = Now() - 2 * 3600 - 30 } });
			s.Server.Push(Account, new CaUpdateManorNtf { manor = new ManorSavedData { manor_id = 201, last_reap_time = Now() - 12 * 3600 } });
			s.Server.Push(Account, new CaUpdateManorSaveTimeNtf { save_seconds = 3600 });
			GameSession.Run(() => Manor(201) != null && Manor(201).money > 0);
			// VIP 2: 10% more, for 10 hours at most; the farm (2 a minute) was reaped 2 hours ago, the houses (4) 12
			Assert.Equal(2 * 120 * 110 / 100, Manor(101).money);
			Assert.Equal(4 * 600 * 110 / 100, Manor(201).money);
			GameSession.Run(() => Player.Instance.playerManor.protectTime < 3600f);
			Assert.True(Player.Instance.playerManor.protectTime > 3500f);

			Push(s, new CaReapManorNtf { errcode = (int)AsClErrorCode.ERR_MANOR_HAS_NOT_OUTPUT, manor_id = 101 });
			Assert.Equal(2 * 120 * 110 / 100, Manor(101).money);

			// ManorSelectCommon.OnClick_Charge
			NetMsg.SendReapManorRpt(Manor(101).manorInfo.BuildID);
			GameSession.Run(() => Manor(101).money == 0);
			Assert.InRange(Manor(101).StartTime, Now() - 60, Now());
		}
	}

	[Fact]
	public void ManorIsUpgradedFromItsScreenAndGuarded()
	{
		using (var s = new GameSession())
		{
			s.EnterCity();
			Push(s, new CaUpdateMoneyNtf { money = 5000 });
			Push(s, new CaUpdateManorNtf { manor = new ManorSavedData { manor_id = 101, last_reap_time = Now() } });

			// ManorSelectCommon opens the farm's upgrade screen
			ManorLevelUpDetailUI ui = Open<ManorLevelUpDetailUI>();
			ui.Init(GameConfig.Instance.GetManorInfo(101), Manor(101));
			ui.OnClick_LevelUP_Money();
			GameSession.Run(() => Manor(101).lv == 2);
			Assert.Equal(102, Manor(101).id);
			Assert.Equal(102, s.Server.Received<CaUpgradeManorRpt>().manor_id);
			Assert.False(s.Server.Received<CaUpgradeManorRpt>().use_yuanbao);

			// ManorUIChooseGeneral.Back
			uint uid = Player.Instance.getGeneralArray()[0].uid;
			NetMsg.SendSetManorGeneralRpt((int)uid, 0, 0);
			GameSession.Run(() => Player.Instance.playerManor.getManorGeneralCount() == 1);
			Assert.Equal(uid, Player.Instance.playerManor.getManorGeneralList()[0].uid);
			Push(s, new CaSetManorGeneralNtf { errcode = (int)AsClErrorCode.ERR_INVALID_GENERAL_UUID });
			Assert.Equal(1, Player.Instance.playerManor.getManorGeneralCount());
		}
	}

	[Fact]
	public void ManorOwnersAreListedAndTheRaidIsReported()
	{
		using (var s = new GameSession())
		{
			s.EnterCity();
			// a raid's refused report sends the player back to the manor, where ManorUI opens the raid screen
			s.Server.Push(Account, new CaChallengeManorsOwnerNtf { errcode = (int)AsClErrorCode.ERR_LOOT_MANOR_FAILED });
			GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_Manor));
			var owners = new CaRefreshManorsOwnerListNtf();
			owners.owners.Add(Target("Dongzhuo", 30, 1001, 1002));
			s.Server.SetAnswer(owners);
			// the raid screen asks for the owners
			ManorFightUI ui = Open<ManorFightUI>(Slots(typeof(ManorPlayerControl)));
			ManorPlayerControl first = Slot<ManorPlayerControl>(ui, 1);
			GameSession.Run(() => first._LabPlayerName.text == "Dongzhuo");
			Assert.True(first.gameObject.active);
			Assert.Equal("2000", first._labMoney.text);
			Assert.False(Slot<ManorPlayerControl>(ui, 2).gameObject.active);

			// the row's fight button: the raid on the owner's generals, won
			s.Server.SetAnswer(new CaChallengeManorsOwnerNtf { gold = 300 });
			first.SendMessage("on_fight_button_clicked");
			Assert.Equal(1001, BattleManager.Instance.getEnemyGeneralByIndex(1).generalID);
			Assert.Equal(1002, BattleManager.Instance.getEnemyGeneralByIndex(2).generalID);
			GameSession.Win();
			GameSession.Run(() => BattleManager.Instance.drawRewoadData.money == 300);
			CaChallengeManorsOwnerRpt raid = s.Server.Received<CaChallengeManorsOwnerRpt>();
			Assert.Equal("Dongzhuo", Encoding.UTF8.GetString(raid.target_name));
			Assert.True(raid.is_success);
		}
	}

	[Fact]
	public void RaidersAreListedAndRevengeReplaysTheServersBattle()
	{
		using (var s = new GameSession())
		{
			s.EnterCity();
			s.Server.Push(Account, new CaAddManorsChallengerNtf { data = new ManorRobberSavedData { name = Encoding.UTF8.GetBytes("Lubu"), level = 40, fight_time = Now(), gold = 300, is_success = true } });
			s.Server.Push(Account, new CaUpdatePlayerBattleDataNtf { target = Target("Lubu", 40, 1001, 1002) });
			GameSession.Run(() => BattleSimulator.Instance.GetBattleTarget() != null);
			Assert.Equal(300, FriendManager.Instance.getManorFightPlayer("Lubu").gold);
			Assert.True(Player.Instance.playerManor.IsShowTip);

			// ManorUI opens the revenge list
			ManorRevengeUI ui = Open<ManorRevengeUI>(("_frame", typeof(ManorRevengePlayer)));
			EngineHost.Frame();
			ManorRevengePlayer row = ui._drawPoint.GetComponentInChildren<ManorRevengePlayer>();
			Assert.Equal("Lubu (Lv 40)", row._labName.text);

			// a refused revenge is told, and no battle is set up
			UILabel notice = Notice();
			s.Server.SetAnswer(new CaManorRevengeNtf { errcode = (int)AsClErrorCode.ERR_REVENGE_TARGET_IS_PROTECTED });
			row.OnClick_Enemies();
			GameSession.Run(() => notice.text == GameConfig.Instance.GetErrcodeText((int)AsClErrorCode.ERR_REVENGE_TARGET_IS_PROTECTED));
			Assert.Equal(GameBattleMode.GameBattleMode_PVE, BattleManager.Instance.getGameBattleMode());

			// the server's battle, lost, to replay from its seed
			s.Server.SetAnswer(new CaManorRevengeNtf { target_name = Encoding.UTF8.GetBytes("Lubu"), result = 1, random_seed = 77 });
			row.OnClick_Enemies();
			GameSession.Run(() => BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_Manor_Revenge);
			Assert.Equal("Lubu", Encoding.UTF8.GetString(s.Server.Received<CaManorRevengeRpt>().target_name));
			Assert.Equal("Lubu", BattleManager.Instance.enemyPlayerName);
			Assert.True(BattleManager.Instance.battleSimulation);
			Assert.Equal(1, BattleSimulator.Instance.resoult);
			Assert.NotNull(BattleManager.Instance.getEnemyGeneralByIndex(2));
		}
	}

	[Fact]
	public void PieceOwnersAreListedAndTheRobberyIsReported()
	{
		const int Piece = 20401;
		using (var s = new GameSession())
		{
			s.EnterCity();
			// a robbery's refused report sends the player back to the compose scene, where EquipComposeUI opens the fight screen
			s.Server.Push(Account, new CaChallengePiecesOwnerNtf { errcode = (int)AsClErrorCode.ERR_LOOT_PIECE_FAILED });
			GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_Compose));
			s.Server.Push(Account, new CaAddPiecesChallengerNtf { data = new PieceRobberSavedData { name = Encoding.UTF8.GetBytes("Zhangjiao"), level = 20, item_id = Piece, is_success = true } });
			GameSession.Run(() => FriendManager.Instance.getMiliBookFightPlayer("Zhangjiao") != null);
			Assert.Equal(Piece, FriendManager.Instance.getMiliBookFightPlayer("Zhangjiao").itemID);

			var owners = new CaRefreshPiecesOwnerListNtf();
			owners.targets.Add(Target("Zhangjiao", 20, 1001, 1002));
			s.Server.SetAnswer(owners);
			// the fight screen for a piece that the player lacks asks for its owners
			FragItemFightUI ui = Open<FragItemFightUI>(Slots(typeof(FightPlayerControl)));
			ui.fightItemID = Piece;
			FightPlayerControl first = Slot<FightPlayerControl>(ui, 1);
			GameSession.Run(() => first._LabPlayerName.text == "Zhangjiao Lv20");
			Assert.True(first.gameObject.active);
			Assert.False(Slot<FightPlayerControl>(ui, 2).gameObject.active);
			Assert.Equal(Piece, s.Server.Received<CaRefreshPiecesOwnerListRpt>().item_id);

			// the row's fight button: the robbery of the piece on the owner's generals, won
			s.Server.SetAnswer(new CaChallengePiecesOwnerNtf { item_uuid = 7 });
			first.SendMessage("on_fight_button_clicked");
			Assert.Equal(1001, BattleManager.Instance.getEnemyGeneralByIndex(1).generalID);
			Assert.Equal(1002, BattleManager.Instance.getEnemyGeneralByIndex(2).generalID);
			GameSession.Win();
			GameSession.Run(() => BattleManager.Instance.drawRewoadData.itemUID == 7u);
			CaChallengePiecesOwnerRpt robbery = s.Server.Received<CaChallengePiecesOwnerRpt>();
			Assert.Equal("Zhangjiao", Encoding.UTF8.GetString(robbery.target_name));
			Assert.Equal(Piece, robbery.item_id);
			Assert.True(robbery.is_success);
		}
	}

	[Fact]
	public void LadderListsShowsAndReplaysAChallengeAndPaysItsReward()
	{
		using (var s = new GameSession())
		{
			s.EnterCity();
			Push(s, new CaUpdateTiantiRankNtf { rank = 12 });
			Assert.Equal(12, Player.Instance.tiantiRank);
			Push(s, new CaUpdateActionPointNtf { action_point = 50 });

			// the ladder scene's screens; the list asks for the players
			var players = new CaRefreshTiantiPlayerListNtf();
			players.targets.Add(new TiantiTargetSimpleInfo { name = Encoding.UTF8.GetBytes("Caocao"), level = 30, ranking = 3, general_id = 1001 });
			s.Server.SetAnswer(players);
			LadderList list = Open<LadderList>((null, typeof(UIEventListener)), (null, typeof(BoxCollider)), (null, typeof(UIDragObject)), ("_group", typeof(LadderGroup)));
			LadderShow show = Open<LadderShow>();
			LadderFrame frame = null;
			GameSession.Run(() => (frame = list._drawList.GetComponentInChildren<LadderFrame>()) != null);
			Assert.Equal("Caocao", frame._labName.text);
			Assert.Equal("3", frame._labRank.text);

			// the frame asks for the player's generals and shows them
			TargetBasicInfo caocao = Target("Caocao", 30, 1001);
			caocao.ranking = 3;
			s.Server.SetAnswer(new CaTiantiPlayerDetailInfoNtf { target = caocao });
			frame.OnClick_Click();
			GameSession.Run(() => show.gameObject.active);
			Assert.Equal("Caocao Lv30", show._labName.text);
			Assert.Equal(3, s.Server.Received<CaTiantiPlayerDetailInfoRpt>().rank);

			// Ladder.OnClick_ShowLadderReward, then its claim: the answer's exploit and silver are told
			UILabel notice = Notice();
			LadderReward reward = Open<LadderReward>();
			reward.Show();
			s.Server.SetAnswer(new CaGetTiantiRewardNtf { exploit = 150, gold = 90000 });
			reward.OnClick_GetReward();
			GameSession.Run(() => !reward.gameObject.active);
			Assert.Equal(string.Format(GameConfig.Instance.GetGloableString(8131), 150, 90000), notice.text);

			// a refused challenge is told, and no battle is set up
			s.Server.SetAnswer(new CaChallengeTiantiPlayerNtf { errcode = (int)AsClErrorCode.ERR_TIANTI_RANK_HAS_CHANGED });
			show.OnClick_GoTo();
			GameSession.Run(() => notice.text == GameConfig.Instance.GetErrcodeText((int)AsClErrorCode.ERR_TIANTI_RANK_HAS_CHANGED));
			Assert.Equal(GameBattleMode.GameBattleMode_PVE, BattleManager.Instance.getGameBattleMode());

			// the server's battle, lost by timeout, to replay from its seed
			s.Server.SetAnswer(new CaChallengeTiantiPlayerNtf { target_name = Encoding.UTF8.GetBytes("Caocao"), exploit = 20, result = 2, random_seed = 77 });
			show.OnClick_GoTo();
			GameSession.Run(() => BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_PVP_Ladder);
			CaChallengeTiantiPlayerRpt challenge = s.Server.Received<CaChallengeTiantiPlayerRpt>();
			Assert.Equal(3, challenge.rank);
			Assert.Equal("Caocao", Encoding.UTF8.GetString(challenge.target_name));
			Assert.Equal("Caocao", BattleManager.Instance.enemyPlayerName);
			Assert.True(BattleManager.Instance.battleSimulation);
			Assert.Equal(2, BattleSimulator.Instance.resoult);
			Assert.Equal(20, BattleManager.Instance.drawRewoadData.exploit);
			Assert.NotNull(BattleManager.Instance.getEnemyGeneralByIndex(1));
		}
	}

	[Fact]
	public void QunyingListsPlayersBuysABattleAndReportsItsResult()
	{
		using (var s = new GameSession())
		{
			s.EnterCity();
			Push(s, new CaUpdatePlayerFlagNtf { flag = (int)PlayerFlagId.DFLAG_QUNYING_PVP_COUNT, value = (int)ConstValueConfig.CONFIG_MAX_QUNYING_PVP_COUNT });	// the day's battles all fought
			Assert.Equal(0, Player.Instance.majesticFightCount);

			var players = new CaRefreshQunyingPlayerListNtf();
			players.targets.Add(Target("Yuanshao", 35, 1001));
			s.Server.SetAnswer(players);
			// InfoUI's button loads the ladder scene, whose heroes' screen asks for the players
			MajesticUI ui = Open<MajesticUI>(Slots(typeof(MajesticPlayerControl)));
			MajesticPlayerControl first = Slot<MajesticPlayerControl>(ui, 1);
			GameSession.Run(() => first._LabPlayerName.text == "Yuanshao Lv35");
			Assert.False(Slot<MajesticPlayerControl>(ui, 2).gameObject.active);
			UILabel count = ui.transform.Find("LabFightCount").GetComponent<UILabel>();
			Assert.Equal("0", count.text);

			// a battle bought: the server counts one fewer fought, then answers
			s.Server.Push(Account, new CaUpdatePlayerFlagNtf { flag = (int)PlayerFlagId.DFLAG_QUNYING_PVP_COUNT, value = 7 });
			Push(s, new CaBuyQunyingPvpCountNtf { errcode = (int)AsClErrorCode.ERR_LACK_YUANBAO });
			Assert.Equal("0", count.text);
			ui.SendMessage("on_increase_count_button_clicked", null);
			GameSession.Run(() => count.text == "1");

			// the fight button sets the battle up (its stage needs prefabs), then the battle's end, won
			first.SendMessage("on_fight_button_clicked", null);
			Assert.Equal(GameBattleMode.GameBattleMode_PVP, BattleManager.Instance.getGameBattleMode());
			GameSession.Win();
			CaChallengeQunyingPlayerRpt report = s.Sent<CaChallengeQunyingPlayerRpt>();
			Assert.Equal("Yuanshao", Encoding.UTF8.GetString(report.target_name));
			Assert.True(report.is_success);
			GameSession.Run(() => BattleManager.Instance.currBattleState == BattleState.BattleState_Null);
			Assert.Null(s.Server.Received<CaEnterRegionalRpt>());
		}
	}
}
