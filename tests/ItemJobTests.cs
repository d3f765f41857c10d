/*
 * Drives item, equipment, shop and currency flows through the session's server. Each test enters
 * the city, sends a request through NetMsg or a UI component, and checks the outgoing message. It
 * then pushes notifications and waits until Player.Instance and its package show them. Package and
 * General read the live player's package and first general, so they are only meaningful after
 * EnterCity. Push asserts that each message was accepted. PushItem and GeneralData build minimal
 * item and general records, the latter for the player's first general with id 1085 and three
 * equipment uuids.
 */
using System;
using System.Collections.Generic;
using torvaro;
using UnityEngine;
using Xunit;

// Items and equipment, the shop, VIP, action points, currencies, redeem codes and pay: each request
// as its screen sends it, the stand-in's answer, and the state that the server then pushes.
[Collection("Engine")]
public class ItemJobTests
{
	const string Account = "liubei";

	static PlayerPackage Package
	{
		get { return Player.Instance.playerPackage; }
	}

	static PlayerGeneral General
	{
		// Index 0 is the account's starting general; GeneralData takes its uid from it.
		get { return Player.Instance.getGeneralArray()[0]; }
	}

	static void Push(GameSession s, object message)
	{
		// Fails at once if Push returns false, rather than letting a later Run wait for a message
		// that never came.
		Assert.True(s.Server.Push(Account, message));
	}

	static void PushItem(GameSession s, int uuid, int id, int count = 1, int level = 1, int exp = 0)
	{
		// By default this is one item at level 1 with no experience.
		Push(s, new CaUpdateItemNtf { item = new ItemSavedData { uuid = uuid, id = id, count = count, level = level, exp = exp } });
	}

	static GeneralSavedData GeneralData(int weapon, int mount, int book, int level = 1)
	{
		// equip1 to equip3 hold the weapon, mount and book, matching the EquipPos checks in the
		// tests.
		return new GeneralSavedData { uuid = (int)General.uid, id = 1085, level = level, star = 1, is_equipped = true, equip1_uuid = weapon, equip2_uuid = mount, equip3_uuid = book };
	}

	[Fact]
	public void ThePackageTakesTheItemsOfTheBasicInfoAndEachItemUpdate()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			// A level-5 basic info whose general wears item 11 as its weapon.
			var info = new CaBasicInfoNtf { role_name = System.Text.Encoding.UTF8.GetBytes(Account), level = 5 };
			info.generals.Add(GeneralData(11, 0, 0));
			info.items.Add(new ItemSavedData { uuid = 11, id = 10101, count = 1, level = 3 });
			info.items.Add(new ItemSavedData { uuid = 12, id = 10301, count = 1, level = 1 });
			info.items.Add(new ItemSavedData { uuid = 13, id = 20401, count = 5 });
			info.items.Add(new ItemSavedData { uuid = 14, id = 99999, count = 1 });	// not in iteminfo
			Push(s, info);
			GameSession.Run(() => Package.getItem(13u) != null);

			// the items come before the generals, who find their equipment among them
			Assert.Same(Package.getItem(11u), General.getEquip(EquipPos.EquipPos_Weapon));
			// Item 10301 counts as a military book; it is the same id the compose test produces.
			Assert.True(Package.getItem(12u).isMilibook());
			Assert.Equal(5, Package.getItemNum(20401));
			// The id that iteminfo lacks is dropped instead of stored.
			Assert.Null(Package.getItem(14u));

			// An update for an existing uuid replaces its count, 5 becomes 2, instead of adding to
			// it.
			PushItem(s, 13, 20401, 2);
			// A deletion carries just uuid, id and is_deleted.
			Push(s, new CaUpdateItemNtf { item = new ItemSavedData { uuid = 12, id = 10301 }, is_deleted = true });
			GameSession.Run(() => Package.getItem(12u) == null);
			Assert.Equal(2, Package.getItemNum(20401));
		}
	}

	[Fact]
	public void EquippingAndUnequippingSetTheItemsOwnerAndTheGeneralsEquipment()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			PushItem(s, 21, 10102);
			PushItem(s, 22, 10202);
			PushItem(s, 23, 10302);
			GameSession.Run(() => Package.getItem(23u) != null);

			// an item the package doesn't hold is not put on
			Push(s, new CaUpdateGeneralNtf { pet = GeneralData(99, 0, 0, 2) });
			GameSession.Run(() => General.level == 2);
			Assert.Null(General.getEquip(EquipPos.EquipPos_Weapon));
			// Level-2 attack with nothing equipped is the base for the later comparison.
			int atk = General.getAttr(GOBAttrType.Type_atk);

			// EquipUI, for each slot
			NetMsg.SendEquipWeaponRpt((int)General.uid, 21);
			NetMsg.SendEquipMountRpt((int)General.uid, 22);
			NetMsg.SendEquipMoloBookRpt((int)General.uid, 23);
			Assert.Equal(21, s.Sent<CaEquipWeaponRpt>().item_uuid);
			Push(s, new CaUpdateGeneralNtf { pet = GeneralData(21, 22, 23, 2) });
			GameSession.Run(() => General.getEquip(EquipPos.EquipPos_MilitaryBook) != null);
			Assert.Same(Package.getItem(21u), General.getEquip(EquipPos.EquipPos_Weapon));
			Assert.Same(Package.getItem(22u), General.getEquip(EquipPos.EquipPos_Mount));
			// Putting the mount on sets its ownerUID to the general.
			Assert.Equal(General.uid, ((equip_info)Package.getItem(22u)).ownerUID);
			// The only weapon is now owned, so no usable weapon is left in the package.
			Assert.False(Package.isHaveUseableEquips(ItemSubType.ItemSubType_Weapon));
			Assert.Equal(atk + 20 + 10, General.getAttr(GOBAttrType.Type_atk));	// equipmentinfo: the weapon and the book give attack

			// ProPertyUI's unequip
			NetMsg.SendUnequipWeaponRpt((int)General.uid, 21);
			Assert.Equal(21, s.Sent<CaUnequipWeaponRpt>().item_uuid);
			// The unequip is answered by re-pushing the weapon alone, and the weapon becomes
			// usable again without the general being re-sent.
			PushItem(s, 21, 10102);
			GameSession.Run(() => Package.isHaveUseableEquips(ItemSubType.ItemSubType_Weapon));
		}
	}

	[Fact]
	public void ServerItemsOfOneIdKeepTheirOwnUuid()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			// Two stacks of one id: 5 under uuid 51, then 3 and 2 under 52. The second push for 52
			// replaces the first, so the total is 5 + 2 = 7.
			PushItem(s, 51, 20401, 5);
			PushItem(s, 52, 20401, 3);
			PushItem(s, 52, 20401, 2);
			// Handles the pushed messages before the checks, since there is no state to wait on.
			s.Settle();
			Assert.NotNull(Package.getItem(52u));
			Assert.Equal(7, Package.getItemNum(20401));
		}
	}

	[Fact]
	public void AWeaponReplacedByAnotherIsFreeAgain()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			PushItem(s, 21, 10102);
			PushItem(s, 22, 10101);
			s.Settle();
			Push(s, new CaUpdateGeneralNtf { pet = GeneralData(21, 0, 0) });
			GameSession.Run(() => General.getEquip(EquipPos.EquipPos_Weapon) != null);
			// Weapon 22 takes the slot from 21, and 21's ownerUID goes back to 0.
			Push(s, new CaUpdateGeneralNtf { pet = GeneralData(22, 0, 0) });
			GameSession.Run(() => General.getEquip(EquipPos.EquipPos_Weapon) == Package.getItem(22u));
			Assert.Equal(0u, ((equip_info)Package.getItem(21u)).ownerUID);
		}
	}

	[Fact]
	public void UpgradingWithFodderLevelsTheEquipmentByTheExperienceTables()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			PushItem(s, 31, 10102);
			PushItem(s, 32, 10102);
			GameSession.Run(() => Package.getItem(32u) != null);

			// EquipUpgradeUI, for each kind
			NetMsg.SendUpgradeWeaponRpt(31, new List<int> { 32 });
			// The mount and book requests name uuids that aren't in the package; only their
			// outgoing messages are checked.
			NetMsg.SendUpgradeMountRpt(33, new List<int> { 34, 35 });
			NetMsg.SendUpgradeMoloBookRpt(36, new List<int> { 37 });
			Assert.Equal(new[] { 32 }, s.Sent<CaUpgradeWeaponRpt>().item_uuids);
			Assert.Equal(new[] { 34, 35 }, s.Sent<CaUpgradeMountRpt>().item_uuids);
			Assert.Equal(36, s.Sent<CaUpgradeMoloBookRpt>().molobook_uuid);

			// The answer: weapon 31 now at level 2 with 150 experience, and fodder 32 deleted.
			PushItem(s, 31, 10102, 1, 2, 150);
			Push(s, new CaUpdateItemNtf { item = new ItemSavedData { uuid = 32, id = 10102 }, is_deleted = true });
			GameSession.Run(() => Package.getItem(32u) == null);
			equip_info weapon = (equip_info)Package.getItem(31u);
			Assert.Equal(2, weapon.lv);
			Assert.Equal(200, weapon.getLevelMaxExp());	// equipexpinfo: a green weapon's level 2
			Assert.Equal(25, AttrCalculate.getEquipLevelAttr(weapon.equipInfo, weapon.lv)[GOBAttrType.Type_atk]);	// equiplvupinfo: 20 + 5 a level
		}
	}

	[Fact]
	public void ComposingTheBookTakesItsPiecesAndGivesTheBook()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			PushItem(s, 41, 20401);
			PushItem(s, 42, 20402);
			PushItem(s, 43, 20403);
			GameSession.Run(() => Package.getItem(43u) != null);

			// EquipComposeUI: the recipe of equipcomposeinfo
			EquipComposeInfo recipe = GameConfig.Instance.GetEquipComposeInfo(10301);
			NetMsg.SendComposeItemRpt(recipe.ID);
			Assert.Equal(10301, s.Sent<CaComposeItemRpt>().item_id);

			for (int uuid = 41; uuid <= 43; uuid++)
				Push(s, new CaUpdateItemNtf { item = new ItemSavedData { uuid = uuid, id = recipe.ConsumeItemArray[uuid - 41] }, is_deleted = true });
			PushItem(s, 44, 10301);
			GameSession.Run(() => Package.getItem(44u) != null);
			// No fragments remain, and the new book 44 is the first usable military book.
			Assert.Empty(Package.getItems(ItemType.ItemType_Material, ItemSubType.ItemSubType_Fragmentary));
			Assert.Same(Package.getItem(44u), Package.getUsableEquips(ItemType.ItemType_Equip, ItemSubType.ItemSubType_MilitaryBook)[0]);
		}
	}

	[Fact]
	public void BuyingFromTheCashShopTakesThePriceAndGivesTheGoods()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			Push(s, new CaUpdateYuanbaoNtf { yuanbao = 100 });
			GameSession.Run(() => Player.Instance.cash == 100);

			// ItemBuyDialog: the starter pack, 50 ingots, bought once (flag 40, bit 1)
			CashShopItemInfo pack = GameConfig.Instance.GetCashShopItemInfo(1);
			NetMsg.SendBuyShopItemRpt(pack.ID);
			Assert.Equal(1, s.Sent<CaBuyShopItemRpt>().shop_id);

			// The answer comes as three pushes: the ingots after the price, the pack's first item,
			// and the once-only flag.
			Push(s, new CaUpdateYuanbaoNtf { yuanbao = 100 - pack.CurrentPrice });
			PushItem(s, 51, pack.ItemID1, pack.ItemCount1);
			Push(s, new CaUpdatePlayerFlagNtf { flag = pack.flag, value = 1 });
			GameSession.Run(() => Player.Instance.flag(pack.flag, pack.flagbit));
			// 100 − 50 leaves 50 ingots.
			Assert.Equal(50, Player.Instance.cash);
			// The pack's first item is pushed as id ItemID1 with ItemCount1, and one of id 30601
			// is found afterwards.
			Assert.Equal(1, Package.getItemNum(30601));
		}
	}

	[Fact]
	public void TheVipLevelSetsTheLimitsAndTheChestIsBought()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			// vip_level and recharge_yuanbao land in vipLevel and VIPCusExp.
			Push(s, new CaUpdateVipLevelNtf { vip_level = 2, recharge_yuanbao = 100 });
			GameSession.Run(() => Player.Instance.vipLevel == 2);
			Assert.Equal(100, Player.Instance.vip.VIPCusExp);
			Assert.Equal(5, AttrDefine.MAX_CHALLENGE_MODE_COUNT);		// vipinfo, VIP 2
			// the free tier, VIP 0; a free tier above the player's level gives nothing yet
			VipInfo vip3 = GameConfig.Instance.VipInfoList[3];
			// Zeroing VIP 3's prices in the loaded table makes a free tier above the player's
			// level, and the limits checked below still show VIP 2's values.
			vip3.ChallengePrice = vip3.FiefBattlePrice = vip3.BookPrice = 0;
			Assert.Equal(3, AttrDefine.MAX_CHALLENGE_MODE_FREE_COUNT);
			Assert.Equal(5, AttrDefine.MAX_MANOR_CHALLENGE_FREE_COUNT);
			Assert.Equal(5, AttrDefine.MAX_PIECE_CHALLENGE_FREE_COUNT);
			Assert.Equal(7, AttrDefine.MAX_PIECE_CHALLENGE_COUNT);
			Assert.Equal(10, AttrDefine.MAX_MANOR_YIELD_TIME);

			// the action points cost the next tier's price once the free tier's count is used
			Assert.Equal(20, Player.Instance.vip.getActionPointPrice());
			// A buy count of 3 uses up the free tier's count, so the price goes from 20 to 40.
			Push(s, new CaUpdatePlayerFlagNtf { flag = (int)PlayerFlagId.DFLAG_ACTION_POINT_BUY_COUNT, value = 3 });
			GameSession.Run(() => Player.Instance.getFlag((int)PlayerFlagId.DFLAG_ACTION_POINT_BUY_COUNT) == 3);
			Assert.Equal(40, Player.Instance.vip.getActionPointPrice());

			// VIPFrame: the chest of VIP 2
			NetMsg.SendBuyVipChestRpt(2);
			Assert.Equal(2, s.Sent<CaBuyVipChestRpt>().vip_level);
			// value 1 << 1 sets bit 1 of the chest flag, which flag(..., 2) reads for the VIP 2
			// chest.
			Push(s, new CaUpdatePlayerFlagNtf { flag = (int)PlayerFlagId.BFLAG_BUY_VIP_CHEST, value = 1 << 1 });
			GameSession.Run(() => Player.Instance.flag((int)PlayerFlagId.BFLAG_BUY_VIP_CHEST, 2));
		}
	}

	[Fact]
	public void BoughtActionPointsArriveAndTheRecoveryCountsDown()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);

			// QuickCommonBuyDialog
			NetMsg.SendBuyActionPointRpt(1);
			Assert.Equal(1, s.Sent<CaBuyActionPointRpt>().count);
			// With one second to recover, fAPRecover starts just under 1 and counts down.
			Push(s, new CaUpdateActionPointNtf { action_point = 20, seconds_to_recover = 1 });
			GameSession.Run(() => Player.Instance.actionPoint == 20);
			Assert.InRange(Player.Instance.fAPRecover, 0.9f, 1f);

			// GameMain.FixedUpdate counts it down in game time, and stops at 0
			float end = Time.time + 0.5f;
			GameSession.Run(() => Time.time >= end);
			// Half a second later about half remains; the range allows for frame timing.
			Assert.InRange(Player.Instance.fAPRecover, 0.4f, 0.55f);
			GameSession.Run(() => Player.Instance.fAPRecover == 0f);
		}
	}

	[Fact]
	public void CurrencyAndLevelUpdatesReachThePlayerAndTheStatusScreens()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			var panel = new GameObject("ResourceDetailUI");
			ResourceDetailUI resources = panel.AddComponent<ResourceDetailUI>();
			resources.WidgetName = panel.AddComponent<UILabel>();
			resources.WidgetYuanbao = panel.AddComponent<UILabel>();
			resources.WidgetGold = panel.AddComponent<UILabel>();
			resources.WidgetAP = panel.AddComponent<UILabel>();
			resources.WidgetGem = panel.AddComponent<UILabel>();
			resources.WidgetExp = panel.AddComponent<UILabel>();
			// The labels are wired before the pushes so the screen shows the updated values.
			resources.WidgetExpProgress = panel.AddComponent<UIFilledSprite>();

			Push(s, new CaUpdateMoneyNtf { money = 12345 });
			Push(s, new CaUpdateYuanbaoNtf { yuanbao = 678 });
			Push(s, new CaUpdateCrystalNtf { crystal = 90 });
			Push(s, new CaUpdateExploitNtf { exploit = 11 });
			Push(s, new CaUpdateExpNtf { exp = 450 });
			Push(s, new CaUpdateLevelNtf { level = 3 });
			Push(s, new CaUpdateFriendshipNtf { friendship = 22 });
			// Friendship is pushed last, so waiting on it covers the updates before it.
			GameSession.Run(() => Player.Instance.friendship == 22);
			Assert.Equal(12345, Player.Instance.money);
			Assert.Equal(678, Player.Instance.cash);
			Assert.Equal(90, Player.Instance.crystal);
			Assert.Equal(11, Player.Instance.exploit);
			// prevLevel keeps the level from before the update, 1.
			Assert.Equal(1, Player.Instance.prevLevel);
			Assert.Equal(150, Player.Instance.getLevelExp());		// playerexpinfo: level 3 from 300, level 4 from 600
			// 450 − 300 = 150 into level 3, out of 600 − 300 = 300 for the whole level.
			Assert.Equal(300, Player.Instance.getLevelMaxExp());

			// The name and the level are joined with two spaces.
			Assert.Equal("liubei  Lv3", resources.WidgetName.text);
			Assert.Equal(Player.Instance.formatMoney, resources.WidgetGold.text);
			Assert.Equal("150/300", resources.WidgetExp.text);
		}
	}

	[Fact]
	public void TheExchangeBoxSendsTheRedeemCodeAndTheServerGivesTheReward()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			var go = new GameObject("ExchangeBox");
			UIInput input = go.AddComponent<UIInput>();
			ExchangeBox box = go.AddComponent<ExchangeBox>();
			box._inputBox = input;

			// a blank code isn't sent, so the first code the stand-in gets is the next one
			input.text = "  ";
			box.OnClick_Ok();
			// The box is still registered after the blank click, so it stayed open.
			Assert.Same(box, InterfaceManager.Instance.exchangeBoxUI);

			// The spaces around the code are trimmed before it is sent, and a sent code
			// unregisters the box.
			input.text = " GIFT2014 ";
			box.OnClick_Ok();
			GameSession.Run(() => s.Server.Received<CaRedeemCodeRpt>(Account).Count > 0);
			Assert.Equal("GIFT2014", System.Text.Encoding.UTF8.GetString(s.Server.Received<CaRedeemCodeRpt>(Account)[0].redeem_code));
			Assert.Null(InterfaceManager.Instance.exchangeBoxUI);
			Push(s, new CaUpdateYuanbaoNtf { yuanbao = 88 });
			GameSession.Run(() => Player.Instance.cash == 88);
		}
	}

	[Fact]
	public void PayingLeavesTheIngotsToTheServer()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			PayUI pay = new GameObject("PayUI").AddComponent<PayUI>();
			PayItem item = new GameObject("yb_60").AddComponent<PayItem>();
			item.Show(GameConfig.Instance.GetPayItemInfo("yb_60"));
			var button = new GameObject("button");
			button.transform.parent = item.transform;

			// the pack's button: PlatformInterface.StartPay, which has no billing service here
			pay.on_item_clicked(button);
			// The screen is destroyed and the session settled before the check. Cash stays at 0
			// until the server pushes ingots.
			UnityEngine.Object.DestroyImmediate(pay.gameObject);
			s.Settle();
			Assert.Equal(0, Player.Instance.cash);

			Push(s, new CaUpdateYuanbaoNtf { yuanbao = 60 });
			GameSession.Run(() => Player.Instance.cash == 60);
		}
	}

	[Fact]
	public void AMailsEquipmentAttachmentShowsItsLevel()
	{
		using (new GameSession())
		{
			// MailDetailInfo's attachment cell: the weapon 10101 at level 3
			SimpleCommonControl cell = new GameObject("Item").AddComponent<SimpleCommonControl>();
			// The weapon is set at level 3, and the SimpleItemControl on the same object carries
			// that level in its item.
			cell.setItem(10101, 3, 1);
			Assert.Equal(3, cell.GetComponent<SimpleItemControl>().item.lv);
		}
	}
}
