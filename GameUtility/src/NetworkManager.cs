/*
 * Keeps one SocketState per connection attempt and replaces it on every Disconnect, so socket
 * callbacks on pool threads can tell a stale connection from the current one. Outgoing bodies go
 * through Send, which RC4-codes them once a key is set and frames them. The receive callback
 * collects whole frames into the state's mRecvList under its lock. Update, on the main thread,
 * takes them out one at a time, decodes them and calls the handler registered for their id. Login
 * is deferred: Connect sets a flag, and Update sends the login report once OnConnected has marked
 * the connection online.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using torvaro;

/// <summary>
/// Owns the connection to the game server: connects and logs in, sends the framed messages and,
/// on the main thread, hands each received message to its NetMsg handler.
/// </summary>
public class NetworkManager
{
	/// <summary>
	/// Created lazily on first access; the pool-thread callbacks reach the same object through
	/// Instance.
	/// </summary>
	static NetworkManager instance = null;
	public static NetworkManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new NetworkManager();
			}
			return instance;
		}
	}

	// The server's messages and their handlers.
	static readonly Dictionary<AsClMessageId, Action<Packet>> handlers = new Dictionary<AsClMessageId, Action<Packet>>
	{
		{ AsClMessageId.PID_CaActivityBaozouAttrRewardNtf, NetMsg.OnActivityBaozouAttrRewardNtf },
		{ AsClMessageId.PID_CaActivityBaozouNtf, NetMsg.OnActivityBaozouNtf },
		{ AsClMessageId.PID_CaActivityBaozouRankingsNtf, NetMsg.OnActivityBaozouRankingsNtf },
		{ AsClMessageId.PID_CaActivityBaozouStartNtf, NetMsg.OnActivityBaozouStartNtf },
		{ AsClMessageId.PID_CaActivityDongzhuoInfoNtf, NetMsg.OnActivityDongzhuoInfoNtf },
		{ AsClMessageId.PID_CaActivityDongzhuoNtf, NetMsg.OnActivityDongzhuoNtf },
		{ AsClMessageId.PID_CaActivityDongzhuoResultNtf, NetMsg.OnActivityDongzhuoResultNtf },
		{ AsClMessageId.PID_CaActivityFirstRechargeNtf, NetMsg.OnActivityFirstRechargeNtf },
		{ AsClMessageId.PID_CaActivityFirstRechargeRewardNtf, NetMsg.OnActivityFirstRechargeRewardNtf },
		{ AsClMessageId.PID_CaActivityGuanyuNtf, NetMsg.OnActivityGuanyuNtf },
		{ AsClMessageId.PID_CaActivityGuanyuRewardNtf, NetMsg.OnActivityGuanyuRewardNtf },
		{ AsClMessageId.PID_CaActivityMenghuoNtf, NetMsg.OnActivityMenghuoNtf },
		{ AsClMessageId.PID_CaActivityMenghuoRewardNtf, NetMsg.OnActivityMenghuoRewardNtf },
		{ AsClMessageId.PID_CaActivityTaoyuanNtf, NetMsg.OnActivityTaoyuanNtf },
		{ AsClMessageId.PID_CaActivityTaoyuanRewardNtf, NetMsg.OnActivityTaoyuanRewardNtf },
		{ AsClMessageId.PID_CaActivityTotalRechargeNtf, NetMsg.OnActivityTotalRechargeNtf },
		{ AsClMessageId.PID_CaActivityTotalRechargeRewardNtf, NetMsg.OnActivityTotalRechargeRewardNtf },
		{ AsClMessageId.PID_CaActivityYiQiDangXianNtf, NetMsg.OnActivityYiQiDangXianNtf },
		{ AsClMessageId.PID_CaActivityYiQiDangXianRewardNtf, NetMsg.OnActivityYiQiDangXianRewardNtf },
		{ AsClMessageId.PID_CaActivityZhaoyunNtf, NetMsg.OnActivityZhaoyunNtf },
		{ AsClMessageId.PID_CaActivityZhaoyunRewardNtf, NetMsg.OnActivityZhaoyunRewardNtf },
		{ AsClMessageId.PID_CaAddEnemyNtf, NetMsg.OnAddEnemyNtf },
		{ AsClMessageId.PID_CaAddFriendNtf, NetMsg.OnAddFriendNtf },
		{ AsClMessageId.PID_CaAddManorsChallengerNtf, NetMsg.OnAddManorsChallengerNtf },
		{ AsClMessageId.PID_CaAddPiecesChallengerNtf, NetMsg.OnAddPiecesChallengerNtf },
		{ AsClMessageId.PID_CaBasicInfoNtf, NetMsg.OnBasicInfoNtf },
		{ AsClMessageId.PID_CaBuyActionPointNtf, NetMsg.OnBuyActionPointNtf },
		{ AsClMessageId.PID_CaBuyQunyingPvpCountNtf, NetMsg.OnBuyQunyingPvpCountNtf },
		{ AsClMessageId.PID_CaBuyShopItemNtf, NetMsg.OnBuyShopItemNtf },
		{ AsClMessageId.PID_CaBuyTigerTallyNtf, NetMsg.OnBuyTigerTallyNtf },
		{ AsClMessageId.PID_CaBuyVipChestNtf, NetMsg.OnBuyVipChestNtf },
		{ AsClMessageId.PID_CaChallengeBossNtf, NetMsg.OnChallengeBossNtf },
		{ AsClMessageId.PID_CaChallengeManorsOwnerNtf, NetMsg.OnChallengeManorsOwnerNtf },
		{ AsClMessageId.PID_CaChallengePiecesOwnerNtf, NetMsg.OnChallengePiecesOwnerNtf },
		{ AsClMessageId.PID_CaChallengeQunyingPlayerNtf, NetMsg.OnChallengeQunyingPlayerNtf },
		{ AsClMessageId.PID_CaChallengeRegionalNtf, NetMsg.OnChallengeRegionalNtf },
		{ AsClMessageId.PID_CaChallengeTiantiPlayerNtf, NetMsg.OnChallengeTiantiPlayerNtf },
		{ AsClMessageId.PID_CaChatNtf, NetMsg.OnChatNtf },
		{ AsClMessageId.PID_CaComposeItemNtf, NetMsg.OnComposeItemNtf },
		{ AsClMessageId.PID_CaContinueLoginInfoNtf, NetMsg.OnContinueLoginInfoNtf },
		{ AsClMessageId.PID_CaCreateAccountNtf, NetMsg.OnCreateAccountNtf },
		{ AsClMessageId.PID_CaCreateGeneralNtf, NetMsg.OnCreateGeneralNtf },
		{ AsClMessageId.PID_CaCreateRoleNtf, NetMsg.OnCreateRoleNtf },
		{ AsClMessageId.PID_CaDelEnemyNtf, NetMsg.OnDelEnemyNtf },
		{ AsClMessageId.PID_CaDelFriendNtf, NetMsg.OnDelFriendNtf },
		{ AsClMessageId.PID_CaDrawCardInfoNtf, NetMsg.OnDrawCardInfoNtf },
		{ AsClMessageId.PID_CaDrawCardNtf, NetMsg.OnDrawCardNtf },
		{ AsClMessageId.PID_CaDrawMultiCardsNtf, NetMsg.OnDrawMultiCardsNtf },
		{ AsClMessageId.PID_CaEnemyInfoNtf, NetMsg.OnEnemyInfoNtf },
		{ AsClMessageId.PID_CaEnterRegionalNtf, NetMsg.OnEnterRegionalNtf },
		{ AsClMessageId.PID_CaEquipAssistantNtf, NetMsg.OnEquipAssistantNtf },
		{ AsClMessageId.PID_CaEquipFormationNtf, NetMsg.OnEquipFormationNtf },
		{ AsClMessageId.PID_CaEquipGeneralNtf, NetMsg.OnEquipGeneralNtf },
		{ AsClMessageId.PID_CaEquipMoloBookNtf, NetMsg.OnEquipMoloBookNtf },
		{ AsClMessageId.PID_CaEquipMountNtf, NetMsg.OnEquipMountNtf },
		{ AsClMessageId.PID_CaEquipSoldierNtf, NetMsg.OnEquipSoldierNtf },
		{ AsClMessageId.PID_CaEquipWeaponNtf, NetMsg.OnEquipWeaponNtf },
		{ AsClMessageId.PID_CaFindFriendNtf, NetMsg.OnFindFriendNtf },
		{ AsClMessageId.PID_CaGeneralAddStarNtf, NetMsg.OnGeneralAddStarNtf },
		{ AsClMessageId.PID_CaGeneralQuickAddStarNtf, NetMsg.OnGeneralQuickAddStarNtf },
		{ AsClMessageId.PID_CaGetAchievementRewardNtf, NetMsg.OnGetAchievementRewardNtf },
		{ AsClMessageId.PID_CaGetLoginRewardNtf, NetMsg.OnGetLoginRewardNtf },
		{ AsClMessageId.PID_CaGetTiantiRewardNtf, NetMsg.OnGetTiantiRewardNtf },
		{ AsClMessageId.PID_CaHeartBeatNtf, NetMsg.OnHeartBeatNtf },
		{ AsClMessageId.PID_CaLeftLoginRewardsNtf, NetMsg.OnLeftLoginRewardsNtf },
		{ AsClMessageId.PID_CaLoginNtf, NetMsg.OnLoginNtf },
		{ AsClMessageId.PID_CaLogoutNtf, NetMsg.OnLogoutNtf },
		{ AsClMessageId.PID_CaMailListNtf, NetMsg.OnMailListNtf },
		{ AsClMessageId.PID_CaManorRevengeNtf, NetMsg.OnManorRevengeNtf },
		{ AsClMessageId.PID_CaNewMailNtf, NetMsg.OnNewMailNtf },
		{ AsClMessageId.PID_CaReadMailNtf, NetMsg.OnReadMailNtf },
		{ AsClMessageId.PID_CaReapManorNtf, NetMsg.OnReapManorNtf },
		{ AsClMessageId.PID_CaRecommendFriendsNtf, NetMsg.OnRecommendFriendsNtf },
		{ AsClMessageId.PID_CaRedeemCodeNtf, NetMsg.OnRedeemCodeNtf },
		{ AsClMessageId.PID_CaRefreshManorsOwnerListNtf, NetMsg.OnRefreshManorsOwnerListNtf },
		{ AsClMessageId.PID_CaRefreshPiecesOwnerListNtf, NetMsg.OnRefreshPiecesOwnerListNtf },
		{ AsClMessageId.PID_CaRefreshQunyingPlayerListNtf, NetMsg.OnRefreshQunyingPlayerListNtf },
		{ AsClMessageId.PID_CaRefreshTiantiPlayerListNtf, NetMsg.OnRefreshTiantiPlayerListNtf },
		{ AsClMessageId.PID_CaSellGeneralNtf, NetMsg.OnSellGeneralNtf },
		{ AsClMessageId.PID_CaSendFlowerToFriendNtf, NetMsg.OnSendFlowerToFriendNtf },
		{ AsClMessageId.PID_CaSetManorGeneralNtf, NetMsg.OnSetManorGeneralNtf },
		{ AsClMessageId.PID_CaStartGameNtf, NetMsg.OnStartGameNtf },
		{ AsClMessageId.PID_CaTiantiPlayerDetailInfoNtf, NetMsg.OnTiantiPlayerDetailInfoNtf },
		{ AsClMessageId.PID_CaUnequipAssistantNtf, NetMsg.OnUnequipAssistantNtf },
		{ AsClMessageId.PID_CaUnequipGeneralNtf, NetMsg.OnUnequipGeneralNtf },
		{ AsClMessageId.PID_CaUnequipMoloBookNtf, NetMsg.OnUnequipMoloBookNtf },
		{ AsClMessageId.PID_CaUnequipMountNtf, NetMsg.OnUnequipMountNtf },
		{ AsClMessageId.PID_CaUnequipWeaponNtf, NetMsg.OnUnequipWeaponNtf },
		{ AsClMessageId.PID_CaUpdateActionPointNtf, NetMsg.OnUpdateActionPointNtf },
		{ AsClMessageId.PID_CaUpdateCrystalNtf, NetMsg.OnUpdateCrystalNtf },
		{ AsClMessageId.PID_CaUpdateExpNtf, NetMsg.OnUpdateExpNtf },
		{ AsClMessageId.PID_CaUpdateExploitNtf, NetMsg.OnUpdateExploitNtf },
		{ AsClMessageId.PID_CaUpdateFriendshipNtf, NetMsg.OnUpdateFriendshipNtf },
		{ AsClMessageId.PID_CaUpdateGeneralNtf, NetMsg.OnUpdateGeneralNtf },
		{ AsClMessageId.PID_CaUpdateItemNtf, NetMsg.OnUpdateItemNtf },
		{ AsClMessageId.PID_CaUpdateLevelNtf, NetMsg.OnUpdateLevelNtf },
		{ AsClMessageId.PID_CaUpdateManorNtf, NetMsg.OnUpdateManorNtf },
		{ AsClMessageId.PID_CaUpdateManorSaveTimeNtf, NetMsg.OnUpdateManorSaveTimeNtf },
		{ AsClMessageId.PID_CaUpdateMoneyNtf, NetMsg.OnUpdateMoneyNtf },
		{ AsClMessageId.PID_CaUpdatePlayerBattleDataNtf, NetMsg.OnUpdatePlayerBattleDataNtf },
		{ AsClMessageId.PID_CaUpdatePlayerFlagNtf, NetMsg.OnUpdatePlayerFlagNtf },
		{ AsClMessageId.PID_CaUpdateTiantiRankNtf, NetMsg.OnUpdateTiantiRankNtf },
		{ AsClMessageId.PID_CaUpdateTigerTallyNtf, NetMsg.OnUpdateTigerTallyNtf },
		{ AsClMessageId.PID_CaUpdateVipLevelNtf, NetMsg.OnUpdateVipLevelNtf },
		{ AsClMessageId.PID_CaUpdateYuanbaoNtf, NetMsg.OnUpdateYuanbaoNtf },
		{ AsClMessageId.PID_CaUpgradeFormationNtf, NetMsg.OnUpgradeFormationNtf },
		{ AsClMessageId.PID_CaUpgradeGeneralNtf, NetMsg.OnUpgradeGeneralNtf },
		{ AsClMessageId.PID_CaUpgradeManorNtf, NetMsg.OnUpgradeManorNtf },
		{ AsClMessageId.PID_CaUpgradeMoloBookNtf, NetMsg.OnUpgradeMoloBookNtf },
		{ AsClMessageId.PID_CaUpgradeMountNtf, NetMsg.OnUpgradeMountNtf },
		{ AsClMessageId.PID_CaUpgradeSkillNtf, NetMsg.OnUpgradeSkillNtf },
		{ AsClMessageId.PID_CaUpgradeSoldierNtf, NetMsg.OnUpgradeSoldierNtf },
		{ AsClMessageId.PID_CaUpgradeWeaponNtf, NetMsg.OnUpgradeWeaponNtf },
		{ AsClMessageId.PID_CaWaitInLineNtf, NetMsg.OnWaitInLineNtf },
	};

	/// <summary>
	/// Replaced with a fresh state by every Disconnect; callbacks compare their own state against
	/// it to ignore an old connection.
	/// </summary>
	SocketState mSocketState;
	/// <summary>
	/// Volatile because OnConnected sets it on a pool thread while Update reads it on the main
	/// thread.
	/// </summary>
	volatile bool mOnline;		// connected, so a lost connection is an error
	bool mLogin;				// send the login once connected
	float mDisconnectTime;		// a delayed Disconnect, in realtimeSinceStartup
	/// <summary>
	/// Null until SetSecretKey, and while null, bodies travel uncoded in that direction.
	/// </summary>
	RC4 mSendKey;
	RC4 mRecvKey;
	string mServerIP = string.Empty;
	int mServerPort;
	int mTimeOffset;			// server time less local time, in seconds
	readonly List<KeyValuePair<ushort, byte[]>> mWaiting = new List<KeyValuePair<ushort, byte[]>>();	// sent before the connection was up

	/// <summary>
	/// Set by Open and cleared by a failed Open, by OnConnected or by Disconnect; Send checks it so
	/// that a second queued message does not open the connection again.
	/// </summary>
	public volatile bool connectingSrv;
	public bool loginSucceed;
	public bool sendLock;
	public string userid = string.Empty;
	public string accounts = string.Empty;
	public string password = string.Empty;
	public string logingTicket = string.Empty;
	public LoginTypes loginType = LoginTypes.None;

	/// <summary>
	/// mSocketState is null until this runs, and Update, Send and Disconnect all read it.
	/// </summary>
	public void Init()
	{
		Packet.sender = Send;
		mSocketState = new SocketState();
		mSocketState.Init();
	}

	/// <summary>
	/// Runs on the main thread: sends a pending login, dispatches the received messages in order
	/// and reports a lost connection, or one that failed unless the reconnection screen retries it.
	/// </summary>
	public void Update()
	{
		SocketState state = mSocketState;
		// mLogin is cleared before sending, so the login report goes out once per Connect. An
		// account login sends the account and password; any other type sends the platform user id
		// and ticket.
		if (mLogin && mOnline)
		{
			mLogin = false;
			bool account = loginType == LoginTypes.AccountLogin;
			NetMsg.SendLoginRpt(account ? accounts : userid, account ? password : logingTicket,
				(int)GameVersion.Client_Version, ChannelICPName.getChannelName(PlatformInterface.APP_ChannelICP));
		}
		// A snapshot is taken and the list cleared first, so each queued message goes out once and
		// in queued order. It is coded only now, after the login report of the same Update.
		if (mOnline && mWaiting.Count > 0)
		{
			var waiting = mWaiting.ToArray();
			mWaiting.Clear();
			foreach (var message in waiting)
			{
				Send(message.Key, message.Value);
			}
		}

		// The loop stops if a handler calls Disconnect, which swaps mSocketState; the old
		// connection's remaining packets are then left undispatched.
		while (state == mSocketState)
		{
			Packet packet;
			// The lock is held only while the first packet is taken, so the receive callback,
			// which fills the list under the same lock, is not blocked while a handler runs.
			lock (state.mRecvList)
			{
				if (state.mRecvList.Count == 0)
				{
					break;
				}
				packet = state.mRecvList[0];
				state.mRecvList.RemoveAt(0);
			}
			// Decoding here, in arrival order, keeps the RC4 keystream in step with the order in
			// which the server coded the bodies.
			if (mRecvKey != null)
			{
				mRecvKey.EnDecrypt(packet.content, packet.content.Length);
			}
			// An id with no entry in handlers is logged and skipped.
			Action<Packet> handler;
			if (handlers.TryGetValue((AsClMessageId)packet.id, out handler))
			{
				handler(packet);
			}
			else
			{
				GameUtility.Util.Log("No handler for message " + packet.id);
			}
		}

		// In the same frame, a scheduled disconnect takes precedence over an error and reports
		// nothing; Disconnect resets mDisconnectTime to zero.
		if (mDisconnectTime > 0.0f && Time.realtimeSinceStartup >= mDisconnectTime)
		{
			Disconnect();
		}
		else if ((mOnline || !ReConnection.isReconnecting()) && mSocketState.netErrorID != NetErrorID.None)
		{
			int errcode = (int)mSocketState.netErrorID;
			Disconnect();
			GameUtility.Util.gameMain.OnError(ErrorType.Network, errcode);
		}
	}

	public void setServerInfo(string ip, int port)
	{
		mServerIP = ip;
		mServerPort = port;
	}

	public void setServerIP(string ip)
	{
		mServerIP = ip;
	}

	// Connects and, once the connection is up, logs in with the stored account (PanelLogin sets it first).
	public void Connect(string ip, int port)
	{
		// Open's Disconnect clears mLogin, so the flag is set afterwards.
		Open(ip, port);
		mLogin = true;
	}

	void Open(string ip, int port)
	{
		// Any previous connection is closed first, which also empties mWaiting and drops both
		// keys.
		Disconnect();
		connectingSrv = true;
		try
		{
			mSocketState.Connect(ip, port);
		}
		catch (Exception e)
		{
			// A connect call that throws is only logged here, with connectingSrv cleared so that a
			// later Send may try again.
			connectingSrv = false;
			GameUtility.Util.Log("Connect " + ip + ":" + port + " failed: " + e.Message);
		}
	}

	/// <summary>
	/// Connects to the stored server; Update sends the login once the connection is up.
	/// </summary>
	public void StartLogin()
	{
		Connect(mServerIP, mServerPort);
	}

	public void Disconnect()
	{
		// What is already queued still goes out first (the logout when the game quits).
		SocketState state = mSocketState;
		// Waits at most 1000 ms for the send queue to drain, or until the socket is no longer
		// connected, before closing it.
		System.Threading.SpinWait.SpinUntil(() => !state.isConnected() || (!state.Sending && state.mSendList.Count == 0), 1000);
		state.Disconnect();
		// A fresh state makes any callbacks still pending on the old one see that they are stale.
		mSocketState = new SocketState();
		mSocketState.Init();
		mOnline = false;
		mLogin = false;
		connectingSrv = false;
		mDisconnectTime = 0.0f;
		mWaiting.Clear();
		// The next connection starts uncoded until SetSecretKey is called again.
		mSendKey = null;
		mRecvKey = null;
	}

	public void Disconnect(float delay)
	{
		// Update performs the disconnect on the first frame at or after this time; a later call
		// replaces an earlier schedule.
		mDisconnectTime = Time.realtimeSinceStartup + delay;
	}

	public bool isConnecded()
	{
		return mSocketState.isConnected();
	}

	public void SetUserInfo(string account)
	{
		userid = account;
	}

	public void SetUserInfo(string account, string password, LoginTypes type)
	{
		accounts = account;
		this.password = password;
		loginType = type;
	}

	// A platform login; empty strings clear it.
	public void SetUserInfo(string userid, string phone, string ticket)
	{
		this.userid = userid;
		logingTicket = ticket;
		// Clearing leaves loginType at None; a non-empty id makes Update send userid and the
		// ticket.
		loginType = userid == string.Empty ? LoginTypes.None : LoginTypes.QuickLogin;
	}

	public void SetServerTime(int time)
	{
		// The offset is in seconds: a server time of 1000 against a local 990 gives 10, so
		// ToServerTime adds 10 seconds and ToLocalTime(1500) returns 1490.
		mTimeOffset = time - GameUtility.Util.ConvertDateTimeStamp(DateTime.Now);
	}

	public DateTime ToServerTime(DateTime time)
	{
		return time.AddSeconds(mTimeOffset);
	}

	public int ToLocalTime(int serverTime)
	{
		return serverTime - mTimeOffset;
	}

	// The bodies that follow are RC4-coded with this key, both ways.
	public void SetSecretKey(byte[] key)
	{
		// A null or empty key leaves the current keys as they are.
		if (key == null || key.Length == 0)
		{
			return;
		}
		// Separate instances are needed because RC4 keeps a running keystream, and coding outgoing
		// bodies must not advance the position used to decode incoming ones.
		mSendKey = new RC4();
		mSendKey.initialize(key);
		mRecvKey = new RC4();
		mRecvKey.initialize(key);
	}

	void Send(ushort id, byte[] body)
	{
		if (!isConnecded())
		{
			// In the login scene before any login (the register screen) a message opens the connection
			// to the stored server and goes out once it is up; elsewhere only a login reconnects.
			if (!mOnline && !loginSucceed && mServerIP != string.Empty && SceneManager.Instance.isLoginScene())
			{
				// Open runs only when no attempt is in progress, because its Disconnect empties
				// mWaiting. For the same reason, the message is queued only after Open has run.
				if (!connectingSrv)
				{
					Open(mServerIP, mServerPort);
				}
				mWaiting.Add(new KeyValuePair<ushort, byte[]>(id, body));
				return;
			}
			GameUtility.Util.Log("Not connected; message " + id + " dropped");
			return;
		}
		if (mSendKey != null)
		{
			// Codes the caller's array in place. Bodies must be framed and sent in the order they
			// are coded, since each one advances the keystream.
			mSendKey.EnDecrypt(body, body.Length);
		}
		mSocketState.Send(Packet.Frame(id, body));
	}

	// The socket callbacks run on pool threads; a callback of an earlier connection finds its
	// state replaced and changes nothing that is read (a connection it completes is closed).
	public static void OnConnected(IAsyncResult ar)
	{
		SocketState state = (SocketState)ar.AsyncState;
		try
		{
			state.socket.EndConnect(ar);
			// A connection completed for a replaced state is closed. connectingSrv is left alone,
			// because that flag now belongs to the newer attempt.
			if (state != Instance.mSocketState)
			{
				state.socket.Close();
				return;
			}
			// mOnline is set before the first Receive, so Update can send the pending login as
			// soon as it sees the flag.
			Instance.mOnline = true;
			state.Receive();
		}
		catch (Exception)
		{
			// The error is stored on this state for Update to report on the main thread.
			state.netErrorID = NetErrorID.ConnectFail;
		}
		if (state == Instance.mSocketState)
		{
			Instance.connectingSrv = false;
		}
	}

	public static void OnSendDataEnd(IAsyncResult ar)
	{
		SocketState state = (SocketState)ar.AsyncState;
		try
		{
			state.socket.EndSend(ar);
			// Sending is cleared before SendData so that SendData can start the next queued
			// buffer; Disconnect waits on both this flag and mSendList.
			state.Sending = false;
			state.SendData();
		}
		catch (Exception)
		{
			state.netErrorID = NetErrorID.ConnectFail;
		}
	}

	// Complete messages go to mRecvList, an unfinished one stays in mPacket.
	public static void OnReceiveDataEnd(IAsyncResult ar)
	{
		SocketState state = (SocketState)ar.AsyncState;
		try
		{
			int len = state.socket.EndReceive(ar);
			// Zero bytes means the peer closed the connection, and no further Receive is started.
			if (len <= 0)
			{
				state.netErrorID = NetErrorID.Disconnect;
				return;
			}
			// iRecvDataLen counts the unread bytes in recvData; Packet.Read takes out the complete
			// messages and updates the count by reference to what remains.
			state.iRecvDataLen += len;
			// Locked because Update removes entries from mRecvList on the main thread.
			lock (state.mRecvList)
			{
				state.mPacket = Packet.Read(state.mPacket, state.recvData, ref state.iRecvDataLen, state.mRecvList);
			}
			// The next receive starts only after the buffered data has been parsed, so recvData is
			// not overwritten mid-parse.
			state.Receive();
		}
		catch (Exception)
		{
			state.netErrorID = NetErrorID.ConnectFail;
		}
	}
}
