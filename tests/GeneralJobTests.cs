/*
 * Exercises the client's general requests and updates against the session's in-process server.
 * Each test enters the city as one account and sends a request through NetMsg, then checks the
 * message the server received. It then pushes the update a server would answer with, and waits in
 * GameSession.Run until the player's state shows it. The helpers build a level-1, one-star
 * GeneralSavedData and push it to that account as a CaUpdateGeneralNtf. Add also blocks until the
 * general is registered, so later assertions don't race the message handling. The Engine
 * collection makes these tests run serially with others that share Player.Instance and the engine.
 */
using System.Collections.Generic;
using System.Text;
using torvaro;
using Xunit;

// The generals' jobs: each request goes out with its screen's arguments and gets the stand-in's
// answer; the state that the server then pushes reaches the player. The account's general 1085
// has uuid 1.
[Collection("Engine")]
public class GeneralJobTests
{
	/// <summary>
	/// Every Push targets this account, so it must match the name given to EnterCity.
	/// </summary>
	const string Account = "liubei";

	/// <summary>
	/// Level and star are fixed at 1 so attribute assertions start from the tables' base values;
	/// callers change level, star or slots on the returned record before pushing it.
	/// </summary>
	static GeneralSavedData General(int uuid, int id, bool equipped = false)
	{
		GeneralSavedData general = new GeneralSavedData();
		general.uuid = uuid;
		general.id = id;
		general.level = 1;
		general.star = 1;
		general.is_equipped = equipped;
		return general;
	}

	static void Push(GameSession s, GeneralSavedData general, bool deleted = false)
	{
		// With is_deleted set, the same notification removes the general; the sell and rising-star
		// tests use this to drop generals.
		s.Server.Push(Account, new CaUpdateGeneralNtf { pet = general, is_deleted = deleted });
	}

	// Pushes the general as the server does when the player gets one, and waits for it.
	static PlayerGeneral Add(GameSession s, int uuid, int id)
	{
		Push(s, General(uuid, id));
		// getGeneral takes a uint, hence the casts from the int uuid.
		GameSession.Run(() => Player.Instance.getGeneral((uint)uuid) != null);
		return Player.Instance.getGeneral((uint)uuid);
	}

	static int[] Order(CaSetGeneralOrderRpt order)
	{
		// Flattens the three line-up slots so a whole order compares as one array; 0 is an empty
		// slot, as the unequip step shows.
		return new[] { order.general1_uuid, order.general2_uuid, order.general3_uuid };
	}

	[Fact]
	public void LineUpTakesAGeneralInAndOutAndReportsTheOrder()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			PlayerGeneral general = Add(s, 7, 1086);
			// Pushed with is_equipped false, the general joins the roster but not the line-up.
			Assert.False(general.isActive());

			NetMsg.SendEquipGeneralRpt(7);
			Assert.Equal(7, s.Sent<CaEquipGeneralRpt>().general_uuid);
			// The server answers with the same general now equipped; the client then reports an
			// order with general 1 first and 7 second.
			Push(s, General(7, 1086, true));
			Assert.Equal(new[] { 1, 7, 0 }, Order(s.Sent<CaSetGeneralOrderRpt>()));
			Assert.True(general.isActive());
			// Equipping also leaves uuid 7 under custom data key 11.
			Assert.Equal(7, Player.Instance.getCustomData(11));

			NetMsg.SendUnequipGeneralRpt(7);
			Assert.Equal(7, s.Sent<CaUnequipGeneralRpt>().general_uuid);
			Push(s, General(7, 1086));
			// Waits until the server has received an order report whose second slot is empty
			// again.
			GameSession.Run(() => s.Server.Received<CaSetGeneralOrderRpt>().general2_uuid == 0);
			Assert.False(general.isActive());
		}
	}

	[Fact]
	public void LineUpHoldsThreeGenerals()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			// Three equipped generals arrive while general 1 is already active, so the line-up has
			// room only for 7 and 8.
			for (int uuid = 7; uuid <= 9; uuid++)
				Push(s, General(uuid, 1086, true));
			GameSession.Run(() => Player.Instance.getGeneral(9) != null);

			// The count is 3: general 1, then 7 and 8; 9 is kept but stays inactive.
			Assert.Equal(3, Player.Instance.getActiveGeneralCount());
			Assert.False(Player.Instance.getGeneral(9).isActive());
			// one order report a general taken in: the last one names the three
			GameSession.Run(() => s.Sent<CaSetGeneralOrderRpt>().general3_uuid != 0);
			Assert.Equal(new[] { 1, 7, 8 }, Order(s.Sent<CaSetGeneralOrderRpt>()));
		}
	}

	[Fact]
	public void UpgradedGeneralGrowsByItsLevelTable()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			PlayerGeneral general = Player.Instance.getGeneral(1);
			// 120 is general 1's attack at level 1 and one star.
			Assert.Equal(120, general.atk);

			NetMsg.SendUpgradeGeneralRpt(1);
			Assert.Equal(1, s.Sent<CaUpgradeGeneralRpt>().general_uuid);
			GeneralSavedData upgraded = General(1, 1085, true);
			upgraded.level = 2;
			Push(s, upgraded);
			GameSession.Run(() => general.level == 2);
			// charlvupinfo: 300 attack and 2000 hit points a hundred levels
			Assert.Equal(123, general.atk);
			// A hundred levels give 2000 hit points and 300 attack, so one level adds 20 and 3.
			// Hit points go from a base of 800 to 820, and attack from 120 to 123.
			Assert.Equal(820, general.maxHp);

			// an update under the same uuid for another general changes nothing
			GeneralSavedData other = General(1, 1086, true);
			other.level = 20;
			Push(s, other);
			// General 7 is pushed after the mismatched update, so waiting for it gives that update
			// time to be handled before the level is checked.
			Push(s, General(7, 1086));
			GameSession.Run(() => Player.Instance.getGeneral(7) != null);
			Assert.Equal(2, general.level);
		}
	}

	[Fact]
	public void RisingStarRaisesTheStarAndSpendsTheFodder()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			PlayerGeneral general = Player.Instance.getGeneral(1);
			for (int uuid = 7; uuid <= 9; uuid++)
				Add(s, uuid, 1087);

			// The general to raise comes first, then the three fodder uuids, and the report keeps
			// that order.
			NetMsg.SendGeneralAddStarRpt(1, 7, 8, 9);
			CaGeneralAddStarRpt sent = s.Sent<CaGeneralAddStarRpt>();
			Assert.Equal(new[] { 1, 7, 8, 9 }, new[] { sent.general_uuid, sent.general1_uuid, sent.general2_uuid, sent.general3_uuid });
			GeneralSavedData risen = General(1, 1085, true);
			risen.star = 2;
			Push(s, risen);
			for (int uuid = 7; uuid <= 9; uuid++)
				Push(s, General(uuid, 1087), true);
			GameSession.Run(() => Player.Instance.getGeneralCount() == 1);
			// generalstar: ten per cent more attack and hit points at two stars
			Assert.Equal(2, general.star);
			// Ten per cent on the base gives 120 × 1.1 = 132 attack and 800 × 1.1 = 880 hit
			// points.
			Assert.Equal(132, general.atk);
			Assert.Equal(880, general.maxHp);

			NetMsg.SendGeneralQuickAddStarRpt(1);
			Assert.Equal(1, s.Sent<CaGeneralQuickAddStarRpt>().general_uuid);
			// The quick variant reuses the same record at star 3; 144 = 120 × 1.2, twenty per cent
			// over the base.
			risen.star = 3;
			Push(s, risen);
			GameSession.Run(() => general.star == 3);
			Assert.Equal(144, general.atk);
		}
	}

	[Fact]
	public void SoldGeneralsLeaveForTheirPrice()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			PlayerGeneral young = Add(s, 7, 1086);
			GeneralSavedData trained = General(8, 1086);
			trained.level = 3;
			Push(s, trained);
			GameSession.Run(() => Player.Instance.getGeneral(8) != null);
			// generalinfo's ExtraSellMoney, then charlvupcostinfo's cost of each level reached
			Assert.Equal(1500, young.getSellMoney());
			// Both generals start from the same 1500, and general 8 at level 3 adds 300 for its
			// two level-ups.
			Assert.Equal(1800, Player.Instance.getGeneral(8).getSellMoney());

			NetMsg.SendSellGeneralRpt(new List<int> { 7, 8 });
			Assert.Equal(new[] { 7, 8 }, s.Sent<CaSellGeneralRpt>().general_uuids);
			Push(s, General(7, 1086), true);
			Push(s, trained, true);
			// The money arrives as its own notification, set to the sum of the two prices, 1500 +
			// 1800.
			s.Server.Push(Account, new CaUpdateMoneyNtf { money = 3300 });
			GameSession.Run(() => Player.Instance.money == 3300);
			// Only general 1 remains after both deletions.
			Assert.Equal(1, Player.Instance.getGeneralCount());
		}
	}

	[Fact]
	public void SkillSoldiersAndFormationsAreLearntAndTaken()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			PlayerGeneral general = Player.Instance.getGeneral(1);

			// Five requests go out back to back; only the last is read with Sent, and the rest are
			// checked among the server's received messages.
			NetMsg.SendUpgradeSkillRpt(1, 2012);
			NetMsg.SendEquipSoldierRpt(1, 102);
			NetMsg.SendUpgradeSoldierRpt(1, 101);
			NetMsg.SendEquipFormationRpt(1, 1101);
			NetMsg.SendUpgradeFormationRpt(1, 1102);
			CaUpgradeFormationRpt formation = s.Sent<CaUpgradeFormationRpt>();
			Assert.Equal(new[] { 1, 1102 }, new[] { formation.general_uuid, formation.formation_id });
			Assert.Equal(2012, s.Server.Received<CaUpgradeSkillRpt>().skill_id);
			Assert.Equal(102, s.Server.Received<CaEquipSoldierRpt>().soldier_id);
			Assert.Equal(101, s.Server.Received<CaUpgradeSoldierRpt>().soldier_id);
			Assert.Equal(1101, s.Server.Received<CaEquipFormationRpt>().formation_id);

			// The answer lists skill 2012 plus 9999, two soldiers at levels 2 and 1 with 102
			// current, and formation 1102 while the current formation id is still 1101.
			GeneralSavedData learnt = General(1, 1085, true);
			learnt.skill1_id = 2012;
			learnt.skill2_id = 9999;
			learnt.soldier1_id = 101;
			learnt.soldier1_level = 2;
			learnt.soldier2_id = 102;
			learnt.soldier2_level = 1;
			learnt.current_soldier_id = 102;
			learnt.formation1_id = 1102;
			learnt.current_formation_id = 1101;
			Push(s, learnt);
			// A current corps appearing shows that the update was applied.
			GameSession.Run(() => general.getCurrCorps() != null);

			// a skill that skillinfo lacks isn't learnt
			Assert.Equal(2, Assert.Single(general.getSkills()).lv);
			Assert.Equal(102, general.getCurrCorps().id);
			Assert.Equal(2, general.getCorps(101).lv);
			// the formation of the same group at its new level, with its bonus
			Assert.Equal(1102, general.getCurrFormation().id);
			Assert.Equal(140, general.atk);
			Assert.Equal(840, general.maxHp);
		}
	}

	[Fact]
	public void TheLieutenantScreenForAGeneralNotOwnedStaysHidden()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			// LieutenantUI's start with no general chosen
			LieutenantShowGeneralModel model = new UnityEngine.GameObject("LieutenantShowGeneralModel").AddComponent<LieutenantShowGeneralModel>();
			// Init with uuid 0, for no general, leaves GeneralInfo null and the object inactive.
			model.Init(0);
			Assert.Null(model.GeneralInfo);
			Assert.False(model.gameObject.active);
		}
	}

	[Fact]
	public void TheEquipPageFindsItsSlotsAndRegisters()
	{
		using (new GameSession())
		{
			// ProPertyUI's equip page: each slot's control in a row of a box of the page
			UnityEngine.GameObject page = new UnityEngine.GameObject("GeneralEquipPage");
			// For each of three slot name patterns it builds page, box, row and then slots
			// numbered 1 to 3, so the slots sit two levels below the page.
			foreach (string slot in new[] { "equip{0}", "skill{0}", "formation{0}_icon" })
			{
				UnityEngine.Transform row = new UnityEngine.GameObject("row").transform;
				row.parent = new UnityEngine.GameObject("box").transform;
				row.parent.parent = page.transform;
				for (int i = 1; i <= 3; i++)
					new UnityEngine.GameObject(string.Format(slot, i)).AddComponent<NGUIExtraControl>().transform.parent = row;
			}
			// The hierarchy is built first so it exists when the component is added; the assertion
			// right after shows the page registers itself with InterfaceManager on being added.
			GeneralEquipPage equipPage = page.AddComponent<GeneralEquipPage>();
			Assert.Same(equipPage, InterfaceManager.Instance.generalEquipPage);
		}
	}

	[Fact]
	public void TheRisingStarOfAnOwnedGeneralShowsItsCardAndPlaysTheUpgrade()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			GeneralInfo info = GameConfig.Instance.GetGeneralInfo(1085);
			GeneralRisingStarUI ui = new UnityEngine.GameObject("GeneralRisingStarUI").AddComponent<GeneralRisingStarUI>();
			// Wires the fields the card uses: an Animation on the root, a name label, and an image
			// whose atlas holds a sprite named after the general.
			ui._getGeneralTrans = ui.gameObject.AddComponent<UnityEngine.Animation>().transform;
			ui._getGeneralCardLabName = new UnityEngine.GameObject("Name").AddComponent<UILabel>();
			ui._getGeneralCardImage = new UnityEngine.GameObject("Image").AddComponent<UISprite>();
			ui._getGeneralCardImage.atlas = new UnityEngine.GameObject("Atlas").AddComponent<UIAtlas>();
			ui._getGeneralCardImage.atlas.spriteList.Add(new UIAtlas.Sprite { name = info.Name });
			bool closed = false;
			// The third argument is a callback that sets closed, so the test can tell whether the
			// screen finished.
			ui.Init(1085, 2, () => closed = true);
			Assert.Equal(info.Name, ui._getGeneralCardLabName.text);

			// the card falls, turns, and a general already owned plays the upgrade
			ui.SendMessage("OnClick", null);
			ui.SendMessage("OnClick", null);
			// After two clicks the callback hasn't run and no general was added, since 1085 is
			// already owned.
			Assert.False(closed);
			Assert.Equal(1, Player.Instance.getGeneralCount());
		}
	}

	[Fact]
	public void LieutenantsAddAShareOfTheirStrength()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			// Asks for general 7 in slot 0 of general 1.
			NetMsg.SendEquipAssistantRpt(1, 7, 0);
			CaEquipAssistantRpt sent = s.Sent<CaEquipAssistantRpt>();
			Assert.Equal(new[] { 1, 7, 0 }, new[] { sent.general_uuid, sent.assistant_uuid, sent.pos });

			// the server's list: 1086 is one of 1085's partners in assistantinfo, 1002 is not
			CaBasicInfoNtf info = new CaBasicInfoNtf { role_name = Encoding.UTF8.GetBytes(Account), level = 1 };
			info.generals.Add(General(1, 1085, true));
			GeneralSavedData partner = General(7, 1086);
			partner.master_uuid = 1;
			info.generals.Add(partner);
			GeneralSavedData stranger = General(8, 1002);
			stranger.master_uuid = 1;
			stranger.assistant_pos = 1;
			info.generals.Add(stranger);
			s.Server.Push(Account, info);
			GameSession.Run(() => Player.Instance.getGeneral(8) != null);

			PlayerGeneral general = Player.Instance.getGeneral(1);
			// Partner 7 keeps the default assistant_pos 0, the slot it was requested into.
			Assert.Equal(7u, general.getAssistGeneral(0).uid);
			Assert.True(Player.Instance.getGeneral(8).isAssistGeneral());
			// a fifth of the partner's 130 attack, a tenth of the stranger's 150
			Assert.Equal(120 + 26 + 15, general.atk);

			NetMsg.SendUnequipAssistantRpt(8);
			Assert.Equal(8, s.Sent<CaUnequipAssistantRpt>().assistant_uuid);
			// The same basic info is pushed again without the stranger, which removes general 8
			// and its 15 attack.
			info.generals.Remove(stranger);
			s.Server.Push(Account, info);
			GameSession.Run(() => Player.Instance.getGeneral(8) == null);
			Assert.Equal(120 + 26, Player.Instance.getGeneral(1).atk);
		}
	}

	[Fact]
	public void RecruitingKeepsTheFreeDrawsAndBringsTheNewGenerals()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			NetMsg.SendDrawCardInfoRpt();
			s.Sent<CaDrawCardInfoRpt>();
			// Going by the assertions below, free_count1 and free_count2 feed Free and Treat, and
			// left_time2 and left_time3 feed the timers of Treat and Heavily.
			s.Server.Push(Account, new CaDrawCardInfoNtf { free_count1 = 5, free_count2 = 1, left_time2 = 600, left_time3 = 1200 });
			GameSession.Run(() => Player.Instance.getFreeRecruitCount(RecruitTypes.Free) == 5);
			Assert.Equal(1, Player.Instance.getFreeRecruitCount(RecruitTypes.Treat));
			Assert.Equal(0, Player.Instance.getFreeRecruitCount(RecruitTypes.Heavily));
			Assert.Equal(0, Player.Instance.getFreeRecruitTime(RecruitTypes.Free));
			// The ranges allow for the seconds that pass between the push and the read while the
			// timers count down.
			Assert.InRange(Player.Instance.getFreeRecruitTime(RecruitTypes.Treat), 590, 600);
			Assert.InRange(Player.Instance.getFreeRecruitTime(RecruitTypes.Heavily), 1190, 1200);

			NetMsg.SendDrawCardRpt((int)RecruitTypes.Treat);
			// RecruitTypes.Treat goes out as kind 2.
			Assert.Equal(2, s.Sent<CaDrawCardRpt>().kind);
			Add(s, 7, 1087);
			NetMsg.SendDrawMultiCardsRpt(10);
			Assert.Equal(10, s.Sent<CaDrawMultiCardsRpt>().count);
			// 5001 is a soldier's chief, not a general: the player doesn't keep it
			Push(s, General(8, 5001));
			Add(s, 9, 1001);
			Assert.Null(Player.Instance.getGeneral(8));
			// Three generals are kept: 1, 7 and 9.
			Assert.Equal(3, Player.Instance.getGeneralCount());

			NetMsg.SendBuyTigerTallyRpt(5);
			Assert.Equal(5, s.Sent<CaBuyTigerTallyRpt>().tiger_tally);
			// The bought tallies are read back from Player.hufu.
			s.Server.Push(Account, new CaUpdateTigerTallyNtf { tiger_tally = 5 });
			GameSession.Run(() => Player.Instance.hufu == 5);
		}
	}
}
