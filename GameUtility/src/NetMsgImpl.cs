/*
 * Receives decoded server notices, each handled by one static method, and turns them into changes
 * on the client's shared singletons (Player, FriendManager, MailManager, ActivityManager,
 * BattleManager, NetworkManager) and calls on whichever InterfaceManager screen is open. Most
 * handlers follow one shape: write any state only when errcode is 0, then pass errcode and payload
 * to the screen if its reference is non-null, then log. Some handlers route to the first open
 * screen out of several, others notify every open screen. Login and start-game handlers together
 * turn achievement checking off and on and choose between a fresh load and a reconnect update.
 */
using UnityEngine;
using System.Collections.Generic;
using torvaro;
using GameUtility;


/// <summary>
/// Holds no fields, and every handler is static and takes a single notice object, so any state a
/// handler relies on lives in the singletons it reads and writes, not in this class.
/// </summary>
public class NetMsgImpl {

    public NetMsgImpl() {

    }

    // 建立回应方法

    // 添加仇人提示
    public static void OnAddEnemyNtf(CaAddEnemyNtf data) {
        // The enemy list is changed only on success; on failure the code falls through to the
        // screen calls below so they can still report the error code.
        if(data.errcode == 0)
        {
            // Starting value used when the name is in neither fight list; for an unknown name the
            // entry is stored with level 1.
            int level = 1;
            string name = Util.ToUTF8(data.enemy_name);
            // The manor fight list is searched first; the book fight list is searched only when
            // the manor lookup returns null, so a name in both lists takes its manor level.
            ManorFightPlayerInfo info = FriendManager.Instance.getManorFightPlayer(name);
            if(info != null){
            	level = info.Level;
            }
            else{
            	MiniBookFightPlayerInfo bookInfo = FriendManager.Instance.getMiliBookFightPlayer(name);
            	if(bookInfo !=null){
            		level = bookInfo.Level;
            	}
            }
			// The server gives only the name, so a SimpleFriendInfo is built here with the
			// looked-up level and tagged as an enemy before it is added.
			SimpleFriendInfo friendInfo = new SimpleFriendInfo();
			friendInfo.Name = name;
			friendInfo.Level = level;
			friendInfo.type = FriendTypes.enemy;
			FriendManager.Instance.addEnemyPlayer(friendInfo);
        }
        // 通知界面
        if (InterfaceManager.Instance.friendUIManorFarme != null)
        {
			// Both enemy frames are told independently, and both on success and on failure; each
			// is passed the name decoded again and a fixed level of 1 rather than the level found
			// above.
			InterfaceManager.Instance.friendUIManorFarme.OnRecvAddEnemyNtf (data.errcode, Util.ToUTF8 (data.enemy_name), 1);
        }

        // 通知界面
        if (InterfaceManager.Instance.friendUIBookFarme != null)
        {
			InterfaceManager.Instance.friendUIBookFarme.OnRecvAddEnemyNtf (data.errcode, Util.ToUTF8 (data.enemy_name), 1);
        }

        Util.Log("OnAddEnemyNtf");
    }

    // 添加好友通知
    public static void OnAddFriendNtf(CaAddFriendNtf data) {
        // Only a successful add writes to FriendManager; the screen below is told in both cases.
        if(data.errcode == 0)
        {
        	// Unlike the enemy path, the level comes straight from the notice, so no local lookup
        	// is needed.
        	SimpleFriendInfo friendInfo = new SimpleFriendInfo();
			friendInfo.Name = Util.ToUTF8 (data.friend_name);
			friendInfo.Level = data.friend_level;
			friendInfo.type = FriendTypes.friend;
        	FriendManager.Instance.addFriend(friendInfo);
        }
        // 通知界面
        if (InterfaceManager.Instance.friendUIAddFriendModels != null)
        {
			// Receives the error code together with the decoded name and level so it can show
			// either the new friend or the failure.
			InterfaceManager.Instance.friendUIAddFriendModels.OnRecvAddFriendNtf (data.errcode, Util.ToUTF8 (data.friend_name), data.friend_level);
        }

        Util.Log("OnRequestAddFriendNtf");
    }

    // 庄园好友到来
    public static void OnAddManorsChallengerNtf(CaAddManorsChallengerNtf data) {
    	// The raw challenger record is handed on unconverted; FriendManager decides whether it
    	// inserts or replaces an entry.
    	FriendManager.Instance.updateManorFightPlayer( data.data );
    	
    	// Raises the manor tip flag after every challenger notice, whatever screen is open.
    	Player.Instance.playerManor.IsShowTip = true; 
        
        Util.Log("OnAddManorsChallengerNtf: name = " + data.data.name);
    }

    // 兵魂珠好友到来
    public static void OnAddPiecesChallengerNtf(CaAddPiecesChallengerNtf data) {
    	// Same handoff as the manor challenger handler but into the book fight list, and no tip
    	// flag is set.
    	FriendManager.Instance.updateMiliBookFightPlayer( data.data );
    	
        Util.Log("OnAddPiecesChallengerNtf: name = " + data.data.name);
    }

    // 基础信息
    public static void OnBasicInfoNtf(CaBasicInfoNtf data) {
        // During a reconnect login in a scene that passes the reconnect check, the player is
        // updated in place; otherwise basic info is set from scratch, as on a first login.
        if (ReConnection.IsReConnectionLogin() && ReConnection.CheckReConnectionScene())
            Player.Instance.UpdateBasicInfo(data);
        else
            Player.Instance.SetBasicInfo(data);
    }

    // 购买商品
    public static void OnBuyShopItemNtf(CaBuyShopItemNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.itemBuyDialog != null)
        {
            // Only the buy dialog reacts; with the dialog closed, the result is just logged.
            InterfaceManager.Instance.itemBuyDialog.OnRecvBuyShopItemNtf(data.errcode, data.shop_id);
        }

        Util.Log("OnBuyShopItemNtf");
    }

    // 挑战BOSS
    public static void OnChallengeBossNtf(CaChallengeBossNtf data) {
        // BattleManager receives every outcome, including failures, with no screen check, so it
        // must handle a nonzero errcode itself.
        BattleManager.Instance.OnRecvChallengeBossNtf(data.errcode, data.option, data.has_summon);
        Util.Log("OnChallengeBossNtf: errcode:" + data.errcode);
    }

    // 挑战庄园拥有者
    public static void OnChallengeManorsOwnerNtf(CaChallengeManorsOwnerNtf data) {
        // The item uuid is cast to uint because that is the type the battle call takes.
        BattleManager.Instance.OnRecvChallengeManorsOwnerNtf(data.errcode, data.gold, (uint)data.item_uuid);
        Util.Log("OnChallengeManorsOwnerNtf");
    }

    // 挑战碎片拥有者
    public static void OnChallengePiecesOwnerNtf(CaChallengePiecesOwnerNtf data) {
        // Same shape as the manor-owner challenge but without gold.
        BattleManager.Instance.OnRecvChallengePiecesOwnerNtf(data.errcode, (uint)data.item_uuid);
        Util.Log("OnChallengePiecesOwnerNtf");
    }

    // 战役挑战
    public static void OnChallengeRegionalNtf(CaChallengeRegionalNtf data) {
        // Only the first open screen in this order gets the notice: map select, then level detail,
        // then boss detail; if none is open it is just logged.
        if (InterfaceManager.Instance.selectMapUI != null)
        {
            InterfaceManager.Instance.selectMapUI.OnRecvChallengeRegionalNtf(data);
        }
        else if (InterfaceManager.Instance.mapLevelDetailUI != null)
        {
            InterfaceManager.Instance.mapLevelDetailUI.OnRecvChallengeRegionalNtf(data);
        }
        else if (InterfaceManager.Instance.bossLevelDetailUI != null)
        {
            InterfaceManager.Instance.bossLevelDetailUI.OnRecvChallengeRegionalNtf(data);
        }

        Util.Log("OnChallengeRegionalNtf");
    }

    /// <summary>
    /// Decodes sender and text, then splits by channel: channel 2 is shown only as a notice, while
    /// every other channel is filtered, stored and pushed to the chat panel, with channel 3 also
    /// broadcast.
    /// </summary>
    public static void OnChatNtf(CaChatNtf data) {
        // The sender name is decoded but only the content is used in this method; conversion of
        // the full message happens in Util.ConvertChatInfo.
        string name = Util.ToUTF8(data.sender_name);
        string content = Util.ToUTF8(data.content);

        // Channel 2 text is displayed and written to the Unity log only; it is not stored in
        // ChatManager and not sent to the chat panel.
        if (data.channel == 2)
        {
            InterfaceManager.Instance.NoticeMessage(content);
            UnityEngine.Debug.Log(content);
        }
        else
        {
            // Channel 3 is shown as a white broadcast and then falls through to the normal chat
            // path, so it also lands in the chat history.
            if (data.channel == 3)
            {
                NoticeBroadcast.NoticeText(content, Color.white);
            }

            // ConvertChatInfo may return null, and the next two steps each check for that
            // separately.
            ChatInfo chatInfo = Util.ConvertChatInfo(data);

            // Filtering happens before AddChatInfo, so ChatManager keeps only the filtered text
            // and never the raw one.
            if (chatInfo != null)
                chatInfo.content = GameConfig.Instance.FilterText(chatInfo.content);
            if (chatInfo != null)
                ChatManager.Instance.AddChatInfo(chatInfo);

            // The panel gets whatever ConvertChatInfo returned, after filtering.
            if (InterfaceManager.Instance._chatModeUI != null)
                InterfaceManager.Instance._chatModeUI.NewMessage(chatInfo);
        }
    }

    // 魔魂书合成
    public static void OnComposeItemNtf(CaComposeItemNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.equipComposeUI != null)
        {
            // Only the compose screen reacts; its item uuid is narrowed to uint like the other
            // item handlers.
            InterfaceManager.Instance.equipComposeUI.OnRecvComposeItemNtf(data.errcode, (uint)data.item_uuid);
        }

        // The log tag here does not match the method name, so search for this text when tracing
        // compose results.
        Util.Log("OnMakeMoloBookNtf");
    }

    // 创建账号通知
    public static void OnCreateAccountNtf(CaCreateAccountNtf data) {
        Util.Log("OnCreateAccount Errcode:" + data.errcode.ToString());

        // The account result goes only to the new-account screen; no account state is written
        // here.
        if (InterfaceManager.Instance.newAccountUI != null)
            InterfaceManager.Instance.newAccountUI.OnCreateAccount(data.errcode);
    }

    // 创建角色
    public static void OnCreateGeneralNtf(CaCreateGeneralNtf data) {
        Util.Log("OnCreateGeneral Errcode:" + data.errcode.ToString());

        // 通知界面
        if (InterfaceManager.Instance.createGeneralUI != null)
        {
            // The screen gets the new general's uuid together with the error code, even when
            // creation failed.
            InterfaceManager.Instance.createGeneralUI.OnCreateGeneral(data.errcode, (uint)data.general_uuid);
        }
        // Set after the screen call and on success or failure alike.
        Player.Instance.sendGeneralIndex = true; // 关掉发送
    }

    // 创建角色通知
    public static void OnCreateRoleNtf(CaCreateRoleNtf data) {
        Util.Log("OnCreateRole Errcode:" + data.errcode.ToString());

        // 通知界面
        if (InterfaceManager.Instance.newRoleUI != null)
        {
            // Role creation writes no state here; the new-role screen handles every outcome.
            InterfaceManager.Instance.newRoleUI.OnCreateRole(data.errcode);
        }
    }

    /// <summary>
    /// Mirrors the friend delete: the enemy is removed from FriendManager only on success, while
    /// the enemies frame is told in both cases.
    /// </summary>
    public static void OnDelEnemyNtf(CaDelEnemyNtf data) {
        if (data.errcode == 0)
        {
			// Removal is by the decoded name, so the name must match what addEnemyPlayer stored.
			FriendManager.Instance.removeEnemyPlayer (Util.ToUTF8 (data.enemy_name));
        }
        if (InterfaceManager.Instance.friendUIEnemiesFarme != null)
        {
			InterfaceManager.Instance.friendUIEnemiesFarme.OnRecvDelEnemyNtf (data.errcode, Util.ToUTF8 (data.enemy_name));
        }
        Util.Log("OnDelEnemyNtf");
    }

    // 删除好友通知
    public static void OnDelFriendNtf(CaDelFriendNtf data) {
        if (data.errcode == 0)
        {
        	// Removes by decoded name, matching how OnAddFriendNtf stored it.
        	FriendManager.Instance.removeFriend(Util.ToUTF8(data.friend_name));
        }
        if (InterfaceManager.Instance.friendUIFriendFarme != null) {
            // The friend frame receives both the error code and the name so it can update or
            // report.
            InterfaceManager.Instance.friendUIFriendFarme.OnRecvDelFriendNtf(data.errcode, Util.ToUTF8(data.friend_name));
        }
        Util.Log("OnDelFriendNtf");
    }

    //抽卡
    public static void OnDrawCardInfoNtf(CaDrawCardInfoNtf data) {
		// The three numbered fields map by position to the three recruit types: field 1 to Free, 2
		// to Treat, 3 to Heavily, for both counts and remaining times.
		Player.Instance.setFreeRecruitCount(RecruitTypes.Free, data.free_count1);
		Player.Instance.setFreeRecruitCount(RecruitTypes.Treat, data.free_count2);
		Player.Instance.setFreeRecruitCount(RecruitTypes.Heavily, data.free_count3);
		Player.Instance.setFreeRecruitTime(RecruitTypes.Free, data.left_time1);
		Player.Instance.setFreeRecruitTime(RecruitTypes.Treat, data.left_time2);
		Player.Instance.setFreeRecruitTime(RecruitTypes.Heavily, data.left_time3);
	    
        // The recruit screen rereads Player rather than receiving values, so Player must be
        // updated first, as above.
        if (InterfaceManager.Instance.generalRecruitUI != null) {
            InterfaceManager.Instance.generalRecruitUI.RefreshNetData();
        }

        Util.Log("OnDrawCardInfoNtf");
    }
	
	//抽卡
	public static void OnDrawCardNtf(CaDrawCardNtf data) {
		//招募完成，显示招募到的武将
        if (InterfaceManager.Instance.generalRecruitUI != null) {
        	// Single draws pass the kind and one uuid, and multi draws below pass an array.
        	InterfaceManager.Instance.generalRecruitUI.OnRecvDrawCardNtf(data.errcode, data.kind, (uint)data.general_uuid);
        }

        Util.Log("OnDrawCardNtf");
    }
    
   // 抽取多个武将
    public static void OnDrawMultiCardsNtf(CaDrawMultiCardsNtf data) {
		//招募完成，显示招募到的武将
        if (InterfaceManager.Instance.generalRecruitUI != null) {
        	// ToArray copies the uuid list into an array, which is the form the recruit screen
        	// takes.
        	InterfaceManager.Instance.generalRecruitUI.OnRecvDrawMultiCardsNtf(data.errcode, data.general_uuid.ToArray());
        }

        Util.Log("OnDrawMultiCardsNtf");
    }

    // 庄园仇人信息
    public static void OnEnemyInfoNtf(CaEnemyInfoNtf data) {
        if (InterfaceManager.Instance.friendUIEnemiesFarme != null) {
            // The enemy record is converted before the call; the frame gets the converted record
            // with the error code.
            InterfaceManager.Instance.friendUIEnemiesFarme.OnRecvEnemyInfoNtf(data.errcode,Util.ConvertSimpleManorPlayerInfo( data.enemy));
        }
        Util.Log("OnEnemyInfoNtf");
    }

    // 战役演习
    public static void OnEnterRegionalNtf(CaEnterRegionalNtf data) {
        // Inside a battle scene BattleManager takes the result first; otherwise the map detail
        // screen, then the level detail screen, and if neither is open it falls back to
        // BattleManager too.
        if (SceneManager.Instance.isBattleScene())
            BattleManager.Instance.OnRecvEnterRegionalNtf(data.errcode, data.reward_type, data.reward_id, data.reward_count, data.reward_level);
        else if (InterfaceManager.Instance.selectMapDetailUI != null)
            InterfaceManager.Instance.selectMapDetailUI.CaEnterRegionalNtf(data.errcode, data.reward_type, data.reward_id, data.reward_count,data.reward_level);
        else if (InterfaceManager.Instance.mapLevelDetailUI != null)
            InterfaceManager.Instance.mapLevelDetailUI.CaEnterRegionalNtf(data.errcode, data.reward_type, data.reward_id, data.reward_count, data.reward_level);
        else
            BattleManager.Instance.OnRecvEnterRegionalNtf(data.errcode, data.reward_type, data.reward_id, data.reward_count, data.reward_level);

        // The error code is logged for every route above.
        Util.Log("OnEnterRegionalNtf: errcode:" + data.errcode);
    }

    // 穿戴武将阵型装备
    public static void OnEquipFormationNtf(CaEquipFormationNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.propertyUI != null)
        {
            // Formation, soldier, skill and unequip results all go to propertyUI, each through its
            // own method.
            InterfaceManager.Instance.propertyUI.OnRecvEquipFormationNtf(data.errcode, (uint)data.general_uuid, data.formation_id);
        }

        Util.Log("OnEquipFormationNtf");
    }

    // 穿戴武将通知
    public static void OnEquipGeneralNtf(CaEquipGeneralNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.propertyUI != null)
        {
            // Same screen as formation and soldier, but only the general uuid is passed.
            InterfaceManager.Instance.propertyUI.OnRecvEquipGeneralNtf(data.errcode, (uint)data.general_uuid);
        }

        Util.Log("OnEquipGeneralNtf");
    }

    // 穿戴宝物
    public static void OnEquipMoloBookNtf(CaEquipMoloBookNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.equipUI != null)
        {
            // Molo book, mount and weapon equip results share equipUI.OnRecvEquipNtf with the same
            // three arguments.
            InterfaceManager.Instance.equipUI.OnRecvEquipNtf(data.errcode, (uint)data.general_uuid, (uint)data.item_uuid);
        }

        Util.Log("OnEquipMoloBookNtf");
    }

    // 穿戴武将坐骑
    public static void OnEquipMountNtf(CaEquipMountNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.equipUI != null)
        {
            InterfaceManager.Instance.equipUI.OnRecvEquipNtf(data.errcode, (uint)data.general_uuid, (uint)data.item_uuid);
        }

        Util.Log("OnEquipMountNtf");
    }

    // 穿戴武将兵器装备
    public static void OnEquipSoldierNtf(CaEquipSoldierNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.propertyUI != null)
        {
            // The soldier id is passed unconverted, while the general uuid is narrowed to uint.
            InterfaceManager.Instance.propertyUI.OnRecvEquipSoldierNtf(data.errcode, (uint)data.general_uuid, data.soldier_id);
        }

        Util.Log("OnEquipSoldierNtf");
    }

    // 穿戴武器
    public static void OnEquipWeaponNtf(CaEquipWeaponNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.equipUI != null)
        {
            InterfaceManager.Instance.equipUI.OnRecvEquipNtf(data.errcode, (uint)data.general_uuid, (uint)data.item_uuid);
        }

        Util.Log("OnEquipWeaponNtf");
    }

    // 搜寻好友通知
    public static void OnFindFriendNtf(CaFindFriendNtf data) {

        Util.Log("OnFindFriendNtf");
    }

    public static void OnGeneralAddStarNtf(CaGeneralAddStarNtf data) {

        if (InterfaceManager.Instance.risingStarUI != null)
        {
            // Here the uuid is passed as it arrives, with no uint cast, unlike most handlers in
            // this class.
            InterfaceManager.Instance.risingStarUI.OnRecvGeneralAddStarNtf(data.errcode, data.general_uuid);
        }
        Util.Log("OnGeneralAddStarNtf");
    }

    public static void OnGeneralQuickAddStarNtf(CaGeneralQuickAddStarNtf data) {

        if (InterfaceManager.Instance.risingStarStart != null)
        {
            // The quick version targets a different screen, risingStarStart, but reuses the same
            // method name as the normal add-star path.
            InterfaceManager.Instance.risingStarStart.OnRecvGeneralAddStarNtf(data.errcode, data.general_uuid);
        }
        Util.Log("OnGeneralQuickAddStarNtf");
    }

    // 心跳包通知
    public static void OnHeartBeatNtf(CaHeartBeatNtf data) {
    }

    // 登录通知
    public static void OnLoginNtf(CaLoginNtf data) {
        // The waiting notice is closed first, so it goes away whether login succeeds or fails.
        InterfaceManager.Instance.EndNoticeWaiting();
        Util.Log("OnLogin Errcode:" + data.errcode.ToString());

		// The reconnect-login flag is cleared before the result is handled; note that
		// OnBasicInfoNtf and OnStartGameNtf read the same flag through IsReConnectionLogin.
		ReConnection.SetReConnectionLogin (false);
		// The reconnect screen hears the result only while a reconnect is in progress and that
		// screen exists.
		if (ReConnection.isReconnecting () && InterfaceManager.Instance.reconnectionUI != null) {
			InterfaceManager.Instance.reconnectionUI.SetLoginResoult (data.errcode);
		}
	
		// On success, state is reset, the server time and packet key are stored, and the account
		// name is recorded when the notice carries one.
		if (data.errcode == 0) {
            // 清除登录状态
            Player.Instance.clearFlag();
			// 清除检测成就状态
			Player.Instance.checkAchievement = false;

			// 登陆成功
			NetworkManager.Instance.loginSucceed = true;
			// 设置服务器时间
			NetworkManager.Instance.SetServerTime(data.time);
			// 设置封包密钥
			NetworkManager.Instance.SetSecretKey(data.secret_key);
			// 设置帐号
			if (data.account != null) {
				// The account is decoded and stored only if it is both non-null and non-empty;
				// otherwise the account already held by NetworkManager is kept.
				string account = Util.ToUTF8(data.account);
				if (account != null && account != string.Empty) {
					NetworkManager.Instance.SetUserInfo(account);
				}
			}

            // Both the first and second fields read the same NetworkManager.userid, which may have
            // just been set by SetUserInfo above.
            string openId = NetworkManager.Instance.userid;
            string uId = NetworkManager.Instance.userid;
            string accessToken = string.Empty;
            string realNameReg = "1";
            string strAge = " ";
            // The five values are joined in order with semicolons into the single string that
            // PlatformInterface.SetUserInfo takes.
            string aa = string.Format("{0};{1};{2};{3};{4}", openId, uId, accessToken, realNameReg, strAge);
            PlatformInterface.SetUserInfo(aa);
		}
        else {
            // Three specific codes get their own messages; 11 and 15 map to global strings 8093
            // and 8094, and every other code goes through NoticeErrcode.
            if (data.errcode == 11) {
                InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8093));
            }
            else if (data.errcode == 15) {
                InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8094));
            }
            else  if( data.errcode == 86 ){
    			// This code shows message 60 and then starts the update check before the
    			// disconnect below.
    			InterfaceManager.Instance.NoticeMessage( 60 );
    			
    			UpdateData.CheckUpdate();
            }
            else{
    			InterfaceManager.Instance.NoticeErrcode(data.errcode);
    		}
			
			// After any failure the success flag is cleared and Disconnect is called with 3.0f,
			// after the message was queued above.
			NetworkManager.Instance.loginSucceed = false;
			NetworkManager.Instance.Disconnect(3.0f);
		}
    }

    // 邮件列表通知
    public static void OnMailListNtf(CaMailListNtf data) {
        // The list is cleared before it is refilled, so this notice replaces the whole mailbox
        // instead of merging into it; an empty list leaves the mailbox empty.
        MailManager.Instance.clearMail();
        // Mails are added in the order the server sends them.
        foreach (TableMailInfo mail in data.mails) {
            // 添加邮件到队列
            MailManager.Instance.AddMailInfo(mail);
        }
    }

    // 新邮件通知
    public static void OnNewMailNtf(CaNewMailNtf data) {
        // 添加邮件到队列
        MailManager.Instance.AddMailInfo(data.mail);

        // 刷新界面
        if (InterfaceManager.Instance._mailMode != null)
        {
            // The mail screen is refreshed only for single new mails; a full list notice does not
            // refresh it here.
            InterfaceManager.Instance._mailMode.Refresh();
        }
    }

    // 阅读邮件通知
    public static void OnReadMailNtf(CaReadMailNtf data) {
        // A failed read shows the error and stops, so the mail is not marked read.
        if (data.errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(data.errcode);
            return;
        }

        // The mail is looked up by id in MailManager; if it is not held locally, nothing is marked
        // and no reward notice is shown.
        TableMailInfo mail = MailManager.Instance.GetMailInfo(data.mail_id);
        if (mail != null)
        {
            // Sets the flag on the stored object, so later reads of this mail from MailManager see
            // it as read.
            mail.has_read = true;
        }

        // 自动领取
        if (mail != null && (mail.action_point > 0 || mail.crystal > 0 || mail.gold > 0 || mail.yuanbao > 0 ||
            mail.item_id1 > 0 || mail.item_id2 > 0 || mail.item_id3 > 0 || mail.item_id4 > 0))
        {
            // Shown when any reward field is positive; for example a mail with gold 100 and
            // everything else 0 triggers it, while a mail with every reward field at 0 does not.
            InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8095));
        }
    }

    // 登出通知
    public static void OnLogoutNtf(CaLogoutNtf data) {
        // No state is cleared here; only the error code is logged.
        Util.Log("OnLogout Errcode:" + data.errcode.ToString());
    }

    public static void OnUpdatePlayerBattleDataNtf(CaUpdatePlayerBattleDataNtf data) {
        // The target is converted first and then handed to BattleManager, without checking whether
        // any screen is open.
        SimplePlayerInfo info = Util.ConvertSimplePlayerInfo(data.target);

        BattleManager.Instance.UpdatePlayerBattleData(info);

        Util.Log("OnUpdatePlayerBattleDataNtf");
    }

    // 招架庄园
    public static void OnManorRevengeNtf(CaManorRevengeNtf data) {
        // 通知界面
		if( InterfaceManager.Instance.manorRevengeUI != null )
		{
			// The name is decoded only when the revenge screen exists, and then passed with the
			// battle result and random seed.
			string name = Util.ToUTF8( data.target_name );
			InterfaceManager.Instance.manorRevengeUI.OnRecvChallengeManorsOwnerNtf( 
				data.errcode, data.gold, (uint)data.item_uuid, name,
				data.result, data.random_seed );
		}

        Util.Log("OnManorRevengeNtf");
    }

    // 收获庄园通知
    public static void OnReapManorNtf(CaReapManorNtf data) {
        // 更新庄园最后收获时间
        if (data.errcode == 0)
        {
			// The manor is looked up by the notice's id, and only a found manor is restarted.
			Manor destManor = Player.Instance.playerManor.getCurrentManor(data.manor_id);
			if (destManor != null)
            {
				// Restart runs only on errcode 0; the manor map below hears every outcome.
				destManor.ReStart();
            }
        }
		
        // 通知界面
        if (InterfaceManager.Instance.manorMap != null)
        {
            // Receives the manor id so it can update the right manor entry.
            InterfaceManager.Instance.manorMap.OnRecvReapManorNtf(data.errcode, data.manor_id);
        }

        Util.Log("OnReapManorNtf");
    }

    // 好友列表通知
    public static void OnRecommendFriendsNtf(CaRecommendFriendsNtf data) {
        // 通知界面
		if( InterfaceManager.Instance.friendUIAddFriendModels != null )
		{
            // The list is built only when the add-friend screen is open; otherwise the notice is
            // dropped after logging.
            List<SimpleFriendInfo> friendInfo = new List<SimpleFriendInfo>();
            
            foreach (FriendSavedData player in data.friends)
            {
                // Entries with an empty raw name are skipped, so blank slots in the server list
                // never reach the screen.
                if (player.name.Length > 0) {
                    SimpleFriendInfo info = new SimpleFriendInfo();
                    info.Level = player.level;
                    // Keeps the last flower time, which the add-enemy and add-friend paths do not
                    // set.
                    info.last_flower_time = player.last_send_flower_time;
                    info.Name = Util.ToUTF8(player.name);
                    friendInfo.Add(info);
                }
            }
            InterfaceManager.Instance.friendUIAddFriendModels.OnRecvRecommendFriendsNtf(friendInfo);

		}
        

        Util.Log("OnRecommendFriendsNtf");
    }

    // 刷新庄园拥有者列表通知
    public static void OnRefreshManorsOwnerListNtf(CaRefreshManorsOwnerListNtf data) {
        // 通知界面
        if ( InterfaceManager.Instance.manorFightUI != null ) {
            // Converted entries that come back null are dropped, so the list can be shorter than
            // data.owners.
            List<SimpleManorPlayerInfo> players = new List<SimpleManorPlayerInfo>();

            foreach (TargetBasicInfo player in data.owners) {
                SimpleManorPlayerInfo playerInfo = Util.ConvertSimpleManorPlayerInfo(player);
                if (playerInfo != null)
                {
                    players.Add(playerInfo);
                }
            }

            // The screen gets the error code together with whatever valid entries were collected,
            // possibly none.
            InterfaceManager.Instance.manorFightUI.OnRecvRefreshManorsOwnerListNtf(data.errcode, players);
        }

        Util.Log("OnRefreshManorsOwnerListNtf");
    }

    // 刷新碎片拥有者列表通知
    public static void OnRefreshPiecesOwnerListNtf(CaRefreshPiecesOwnerListNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.fragItemFightUI != null) {
            List<SimplePlayerInfo> players = new List<SimplePlayerInfo>();

            foreach (TargetBasicInfo player in data.targets) {
                // Here blanks are filtered by raw name length before conversion, and a converted
                // result is added without a null check.
                if (player.name.Length == 0) {
                    continue;
                }
                SimplePlayerInfo playerInfo = Util.ConvertSimplePlayerInfo(player);
                players.Add(playerInfo);
            }

            InterfaceManager.Instance.fragItemFightUI.OnRecvRefreshPiecesOwnerListNtf(data.errcode, players);
        }

        Util.Log("OnRefreshPiecesOwnerListNtf");
    }

    // 出卖武将通知
    public static void OnSellGeneralNtf(CaSellGeneralNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.generalSellUI != null)
        {
            // The sell screen gets the count sold and gold earned; the gold balance itself arrives
            // separately through OnUpdateMoneyNtf.
            InterfaceManager.Instance.generalSellUI.OnRecvSellGeneralNtf(data.errcode, data.general_count, data.gold);
        }

        Util.Log("OnSellGeneralNtf");
    }

    // 好友送花通知
    public static void OnSendFlowerToFriendNtf(CaSendFlowerToFriendNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.friendUIFriendFarme != null) {
            // Only the friend frame hears flower results; no friend data is changed here.
            InterfaceManager.Instance.friendUIFriendFarme.OnRecvSendFlowerToFriendNtf(data.errcode, Util.ToUTF8(data.friend_name));
        }

        Util.Log("OnSendFlowerToFriendNtf");
    }

    // 设置庄园武将通知
    public static void OnSetManorGeneralNtf(CaSetManorGeneralNtf data) {
        // The guard list is rebuilt only on success: first cleared, then refilled from the three
        // slots.
        if (data.errcode == 0) {
            // 更新庄园镇守武将
            Player.Instance.playerManor.clearManorGeneral();
            // A uuid of 0 marks an empty slot; for example uuids 5, 0, 9 set generals 5 and 9 and
            // leave the middle slot empty.
            if (data.general1_uuid > 0) {
                Player.Instance.playerManor.setManorGenerals((uint)data.general1_uuid, true);
            }
            if (data.general2_uuid > 0) {
                Player.Instance.playerManor.setManorGenerals((uint)data.general2_uuid, true);
            }
            if (data.general3_uuid > 0) {
                Player.Instance.playerManor.setManorGenerals((uint)data.general3_uuid, true);
            }
        }

        // 通知界面
        if (InterfaceManager.Instance.manorUI != null) {
            // The screen receives all three uuids, including zeros, on success and on failure.
            InterfaceManager.Instance.manorUI.OnRecvSetManorGeneralNtf(data.errcode, 
				(uint)data.general1_uuid, (uint)data.general2_uuid, (uint)data.general3_uuid);
        }

        Util.Log("OnSetManorGeneralNtf");
    }

    // 游戏开始通知
    public static void OnStartGameNtf(CaStartGameNtf data) {
        Util.Log("OnStartGameNtf");
        // Turns achievement checks back on after OnLoginNtf turned them off.
        Player.Instance.checkAchievement = true; //允许检测成就
        

        // A reconnect into a scene that passes the check only replays buffered messages and keeps
        // the current scene; no scene load happens.
        if (ReConnection.IsReConnectionLogin() && ReConnection.CheckReConnectionScene())
        {
            ReConnection.DisposeNetMsg();
        }
        else{
	        // On a fresh start, completed achievements are checked and activity info is requested
	        // before the scene changes.
	        Player.Instance.CheckCompletedAchievement(); //ACHIEVEMENT
        	
        	ActivityManager.Instance.SendUpdateActivityInfo();
        	
	        // Opens the sign-in scene when a lottery is available and the info scene otherwise,
	        // both with a black fade.
	        if( SignInUI.isCanLottery() ){
				SceneManager.Instance.LoadScene(SceneDefine.Scene_SignIn, SceneEffect.SceneEffect_FadeInOut_Black);
			}
			else{
	        	SceneManager.Instance.LoadScene(SceneDefine.Scene_Info, SceneEffect.SceneEffect_FadeInOut_Black);
			}
        }
    }

    // 卸下武将武器
    public static void OnUnequipGeneralNtf(CaUnequipGeneralNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.propertyUI != null)
        {
            // Unequipping a general uses a separate propertyUI method from the item unequip
            // handlers below.
            InterfaceManager.Instance.propertyUI.OnRecvUnequipGeneralNtf(data.errcode, (uint)data.general_uuid);
        }

        Util.Log("OnUnequipGeneralNtf");
    }

    // 卸下宝物
    public static void OnUnequipMoloBookNtf(CaUnequipMoloBookNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.propertyUI != null)
        {
            // Molo book, mount and weapon unequip results share propertyUI.OnRecvUnequipNtf with
            // the same three arguments.
            InterfaceManager.Instance.propertyUI.OnRecvUnequipNtf(data.errcode, (uint)data.general_uuid, (uint)data.item_uuid);
        }

        Util.Log("OnUnequipMoloBookNtf");
    }

    // 卸下坐骑
    public static void OnUnequipMountNtf(CaUnequipMountNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.propertyUI != null)
        {
            InterfaceManager.Instance.propertyUI.OnRecvUnequipNtf(data.errcode, (uint)data.general_uuid, (uint)data.item_uuid);
        }

        Util.Log("OnUnequipMountNtf");
    }

    // 卸下武器
    public static void OnUnequipWeaponNtf(CaUnequipWeaponNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.propertyUI != null)
        {
            InterfaceManager.Instance.propertyUI.OnRecvUnequipNtf(data.errcode, (uint)data.general_uuid, (uint)data.item_uuid);
        }

        Util.Log("OnUnequipWeaponNtf");
    }

    // 更新行动力通知
    public static void OnUpdateActionPointNtf(CaUpdateActionPointNtf data) {
        // Stores both the point count and the seconds left to recover before the status bar is
        // redrawn.
        Player.Instance.actionPoint = data.action_point;
        Player.Instance.fAPRecover = data.seconds_to_recover;
        // The currency and stat handlers below also write a single Player field and then call
        // updatePlayerStatus, so the display always reads the new value.
        InterfaceManager.Instance.updatePlayerStatus();

        Util.Log("OnUpdateActionPointNtf: ap = " + data.action_point);
    }

    // 更新仙晶通知
    public static void OnUpdateCrystalNtf(CaUpdateCrystalNtf data) {
        // Replaces the crystal total with the server's value instead of adding to it.
        Player.Instance.crystal = data.crystal;
        InterfaceManager.Instance.updatePlayerStatus();

        Util.Log("OnUpdateCrystalNtf: crystal = " + data.crystal);
    }

    // 更新主角经验通知
    public static void OnUpdateExpNtf(CaUpdateExpNtf data) {
        // The server sends the new experience total, which replaces the stored value.
        Player.Instance.exp = data.exp;
        InterfaceManager.Instance.updatePlayerStatus();

        Util.Log("OnUpdateExpNtf: exp = " + data.exp);
    }

    // 更新战功
    public static void OnUpdateExploitNtf(CaUpdateExploitNtf data) {
        // The new total is stored and then shown through updatePlayerStatus.
        Player.Instance.exploit = data.exploit;
        InterfaceManager.Instance.updatePlayerStatus();

        Util.Log("OnUpdateExploitNtf: exploit = " + data.exploit);
    }

    // 更新友情点
    public static void OnUpdateFriendshipNtf(CaUpdateFriendshipNtf data) {
        // Same write-then-redraw pattern, for friendship points.
        Player.Instance.friendship = data.friendship;
        InterfaceManager.Instance.updatePlayerStatus();

        Util.Log("OnUpdateFriendshipNtf: friendship = " + data.friendship);
    }

    // 更新武将信息通知
    public static void OnUpdateGeneralNtf(CaUpdateGeneralNtf data) {
        // Logs the uuid before branching, for both deletions and updates.
        Util.Log("OnUpdateGeneralNtf: uid = " + data.pet.uuid );

        
        if (data.is_deleted) {
            // A deletion removes by uuid narrowed to uint and skips the achievement check.
            Player.Instance.removeGeneral((uint)data.pet.uuid);
        }
        else {
            Player.Instance.OnUpdateGeneral(data.pet);
            // Achievements are rechecked only after an add or update, because a new or changed
            // general may complete one.
            AchievementCompletedBox.CheckCompletedAchievement();
        }
    }

    // 更新物品信息
    public static void OnUpdateItemNtf(CaUpdateItemNtf data) {
        Util.Log("OnUpdateItemNtf: itemId = " + data.item.id);

        // Items follow the same delete-or-update split as generals but trigger no achievement
        // check.
        if (data.is_deleted) {
            Player.Instance.playerPackage.removeItem((uint)data.item.uuid);
        }
        else {
            Player.Instance.playerPackage.OnUpdateItem(data.item);
        }
    }
    
    public static void OnUpdateLevelNtf(CaUpdateLevelNtf data) {
        // The level is stored, the status bar redrawn, and then achievements rechecked, because
        // they may depend on the new level.
        Player.Instance.level = data.level;
        InterfaceManager.Instance.updatePlayerStatus();
        AchievementCompletedBox.CheckCompletedAchievement();
        Util.Log("OnUpdateLevelNtf: level = " + data.level);
    }

    // 更新庄园信息
    public static void OnUpdateManorNtf(CaUpdateManorNtf data) {
		// Only the manor id and last reap time are taken from the notice; the rest of the manor
		// record is not read here.
		Player.Instance.playerManor.updateManorInfo(data.manor.manor_id, data.manor.last_reap_time);
		
        Util.Log("OnUpdateManorNtf");
    }

    // 更新庄园保护时间
    public static void OnUpdateManorSaveTimeNtf(CaUpdateManorSaveTimeNtf data) {
        // Stores the protection time as sent, in save_seconds, with no screen refresh.
        Player.Instance.playerManor.protectTime = data.save_seconds;

        Util.Log("OnUpdateManorSaveTimeNtf");
    }

    // 更新铜钱通知
    public static void OnUpdateMoneyNtf(CaUpdateMoneyNtf data) {
        Player.Instance.money = data.money;
        InterfaceManager.Instance.updatePlayerStatus();

        Util.Log("OnUpdateMoneyNtf: money = " + data.money);
    }

    // 更新玩家标记变量
    public static void OnUpdatePlayerFlagNtf(CaUpdatePlayerFlagNtf data) {
		// Logs the flag and value before storing, for every flag.
		Util.Log( "flag:" + data.flag + " / " + data.value );
		
        // The flag id is cast to int to match setFlag's key type.
        Player.Instance.setFlag((int)data.flag, data.value);
        
        // Only these seven flag ids trigger an achievement recheck; all other flags are stored
        // silently.
        if( data.flag == 100
        || data.flag == 120
        || data.flag == 122
        || data.flag == 123
        || data.flag == 124
        || data.flag == 125
        || data.flag == 126 
        )
        {
            AchievementCompletedBox.CheckCompletedAchievement(); //ACHIEVEMENT
        }
    }

    // 更新VIP等级通知
    public static void OnUpdateVipLevelNtf(CaUpdateVipLevelNtf data) {
        Player.Instance.vipLevel = data.vip_level;
		// The recharge total is stored as the VIP experience, alongside the VIP level.
		Player.Instance.vip.VIPCusExp = data.recharge_yuanbao;
        InterfaceManager.Instance.updatePlayerStatus();
        Util.Log("OnUpdateVipLevelNtf: vipLevel = " + data.vip_level);
    }

    // 更新元宝通知
    public static void OnUpdateYuanbaoNtf(CaUpdateYuanbaoNtf data) {
        // The yuanbao amount is kept in Player.cash.
        Player.Instance.cash = data.yuanbao;
        InterfaceManager.Instance.updatePlayerStatus();
        Util.Log("OnUpdateYuanbaoNtf: yuanbao = " + data.yuanbao);
    }

    // 升级武将阵型装备
    public static void OnUpgradeFormationNtf(CaUpgradeFormationNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.propertyUI != null)
        {
            // The formation id is passed as it arrives, while the general uuid is narrowed to
            // uint.
            InterfaceManager.Instance.propertyUI.OnRecvUpgradeFormationNtf(data.errcode, (uint)data.general_uuid, data.formation_id);
        }

        Util.Log("OnUpgradeFormationNtf");
    }

    // 升级武将通知
    public static void OnUpgradeGeneralNtf(CaUpgradeGeneralNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.generalUpgradeUI != null)
            InterfaceManager.Instance.generalUpgradeUI.OnRecvUpgradeGeneralNtf(data.errcode, (uint)data.general_uuid, data.general_level);

        // Both upgrade screens are checked independently, so when both are open each receives the
        // same result.
        if (InterfaceManager.Instance.generalUpgradePage != null)
            InterfaceManager.Instance.generalUpgradePage.OnRecvUpgradeGeneralNtf(data.errcode, (uint)data.general_uuid, data.general_level);

        Util.Log("OnUpgradeGeneralNtf");
    }
    
    // 升级庄园
    public static void OnUpgradeManorNtf(CaUpgradeManorNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.manorLevelUpDetailUI != null)
            InterfaceManager.Instance.manorLevelUpDetailUI.OnRecvUpgradeManorNtf(data.errcode,data.manor_id);

        // Only the level-up detail screen hears the result; manor data itself comes through
        // OnUpdateManorNtf.
        Util.Log("OnUpgradeManorNtf");
    }

    // 升级宝物
    public static void OnUpgradeMoloBookNtf(CaUpgradeMoloBookNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.equipUpgradeUI != null)
        {
            // Molo book, mount and weapon upgrades share equipUpgradeUI.OnRecvEquipUpgradeNtf,
            // each passing its own uuid plus the new and old levels.
            InterfaceManager.Instance.equipUpgradeUI.OnRecvEquipUpgradeNtf(data.errcode, (uint)data.molobook_uuid, data.new_level, data.old_level);
        }

        Util.Log("OnUpgradeMoloBookNtf");
    }

    // 升级武将坐骑
    public static void OnUpgradeMountNtf(CaUpgradeMountNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.equipUpgradeUI != null)
        {
            // Takes the mount uuid field; the other two upgrade handlers read their own uuid
            // fields.
            InterfaceManager.Instance.equipUpgradeUI.OnRecvEquipUpgradeNtf(data.errcode, (uint)data.mount_uuid, data.new_level, data.old_level);
        }

        Util.Log("OnUpgradeMountNtf");
    }

    // 升级武将技能
    public static void OnUpgradeSkillNtf(CaUpgradeSkillNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.propertyUI != null)
        {
            // The skill id is passed through so the property screen can tell which skill changed.
            InterfaceManager.Instance.propertyUI.OnRecvUpgradeSkillNtf(data.errcode, (uint)data.general_uuid, data.skill_id);
        }

        Util.Log("OnUpgradeSkillNtf");
    }

    // 升级武将兵器
    public static void OnUpgradeSoldierNtf(CaUpgradeSoldierNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.propertyUI != null)
        {
            // Soldier upgrades also carry the new soldier level.
            InterfaceManager.Instance.propertyUI.OnRecvUpgradeSoldierNtf(data.errcode, (uint)data.general_uuid, data.soldier_id, data.soldier_level);
        }

        Util.Log("OnUpgradeSoldierNtf");
    }

    // 升级武器
    public static void OnUpgradeWeaponNtf(CaUpgradeWeaponNtf data) {
        // 通知界面
        if (InterfaceManager.Instance.equipUpgradeUI != null)
        {
            // Same shared upgrade call as molo book and mount.
            InterfaceManager.Instance.equipUpgradeUI.OnRecvEquipUpgradeNtf(data.errcode, (uint)data.weapon_uuid, data.new_level, data.old_level);
        }

        Util.Log("OnUpgradeWeaponNtf");
    }

    // 排队等待
    public static void OnWaitInLineNtf(CaWaitInLineNtf data) {
        // 服务器人数过多，排队等待
    }

    public static void OnGetAchievementRewardNtf(CaGetAchievementRewardNtf data) {
        Util.Log("OnGetAchievementRewardNtf");
        // Both screens are checked separately, so the star reward screen and the achievement list
        // can both react to one notice.
        if (InterfaceManager.Instance.starReward != null)
        {
            InterfaceManager.Instance.starReward.OnRecvGetAchievementRewardNtf(data.errcode,data.achievement_id);
        }
        if (InterfaceManager.Instance.achievementUI != null) {
            InterfaceManager.Instance.achievementUI.OnAchievementUpdateNotify(data.achievement_id);
        }
    }

    //群英荟
    public static void OnRefreshQunyingPlayerListNtf(CaRefreshQunyingPlayerListNtf data) {
        // 通知界面
		if( InterfaceManager.Instance.majesticUI != null )
		{
			// The list is built only while the majestic screen is open, and null conversions are
			// skipped.
			List<SimplePlayerInfo> players = new List<SimplePlayerInfo>();

            foreach (TargetBasicInfo player in data.targets) {
				SimplePlayerInfo playerInfo = Util.ConvertSimplePlayerInfo(player);
                if (playerInfo != null)
				{
					players.Add( playerInfo );
				}
			}

			// The screen gets the error code together with the filtered list.
			InterfaceManager.Instance.majesticUI.OnRecvRefreshQunyingPlayerListNtf(data.errcode, players);
		}

        Util.Log("OnRefreshQunyingPlayerListNtf");
    }

    public static void OnChallengeQunyingPlayerNtf(CaChallengeQunyingPlayerNtf data) {
        Util.Log("OnChallengeQunyingPlayerNtf");
    }

    public static void OnBuyQunyingPvpCountNtf(CaBuyQunyingPvpCountNtf data) {
        if (InterfaceManager.Instance.majesticUI != null)
		{
			// Only the error code is passed; updated counts are not carried in this notice.
			InterfaceManager.Instance.majesticUI.OnRecvBuyCountNtf( data.errcode );
		}
        Util.Log("OnAddQunyingPvpCountNtf");
    }

    public static void OnEquipAssistantNtf(CaEquipAssistantNtf data) {
        Util.Log("OnEquipAssistantNtf");

        if (InterfaceManager.Instance.lieutenantShowGeneralModel != null)
        {
            // The slot position and assistant uuid go to the lieutenant screen, which is the only
            // reader.
            InterfaceManager.Instance.lieutenantShowGeneralModel.OnRecvEquipAssistantNtf(data.errcode, data.pos, (uint)data.assistant_uuid);
        }
    }

    public static void OnUnequipAssistantNtf(CaUnequipAssistantNtf data) {
        Util.Log("OnUnequipAssistantNtf");

        if (InterfaceManager.Instance.lieutenantShowGeneralModel != null)
        {
            // The id is cast to int and then to uint to match the screen's parameter type.
            InterfaceManager.Instance.lieutenantShowGeneralModel.OnRecvUnequipAssistantNtf(data.errcode, (uint)(int)data.id, (uint)data.assistant_uuid);
        }
    }

    // 天梯排名
    public static void OnUpdateTiantiRankNtf(CaUpdateTiantiRankNtf data) {
        // Stored without a status-bar refresh.
        Player.Instance.tiantiRank = data.rank;
        Util.Log("OnUpdateTiantiRankNtf. tiantiRank:" + data.rank);
    }

    public static void OnRefreshTiantiPlayerListNtf(CaRefreshTiantiPlayerListNtf data) {
        // 通知界面
		if( InterfaceManager.Instance.ladderList != null )
		{
			List<TianTiPlayerInfo> players = new List<TianTiPlayerInfo>();

            foreach (TiantiTargetSimpleInfo player in data.targets) {
				// Entries with a null name are skipped before conversion, and a null conversion
				// result is skipped as well.
				if(player.name != null)
				{
                    TianTiPlayerInfo info = Util.ConvertTianTiPlayerInfo(player);
                    if (info != null)
					{
						players.Add( info );
					}
				}
			}

			// The ladder list gets the error code together with the players that passed both
			// checks.
			InterfaceManager.Instance.ladderList.OnRecvRefreshTiantiPlayerListNtf(data.errcode, players);
		}

        Util.Log("OnRefreshTiantiPlayerListNtf");
    }

    public static void OnTiantiPlayerDetailInfoNtf(CaTiantiPlayerDetailInfoNtf data) {
        // The conversion runs even when the ladder list is closed; the result is then simply
        // dropped.
        TianTiPlayerInfo info = Util.ConvertTianTiPlayerInfo(data.target);

        if (InterfaceManager.Instance.ladderList != null)
        {
            InterfaceManager.Instance.ladderList.OnRecvTiantiPlayerDetailInfoNtf(info);
        }

        Util.Log("OnTiantiPlayerDetailInfoNtf");
    }

    public static void OnChallengeTiantiPlayerNtf(CaChallengeTiantiPlayerNtf data) {
        if (InterfaceManager.Instance.ladderShow != null)
        {
			// The target's name is decoded only when the ladder show screen is open.
			string name = Util.ToUTF8( data.target_name );
            InterfaceManager.Instance.ladderShow.OnRecvChallengeTiantiPlayerNtf(data.errcode, data.exploit, name, data.result, data.random_seed);
        }

        Util.Log("OnChallengeTiantiPlayerNtf");
    }

    public static void OnGetTiantiRewardNtf(CaGetTiantiRewardNtf data) {
        if (InterfaceManager.Instance.ladderReward != null)
        {
            // The reward screen gets the exploit, gold and exp amounts to display; the balances
            // themselves arrive through the update handlers.
            InterfaceManager.Instance.ladderReward.OnRecvGetTiantiRewardNtf(data.errcode, data.exploit, data.gold, data.exp);
        }

        Util.Log("OnGetTiantiRewardNtf");
    }

    // 购买行动力
    public static void OnBuyActionPointNtf(CaBuyActionPointNtf data) {
        Util.Log("OnBuyActionPointNtf");
    }

    // 购买VIP奖箱
    public static void OnBuyVipChestNtf(CaBuyVipChestNtf data) {
        if (InterfaceManager.Instance._vipFrame != null)
        {
            // Only the VIP frame hears the result, as an error code.
            InterfaceManager.Instance._vipFrame.OnBuyVipChestNtf(data.errcode);
        }
        Util.Log("OnBuyVipChestNtf");
    }

    public static void OnBuyTigerTallyNtf(CaBuyTigerTallyNtf data) {
        if (InterfaceManager.Instance.quickHufuBuyDialog != null)
        {
            // The quick-buy dialog finishes with the error code; the new count arrives separately
            // through OnUpdateTigerTallyNtf.
            InterfaceManager.Instance.quickHufuBuyDialog.OnBuyCompleted(data.errcode);
        }
        Util.Log("OnBuyTigerTallyNtf");
    }

    public static void OnUpdateTigerTallyNtf(CaUpdateTigerTallyNtf data) {
        // The tiger tally count is kept in Player.hufu, followed by the usual status-bar redraw.
        Player.Instance.hufu = data.tiger_tally;
        InterfaceManager.Instance.updatePlayerStatus();
        Util.Log("OnUpdateTigerTallyNtf");
    }

    public static void OnContinueLoginInfoNtf(CaContinueLoginInfoNtf data) {
        // Sign-in data goes through a static SignInUI call, so it is kept even when the sign-in
        // screen is not open.
        SignInUI.setSignInInfo(data.get_reward_count,data.continue_login_days);
        Util.Log("OnContinueLoginInfoNtf, get_reward_count:" + data.get_reward_count + " continue_login_days:" + data.continue_login_days);
    }
    
    public static void OnGetLoginRewardNtf(CaGetLoginRewardNtf data) {
        if (InterfaceManager.Instance.signinUI != null)
        {
            // The reward type and reward are passed so the screen can show the lottery result.
            InterfaceManager.Instance.signinUI.OnLottery(data.errcode, data.reward_type, data.reward);
        }
        Util.Log("OnGetLoginRewardNtf");
    }
    
    public static void OnLeftLoginRewardsNtf(CaLeftLoginRewardsNtf data) {
        if (InterfaceManager.Instance.signinUI != null)
        {
            // The remaining rewards are handed over as the notice's list, without conversion.
            InterfaceManager.Instance.signinUI.OnAllCardInfo(data.left_rewards);
        }
        Util.Log("OnLeftLoginRewardsNtf");
    }

    public static void OnActivityDongzhuoInfoNtf(CaActivityDongzhuoInfoNtf data) {
        // ActivityManager stores both the current and full HP, which OnActivityDongzhuoNtf later
        // reads back.
        ActivityManager.Instance.OnCaActivityDongzhuoInfoNtf(data.boss_hp, data.boss_full_hp);
        if (InterfaceManager.Instance.beatDongUI != null)
        {
            // The open screen gets the same two HP values.
            InterfaceManager.Instance.beatDongUI.CaActivityDongzhuoInfoNtf(data.boss_hp, data.boss_full_hp);
        }
        Util.Log("OnActivityDongzhuoInfoNtf, full_hp: " + data.boss_full_hp + " hp: " + data.boss_hp);
    }

    public static void OnActivityDongzhuoNtf(CaActivityDongzhuoNtf data) {
        // A hit gives the boss's HP alone; its full HP stays as the last info gave it.
        ActivityManager.Instance.OnCaActivityDongzhuoInfoNtf(data.boss_hp, ActivityManager.Instance.dongzhuoInfo.bossMaxHP);
        if (InterfaceManager.Instance.beatDongUI != null)
        {
            // A notice without a role name is sent on with an empty name and zero damage and
            // section, so the screen can update HP alone.
            if (data.role_name == null)
            {
                InterfaceManager.Instance.beatDongUI.CaActivityDongzhuoNtf(data.boss_hp, string.Empty, 0, 0);
            }
            else
            {
                InterfaceManager.Instance.beatDongUI.CaActivityDongzhuoNtf(data.boss_hp, Util.ToUTF8(data.role_name), data.damage, data.damage_section);
            }
        }
        Util.Log("OnActivityDongzhuoNtf, hp: " + data.boss_hp);
    }

    public static void OnActivityDongzhuoResultNtf(CaActivityDongzhuoResultNtf data) {
        if (InterfaceManager.Instance.beatDongUI != null)
        {
            // The result info is passed as it arrives, and only when the screen is open.
            InterfaceManager.Instance.beatDongUI.CaActivityDongzhuoResultNtf(data.info);
        }
        Util.Log("OnActivityDongzhuoResultNtf");
    }

    public static void OnActivityGuanyuNtf(CaActivityGuanyuNtf data) {
        // Stores both reward flags in ActivityManager first, so they are kept even with the screen
        // closed.
        ActivityManager.Instance.UpdateDatesRewardInfo(data.can_get_reward1, data.can_get_reward2);
        if (InterfaceManager.Instance.activityDates != null)
        {
            InterfaceManager.Instance.activityDates.OnActivityGuanyuNtf(data.can_get_reward1, data.can_get_reward2);
        }
        Util.Log("OnActivityGuanyuNtf");
    }

    public static void OnActivityGuanyuRewardNtf(CaActivityGuanyuRewardNtf data) {
        if (InterfaceManager.Instance.activityDates != null)
        {
            InterfaceManager.Instance.activityDates.OnActivityGuanyuRewardNtf(data.errcode);
        }
        Util.Log("OnActivityGuanyuRewardNtf");
    }

    public static void OnActivityMenghuoNtf(CaActivityMenghuoNtf data) {
        // Menghuo progress is stored only on success, while the screen hears every outcome.
        if (data.errcode == 0)
        {
            ActivityManager.Instance.UpdateActivityMenghuoNtf(data.day, data.finished_today);
        }
        if (InterfaceManager.Instance.activityMenghuo != null)
        {
            InterfaceManager.Instance.activityMenghuo.OnActivityMenghuoNtf(data.errcode, data.day, data.finished_today);
        }
        Util.Log("OnActivityMenghuoNtf, day:" + data.day + " isFinish:" + data.finished_today);
    }

    public static void OnActivityMenghuoRewardNtf(CaActivityMenghuoRewardNtf data) {
        if (InterfaceManager.Instance.activityMenghuo != null)
        {
            InterfaceManager.Instance.activityMenghuo.OnActivityMenghuoRewardNtf(data.errcode);
        }
        Util.Log("OnActivityMenghuoRewardNtf");
    }

    public static void OnActivityZhaoyunNtf(CaActivityZhaoyunNtf data) {
        // Every Zhaoyun result, including the cooldown seconds, goes to ActivityManager with no
        // screen check.
        ActivityManager.Instance.OnActivityZhaoyunRewardNtf(
            data.errcode, data.reward_crystal, data.reward_item, data.cd_seconds);
        Util.Log("OnActivityZhaoyunNtf, crystal:" + data.reward_crystal + " item:" + data.reward_item + " time:" + data.cd_seconds);
    }

    public static void OnActivityZhaoyunRewardNtf(CaActivityZhaoyunRewardNtf data) {
        // The reward result reaches activityCBP only when that screen is open.
        if (InterfaceManager.Instance.activityCBP != null)
        {
            InterfaceManager.Instance.activityCBP.OnActivityZhaoyunRewardNtf(data.errcode);
        }
        Util.Log("OnActivityZhaoyunRewardNtf");
    }
    
    public static void OnActivityTaoyuanNtf(CaActivityTaoyuanNtf data) {
        // ActivityManager keeps the info and reward flag, while the screen also receives the
        // invite code, which is not stored here.
        ActivityManager.Instance.OnCaActivityTaoyuanNtf(data.info, data.has_taken_reward);
        if (InterfaceManager.Instance.vswonUI != null)
        {
            InterfaceManager.Instance.vswonUI.CaActivityTaoyuanNtf(data.invite_code, data.info, data.has_taken_reward);
        }
        Util.Log("OnActivityTaoyuanNtf");
    }

    public static void OnActivityTaoyuanRewardNtf(CaActivityTaoyuanRewardNtf data) {
        if (InterfaceManager.Instance.vswonUI != null)
        {
            InterfaceManager.Instance.vswonUI.CaActivityTaoyuanRewardNtf(data.errcode);
        }
        Util.Log("OnActivityTaoyuanRewardNtf");
    }
    
    public static void OnActivityBaozouNtf(CaActivityBaozouNtf data) {
        // The whole notice is handed to ActivityManager, which reads the fields it needs.
        ActivityManager.Instance.UpdateRunawayInfo(data);
        Util.Log("OnActivityBaozouNtf, level: " + data.current_level);
    }
    
    public static void OnActivityBaozouStartNtf(CaActivityBaozouStartNtf data) {
        // Start rewards go to BattleManager with no screen check.
        BattleManager.Instance.OnRecvActivityRunawayRewardNtf(data.errcode,
            data.exponent_reward, data.gold_reward, data.yuanbao_reward);
        Util.Log("OnActivityBaozouStartNtf.");
    }
    
    public static void OnActivityBaozouAttrRewardNtf(CaActivityBaozouAttrRewardNtf data) {
        if (InterfaceManager.Instance.vRunawayAdd != null)
        {
            // Only the error code is passed to the attribute reward screen.
            InterfaceManager.Instance.vRunawayAdd.CaActivityBaozouAttrRewardNtf(data.errcode);
        }
        Util.Log("OnActivityBaozouAttrRewardNtf.");
    }
    
    public static void OnActivityBaozouRankingsNtf(CaActivityBaozouRankingsNtf data) {
        // The rankings info is passed as it arrives, and only while the ranking screen is open.
        if (InterfaceManager.Instance.vRunawayRankingUI != null)
            InterfaceManager.Instance.vRunawayRankingUI.CaActivityBaozouRankingsNtf(data.info);
        Util.Log("OnActivityBaozouRankingsNtf.");
    }
    
    public static void OnActivityFirstRechargeNtf(CaActivityFirstRechargeNtf data) {
        // State is stored before the screen call, which takes no arguments and so must read
        // ActivityManager.
        ActivityManager.Instance.UpdateFirstChargeRewardInfo(data);
        if (InterfaceManager.Instance.activityFirstCharge != null)
            InterfaceManager.Instance.activityFirstCharge.CaActivityFirstRechargeNtf();
        Util.Log("OnActivityFirstRechargeNtf.");
    }
    
    public static void OnActivityFirstRechargeRewardNtf(CaActivityFirstRechargeRewardNtf data) {
        if (InterfaceManager.Instance.activityFirstCharge != null)
            InterfaceManager.Instance.activityFirstCharge.CaActivityFirstRechargeRewardNtf(data.errcode);
        Util.Log("OnActivityFirstRechargeNtf.");
    }
    
    public static void OnActivityTotalRechargeNtf(CaActivityTotalRechargeNtf data) {
        // Same pattern as first recharge: store in ActivityManager, then have the open screen
        // reread it.
        ActivityManager.Instance.UpdateTotalChargeRewardInfo(data);
        if (InterfaceManager.Instance.acitvityChargeReward != null)
            InterfaceManager.Instance.acitvityChargeReward.CaActivityTotalRechargeNtf();
        Util.Log("OnActivityTotalRechargeNtf.");
    }
    
    public static void OnActivityTotalRechargeRewardNtf(CaActivityTotalRechargeRewardNtf data) {
        if (InterfaceManager.Instance.acitvityChargeReward != null)
            InterfaceManager.Instance.acitvityChargeReward.CaActivityTotalRechargeRewardNtf(data.errcode);
        Util.Log("OnActivityTotalRechargeRewardNtf.");
    }

    public static void OnActivityYiQiDangXianNtf(CaActivityYiQiDangXianNtf data) {
        // The screen's update call takes no arguments, so ActivityManager must be updated first,
        // as here.
        ActivityManager.Instance.UpdateIkkitousenInfo(data);
        if (InterfaceManager.Instance.vIkkitousenUI != null)
            InterfaceManager.Instance.vIkkitousenUI.UpdateIkkitousenInfo();
        Util.Log("OnActivityYiQiDangXianNtf.");
    }

    public static void OnActivityYiQiDangXianRewardNtf(CaActivityYiQiDangXianRewardNtf data) {
        // The reward details go to BattleManager with no screen check.
        BattleManager.Instance.OnRecvActivityIkkitousenRewardNtf(data.errcode,
            data.item_id, data.general_id, data.item_level, data.general_star, data.count);
        Util.Log("OnActivityYiQiDangXianRewardNtf.");
    }
    
    //cdkey
    public static void OnRedeemCodeNtf(CaRedeemCodeNtf data) {
        // Only failures produce output; a successful redeem shows nothing here.
        if (data.errcode != 0) {
            InterfaceManager.Instance.NoticeErrcode(data.errcode);
            return;
        }
    }
}
