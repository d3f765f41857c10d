/*
 * Exercises the client's social managers through a GameSession. Each test enters the city and
 * sends a request through NetMsg or a row's click handler, or pushes a server message directly,
 * then polls with GameSession.Run until the manager's state shows the result. Rows and pages are
 * assembled by hand with only the child widgets their scripts read, so Init and click handlers run
 * without prefabs. Push here does not wait: the change it causes is only visible after a later
 * Run, and refusals are checked by pushing a later message whose arrival can be waited on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using torvaro;
using UnityEngine;
using Xunit;

// Mail, chat, friends, enemies and the helper of a battle: each request as its screen sends it, the
// stand-in's answer, and the state that the server pushes. Zhang Fei's role is "Yide".
[Collection("Engine")]
public class SocialJobTests
{
	/// <summary>
	/// Serves as the login and as the role name: PushFriends sends it as role_name, and the chat
	/// test expects it back as the sender.
	/// </summary>
	const string Account = "liubei";

	static byte[] Bytes(string text)
	{
		return Encoding.UTF8.GetBytes(text);
	}

	/// <summary>
	/// Fails the test when the server's Push returns false. It does not wait for the client to
	/// handle the message.
	/// </summary>
	static void Push(GameSession s, object message)
	{
		Assert.True(s.Server.Push(Account, message));
	}

	// The friend list as the login's basic info brings it.
	static void PushFriends(GameSession s, params FriendSavedData[] friends)
	{
		// One equipped general goes with the friends in the basic info. Waiting until
		// getFriendCount equals the number pushed is what shows the message was applied.
		CaBasicInfoNtf info = new CaBasicInfoNtf { role_name = Bytes(Account), level = 1 };
		info.generals.Add(new GeneralSavedData { uuid = 1, id = 1085, level = 1, star = 1, is_equipped = true });
		info.friends.AddRange(friends);
		Push(s, info);
		GameSession.Run(() => FriendManager.Instance.getFriendCount() == friends.Length);
	}

	/// <summary>
	/// Adds a named child holding the component, like the child objects a prefab gives a row's
	/// fields.
	/// </summary>
	static T Widget<T>(GameObject go, string name) where T : Component
	{
		GameObject child = new GameObject(name);
		child.transform.parent = go.transform;
		return child.AddComponent<T>();
	}

	/// <summary>
	/// The title repeats the id so mails can be told apart. sendTime orders mails within the read
	/// and unread groups.
	/// </summary>
	static TableMailInfo Mail(int id, int sendTime, bool read = false)
	{
		return new TableMailInfo { id = id, title = Bytes("mail " + id), send_time = sendTime, has_read = read };
	}

	[Fact]
	public void MailListAndNewMailAreKeptAndReadingOneMarksIt()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			// The asserts below read this same reference after later list messages, so they rely
			// on the manager refilling this list rather than replacing it.
			List<TableMailInfo> mails = MailManager.Instance.getMailInfoList();
			CaMailListNtf first = new CaMailListNtf();
			first.mails.Add(Mail(9, 50));
			Push(s, first);
			CaMailListNtf list = new CaMailListNtf();
			list.mails.Add(Mail(1, 300, true));
			list.mails.Add(Mail(2, 200));
			Push(s, list);
			Push(s, new CaNewMailNtf { mail = Mail(3, 150) });
			// Mail 3 is pushed last, so once it is seen the two list pushes before it have been
			// handled too.
			GameSession.Run(() => MailManager.Instance.GetMailInfo(3) != null);

			// the new list replaced the old; the mail screen shows the unread first, the newest first
			Assert.Null(MailManager.Instance.GetMailInfo(9));
			// Unread mails come before read ones, newest first within each group. Mail 2 (unread,
			// 200) comes first, then 3 (unread, 150), then 1 (read, although sent at 300).
			mails.Sort(new MailComparer());
			Assert.Equal(new[] { 2, 3, 1 }, mails.ConvertAll(m => m.id));
			Assert.Equal(2, mails.FindAll(m => !m.has_read).Count);

			// MailDetailInfo's Get, through MailInfo.ReadMail
			NetMsg.SendReadMailRpt(3);
			GameSession.Run(() => MailManager.Instance.GetMailInfo(3).has_read);
			Assert.Single(mails.FindAll(m => !m.has_read));

			// a refused read leaves the mail unread
			Push(s, new CaReadMailNtf { mail_id = 2, errcode = (int)AsClErrorCode.ERR_ITEM_NOT_EXIST });
			// This new mail gives Run a condition that follows the refused read, so the check on
			// mail 2 runs after the refusal was handled.
			Push(s, new CaNewMailNtf { mail = Mail(4, 400) });
			GameSession.Run(() => MailManager.Instance.GetMailInfo(4) != null);
			Assert.False(MailManager.Instance.GetMailInfo(2).has_read);
		}
	}

	/// <summary>
	/// Builds a server chat push. Channels 2 and 3 are used below for a notice and an important
	/// line.
	/// </summary>
	static CaChatNtf Chat(int channel, string sender, string text)
	{
		return new CaChatNtf { channel = channel, sender_name = Bytes(sender), content = Bytes(text) };
	}

	[Fact]
	public void ChatLineComesBackWithItsSenderAndItsForbiddenWordsMasked()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			List<ChatInfo> lines = ChatManager.Instance.getChatInfoList();

			// ChatModeUI's Send
			NetMsg.SendChatRpt(0, "GM, hello", string.Empty);
			// The line appears only once the server echoes it back, with this account as sender
			// and the forbidden word replaced by asterisks.
			GameSession.Run(() => lines.Count == 1);
			Assert.Equal(ChatTypes.chat_public, lines[0].chatType);
			Assert.Equal(Account, lines[0].senderName);
			Assert.Equal("**, hello", lines[0].content);

			// a notice is only shown; an important line is broadcast and kept
			Push(s, Chat(2, string.Empty, "notice"));
			Push(s, Chat(3, "Yide", "系统 down"));
			// A count of 2 shows the channel-2 notice was not kept while the channel-3 line was,
			// and its masked word shows pushed lines are masked too.
			GameSession.Run(() => lines.Count == 2);
			Assert.Equal(ChatTypes.chat_important, lines[1].chatType);
			Assert.Equal("** down", lines[1].content);
		}
	}

	// The add-friend page as FriendUI opens it; its row template is FriendUIAddFriendFarme.
	static FriendUIAddFriendModels OpenAddFriendPage()
	{
		// The row template is made inactive, and the page draws its rows under _drawPoint, where
		// the test later finds one.
		GameObject frame = new GameObject("AddFriendFrame");
		FriendUIAddFriendFarme row = frame.AddComponent<FriendUIAddFriendFarme>();
		row._dragCamera = frame.AddComponent<UIDragCamera>();
		row._labName = Widget<UILabel>(frame, "labName");
		row._btnAdd = Widget<UIButton>(frame, "btnAdd");
		frame.SetActiveRecursively(false);

		GameObject page = new GameObject("AddFriendModels");
		// The page stays inactive while its fields are assigned and is activated only afterwards,
		// so its startup code sees _frame and the widgets already set.
		page.SetActiveRecursively(false);
		FriendUIAddFriendModels models = page.AddComponent<FriendUIAddFriendModels>();
		models._frame = frame;
		models._drawPoint = Widget<UIGrid>(page, "drawPoint");
		models._labMaxFriend = Widget<UILabel>(page, "labMaxFriend");
		page.SetActiveRecursively(true);
		return models;
	}

	[Fact]
	public void RecommendedPlayerBecomesAFriendUntilTheListHoldsFifty()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			s.Server.AddAccount("zhangfei", "wine", "Yide", 1086);
			FriendUIAddFriendModels page = OpenAddFriendPage();
			GameSession.Run(() => page._drawPoint.transform.childCount == 1);
			FriendUIAddFriendFarme row = page._drawPoint.transform.GetChild(0).GetComponent<FriendUIAddFriendFarme>();
			// The single recommended row is the added account's role at level 1.
			Assert.Equal("Lv 1 Yide", row._labName.text);

			row.OnClick_Add();
			GameSession.Run(() => FriendManager.Instance.getFriendCount() == 1);
			Assert.Equal("Yide", FriendManager.Instance.getFriendList()[0].Name);
			// FriendUIFriendFarme's Delete
			NetMsg.SendDelFriendRpt("Yide");
			GameSession.Run(() => FriendManager.Instance.getFriendCount() == 0);

			// with a full list (the server's limit) the row sends nothing; a refused add adds nobody
			FriendSavedData[] fifty = new FriendSavedData[(int)ConstValueConfig.CONFIG_MAX_FRIEND_COUNT];
			for (int i = 0; i < fifty.Length; i++)
				fifty[i] = new FriendSavedData { name = Bytes("friend" + i), level = 1 };
			PushFriends(s, fifty);
			row.OnClick_Add();
			// The server refuses an add for another name, and that name must not appear.
			Push(s, new CaAddFriendNtf { errcode = (int)AsClErrorCode.ERR_ROLE_NOT_EXIST, friend_name = Bytes("Mengde") });
			// Deleting friend0 gives a change to wait for after the blocked and refused adds. If
			// either had added someone, the count would not settle at one below the maximum.
			NetMsg.SendDelFriendRpt("friend0");
			GameSession.Run(() => FriendManager.Instance.getFriendCount() == fifty.Length - 1);
			Assert.DoesNotContain(FriendManager.Instance.getFriendList(), f => f.Name == "Yide" || f.Name == "Mengde");
		}
	}

	// A row of the friend page for the friend, its flower button as the prefab has it.
	static FriendUIFriendFarme FriendRow(SimpleFriendInfo friend)
	{
		UIAtlas atlas = new GameObject("atlas").AddComponent<UIAtlas>();
		foreach (string name in new[] { "button_disable", "Flowers_disable" })
			atlas.spriteList.Add(new UIAtlas.Sprite { name = name });
		GameObject go = new GameObject("FriendFrame");
		FriendUIFriendFarme row = go.AddComponent<FriendUIFriendFarme>();
		row._dragCamera = go.AddComponent<UIDragCamera>();
		row._labName = Widget<UILabel>(go, "labName");
		row._btnFlower = Widget<UIButton>(go, "btnFlower");
		// The test reads this collider as the button's state: enabled means a flower can be sent,
		// disabled means not.
		row._btnFlower.gameObject.AddComponent<BoxCollider>();
		foreach (string name in new[] { "BtnImage_bg", "BtnImage_text" })
			Widget<UISprite>(row._btnFlower.gameObject, name).atlas = atlas;
		// Init sets the button from the friend's last flower time as it stands when the row is
		// drawn.
		row.Init(friend, null);
		return row;
	}

	[Fact]
	public void FlowerGoesToAFriendOnceADay()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			// Times come from the game's own timestamp conversion, so they match the clock the
			// client compares against.
			int now = GameUtility.Util.ConvertDateTimeStamp(DateTime.Now);
			// Yide's last flower was 86400 seconds (one day) ago, so one can be sent. Yunchang's
			// was now, so its button is off.
			PushFriends(s, new FriendSavedData { name = Bytes("Yide"), level = 3, last_send_flower_time = now - 86400 },
				new FriendSavedData { name = Bytes("Yunchang"), level = 5, last_send_flower_time = now });
			List<SimpleFriendInfo> friends = FriendManager.Instance.getFriendList();
			Assert.False(FriendRow(friends.Find(f => f.Name == "Yunchang"))._btnFlower.collider.enabled);
			SimpleFriendInfo friend = friends.Find(f => f.Name == "Yide");
			FriendUIFriendFarme row = FriendRow(friend);
			Assert.True(row._btnFlower.collider.enabled);

			row.OnClick_Flower();
			// isSnedFlower turns true once the send is answered. The same row must by then show
			// its collider disabled.
			GameSession.Run(() => friend.isSnedFlower());
			Assert.False(row._btnFlower.collider.enabled);
			// Friendship is pushed on its own and waited for separately.
			Push(s, new CaUpdateFriendshipNtf { friendship = 10 });
			GameSession.Run(() => Player.Instance.friendship == 10);

			// the list drawn again the same day offers no flower
			Assert.False(FriendRow(friend)._btnFlower.collider.enabled);
		}
	}

	static FriendUIEnemiesFarme EnemyRow(SimpleFriendInfo enemy)
	{
		GameObject go = new GameObject("EnemyFrame");
		FriendUIEnemiesFarme row = go.AddComponent<FriendUIEnemiesFarme>();
		row._dragCamera = go.AddComponent<UIDragCamera>();
		row._labName = Widget<UILabel>(go, "labName");
		row.Init(enemy, null);
		return row;
	}

	[Fact]
	public void RevengeOnAnEnemySetsUpABattleAgainstItsGenerals()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			// Yide's account carries generals 1086 and 1087, which become the enemy's first and
			// second generals. Mengde's account has none.
			s.Server.AddAccount("zhangfei", "wine", "Yide", 1086, 1087);
			s.Server.AddAccount("caocao", "wei", "Mengde");

			// FriendUIManorFarme's and FriendUIBookFarme's add
			NetMsg.SendAddEnemyRpt("Mengde");
			NetMsg.SendAddEnemyRpt("Yide");
			GameSession.Run(() => FriendManager.Instance.getEnemyPlayerList().Count == 2);

			// an enemy without generals can't be fought
			EnemyRow(FriendManager.Instance.getEnemyPlayer("Mengde")).OnClick_Revenge();
			// Deleting Mengde gives a change to wait for after the click. By then no enemy name
			// may have been set, showing the click set up no battle.
			NetMsg.SendDelEnemyRpt("Mengde");
			GameSession.Run(() => FriendManager.Instance.getEnemyPlayer("Mengde") == null);
			Assert.Null(BattleManager.Instance.enemyPlayerName);

			EnemyRow(FriendManager.Instance.getEnemyPlayer("Yide")).OnClick_Revenge();
			GameSession.Run(() => BattleManager.Instance.enemyPlayerName == "Yide");
			Assert.Equal(GameBattleMode.GameBattleMode_Enemy, BattleManager.Instance.getGameBattleMode());
			Assert.Equal(1000002, BattleManager.Instance.regionalID);
			Assert.Equal(1086, BattleManager.Instance.getEnemyGeneralByIndex(1).generalID);
			Assert.Equal(1087, BattleManager.Instance.getEnemyGeneralByIndex(2).generalID);
			// The revenge battle then loads the stage scene.
			GameSession.Run(() => SceneManager.Instance.sceneID == (int)SceneDefine.Scene_Stage);
		}
	}

	// The player's general on the field, as the stage puts it there.
	static General MainGeneral(int id)
	{
		GameObject root = new GameObject("general");
		// The root gets its fx, avatar and sound children before General is added, as the stage's
		// object has them.
		foreach (string name in new[] { "fx", "avatar", "sound" })
			new GameObject(name).transform.parent = root.transform;
		General general = root.AddComponent<General>();
		general.setCamp(1);
		Assert.True(general.setGeneral(id, 1, 1));
		// Camp 1 and the true flag register this as the main general, the one the aid skill is
		// cast on.
		GOBManager.Instance.addGeneral(general, true);
		return general;
	}

	[Fact]
	public void ChosenHelperCastsTheAidSkillOfItsTypeOnTheMainGeneral()
	{
		using (var s = new GameSession())
		{
			s.EnterCity(Account);
			// ReinforcementsFarme's Ok, on a helper of the stage's answer
			TargetBasicInfo helper = new TargetBasicInfo { name = Bytes("Yide"), level = 3 };
			// Only general2 is set, yet the chosen helper's general is 1086, so
			// ConvertReinforcements takes it from that slot.
			helper.general2 = new GeneralBasicData { id = 1086, level = 1, star = 1 };
			FriendManager.Instance.setReinforcements(GameUtility.Util.ConvertReinforcements(helper));
			Reinforcements chosen = FriendManager.Instance.getReinforcements();
			Assert.Equal(1086, chosen.basicGeneral.simpleGeneral.id);

			// the battle starts: aidskillinfo's skill for the Technique type adds a tenth to the attack
			General main = MainGeneral(1085);
			int atk = main.getAttr(GOBAttrType.Type_atk);
			Assert.True(BattleManager.Instance.startAidSkill());
			// An attack of 250 becomes 250 + 25 = 275. Integer division drops remainders, so 255
			// becomes 255 + 25 = 280.
			Assert.Equal(atk + atk / 10, main.getAttr(GOBAttrType.Type_atk));

			// after the battle the map screen offers to befriend the helper
			Assert.False(chosen.isFriend());
			// The helper is befriended by name. isFriend on the same Reinforcements object turns
			// true once the friend list holds it.
			NetMsg.SendAddFriendRpt(chosen.simplePlayer.Name);
			GameSession.Run(() => chosen.isFriend());
		}
	}
}
