/*
 * Runs one battle, from setup to reward, on a singleton created on first access. setRegional
 * resets state and builds both rosters, then startBattle spawns the generals and sets the Start
 * state. Update must run every frame and moves the state through Start, Enter, Battle, Completed,
 * End and Request_Reward_End, timing camera moves, talks and the result with m_fCurStateTime and
 * the m_iCameraStep counter. At the end the game mode decides which result message goes to the
 * server, and the matching OnRecv handler fills drawRewoadData, opens a settlement screen and lets
 * the next Update exit the battle.
 */
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine;
using GameUtility;
using LitJson;

/// <summary>
/// Holds all battle state in one shared instance, so the rosters, the selected indexes, the result
/// and the star count stay set between battles until setRegional or startBattle resets them.
/// </summary>
public class BattleManager
{
	#region Const Define

	//行军步骤
	const int START_BATTLE_STEP = 100;

	#endregion

	#region Private Class Member

	/// <summary>
	/// Set only when setRegional finds config for the id, so it always matches m_pRegionalInfo.
	/// </summary>
	int						m_iRegionalID;				//关卡id
	/// <summary>
	/// Both selected indexes are 1-based positions in their roster lists; 1 means the first general
	/// and 0 means none.
	/// </summary>
	int						m_iSelfSelectIndex = 1;		//己方选定角色
	int						m_iEnemySelectIndex = 1;	//敌方选定角色
	/// <summary>
	/// Null until setRegional succeeds; startBattle returns false and InitGeneral does nothing
	/// while it is null.
	/// </summary>
	RegionalMapInfo			m_pRegionalInfo;			//关卡数据
	GameBattleMode			m_gameBattleMode;			//战斗模式
	GameDifficulty			m_gameDifficulty;			//关卡难度

	/// <summary>
	/// Created lazily by the Instance getter; nothing else assigns it.
	/// </summary>
	static BattleManager instance = null;

	/// <summary>
	/// Raised by SetBattleSimulation and cleared by ResetBattle, so a simulation must be set up
	/// after setRegional or it is lost.
	/// </summary>
	bool					mBattleSimulation = false;


	//与剧情相关
	int						m_iNewFinishRegionalID;		// 刚刚完成的关卡ID（指能开启新的关卡）
	/// <summary>
	/// Set with m_iNewFinishRegionalID when a win unlocks a new region, and cleared when
	/// checkPlayNewRegionalFinishTalk reads it.
	/// </summary>
	bool					m_bPlayNewRegionalTalk;		// 是否开启新的关卡
	/// <summary>
	/// Set in checkCompletedBattle and cleared when checkShowUpgradeDialog reads it.
	/// </summary>
	bool					m_bShowUpgradeDialog;		// 打开升级窗口

	/// <summary>
	/// Both rosters are rebuilt, not appended to, by InitGeneral and setEnemyPlayerGeneral; their
	/// death flags decide when a battle is complete.
	/// </summary>
	List<BattleGeneral>		m_selfGeneralList;			//己方战斗武将
	List<BattleGeneral>		m_enemyGeneralList;			//敌方战斗武将

	/// <summary>
	/// Incremented at each startBattle and reset to 0 by setRegional, so it counts the battles
	/// started in the current region.
	/// </summary>
	int						m_iBattleInningIndex = 0;	//第x回战斗

	//战斗中相关
	float					m_fBattleTotalTime = 90f;	//战斗持续时间
	/// <summary>
	/// Grows at 0.75 of the frame time during BattleState_Battle, so the 90 second limit in
	/// m_fBattleTotalTime is reached after 120 seconds of scaled game time.
	/// </summary>
	float					m_fBattlePassTime;			//当前战斗经历时间
	/// <summary>
	/// Reset on every state change; the Enter, Completed and End stages compare it against their
	/// thresholds.
	/// </summary>
	float					m_fCurStateTime;			//当前状态已经持续的时间
	/// <summary>
	/// Read by the currSubBattleState setter when the sub-state becomes Skill, so it must be set
	/// before that switch.
	/// </summary>
	int						m_iCurrSkillID;				// 当前技能
	/// <summary>
	/// Seconds left before the Bullet sub-state returns to Battle; counted down in
	/// updateBattleState.
	/// </summary>
	float					m_fLockTime;				//技能锁定时间

	/// <summary>
	/// Advanced by Update, by the end and exit methods and by the OnRecv handlers; BattleState_Null
	/// means no battle is running.
	/// </summary>
	BattleState				m_eBattleState;				//战斗状态
	SubBattleState			m_eSubBattleStatge;			//战斗子状态
	/// <summary>
	/// Recomputed by checkCompletedBattle and read by isBattleSuccess when results are reported.
	/// </summary>
	BattleResult			m_eBattleResult = BattleResult.BattleResult_Dogfall;	//战斗结果

	/// <summary>
	/// Set to 3 minus the number of dead own generals on a win, so one dead general gives 2 stars;
	/// it is reset to 0 at each startBattle.
	/// </summary>
	int						m_iCurrStar = 0;			// 当前战斗胜利后的星级
	/// <summary>
	/// Shared reward record: cleared by ResetBattle and refilled by each OnRecv handler before a
	/// settlement screen opens.
	/// </summary>
	DrawRewoadData			m_pDrawRewoadData;			// 掉落翻牌数据	

	/// <summary>
	/// Counts RequestBattleReward calls since the last ResetBattle; callers read it through
	/// requestBattleRewardCount.
	/// </summary>
	int						m_RequestBattleRewardCount = 0;

	/// <summary>
	/// Step counter for the Enter and End sequences; during Enter the value START_BATTLE_STEP marks
	/// the intro as finished.
	/// </summary>
	int						m_iCameraStep;
	/// <summary>
	/// While true the Enter stage stops counting m_fCurStateTime; CameraMoveArrived clears it.
	/// </summary>
	bool					m_bWaitCameraMoved;
	
	/// <summary>
	/// Sent to the server as the opponent in GameBattleMode_PVP results.
	/// </summary>
	string					m_enemyPlayerName;
	/// <summary>
	/// m_strFightPlayerName and m_iFightItmeID are sent by SendChallengePiecesOwnerRpt.
	/// </summary>
	string					m_strFightPlayerName;		// 碎片挑战
	int						m_iFightItmeID;				// 碎片挑战
	/// <summary>
	/// Sent by SendChallengeManorsOwnerRpt.
	/// </summary>
	string					m_strManorPlayerName;		// 庄园挑战


	/// <summary>
	/// Makes the reinforcement check run at most once per battle; startBattle clears it.
	/// </summary>
	bool					m_bCheckReinforcements;

	#endregion

	#region Constructor

	/// <summary>
	/// Creates the lists and reward record once, so later code can clear them but never finds them
	/// null.
	/// </summary>
	public BattleManager()
	{
		m_selfGeneralList = new List<BattleGeneral>();
		m_enemyGeneralList = new List<BattleGeneral>();
		m_pDrawRewoadData = new DrawRewoadData();
	}

	#endregion

	#region Instance

	public static BattleManager Instance
	{
		get 
		{
			// Created on first access with no locking, so the first call should come from the main
			// thread.
			if( instance == null )
				instance = new BattleManager();
			return instance;
		}
	}
	
	#endregion

	/// <summary>
	/// Only prepares the battle simulator and always returns true.
	/// </summary>
	public bool Init()
	{
		BattleSimulator.Instance.Init();

		return true;
	}


	#region Handle Function

	public RegionalMapInfo RegionalInfo
	{
		get { return m_pRegionalInfo; }
	}

	public int regionalID
	{
		get{return m_iRegionalID;}
	}

	// 掉落翻牌数据
	public DrawRewoadData drawRewoadData
	{
		get { return m_pDrawRewoadData; }
	}

	public int currSkillID
	{
		get { return m_iCurrSkillID; }
		set { m_iCurrSkillID = value;}
	}

	/// <summary>
	/// Looks up the region config first; if none is found it returns false and leaves the previous
	/// region, rosters and state untouched. On success it resets per-region state before building
	/// rosters, because ResetBattle sets the selected indexes back to 1 for the new lists.
	/// </summary>
	public bool setRegional( int id )
	{
		m_pRegionalInfo = GameConfig.Instance.GetRegionalMapInfo( id );
		if( m_pRegionalInfo != null )
		{
			m_iRegionalID = id;
			ResetBattle();
			InitGeneral();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Clears the simulation flag, the result, the reward counter and data, the inning count and
	/// both selections, so anything set before setRegional is lost.
	/// </summary>
	void ResetBattle()
	{
		m_iBattleInningIndex = 0;
		mBattleSimulation = false;
		m_eBattleResult = BattleResult.BattleResult_Dogfall;
		m_RequestBattleRewardCount = 0;
		drawRewoadData.clear();

		ResetSelectIndex();
	}

	/// <summary>
	/// True only when all three hold: a simulation was set, the game mode is Ladder or Manor
	/// Revenge, and the battle mode resolves to PVP. Otherwise the simulator does not drive the
	/// result or the time limit.
	/// </summary>
	public bool battleSimulation
	{
		get 
		{
			if( mBattleSimulation == false )
				return false;

			if( getGameBattleMode() != GameBattleMode.GameBattleMode_PVP_Ladder 
				&& getGameBattleMode() != GameBattleMode.GameBattleMode_Manor_Revenge )
				return false;

			if( getBattleMode() != BattleMode.BattleMode_PVP )
				return false;

			return mBattleSimulation;
		}
	}

	/// <summary>
	/// Must run after setRegional, whose reset clears the flag; the result code and seed are passed
	/// on to the simulator.
	/// </summary>
	public void SetBattleSimulation(int resoult, int seed)
	{
		mBattleSimulation = true;
		BattleSimulator.Instance.SetSimulation(resoult, seed);
	}

	public void setGameBattleMode( GameBattleMode mode )
	{
		m_gameBattleMode = mode;
	}
	public GameBattleMode getGameBattleMode()
	{
		return m_gameBattleMode;
	}
	
	public void setGameDifficulty( GameDifficulty diff )
	{
		m_gameDifficulty = diff;
	}

	public GameDifficulty getGameDifficulty()
	{
		return m_gameDifficulty;
	}

	/// <summary>
	/// Normal difficulty and any other value return the id unchanged; Elite adds 1000000, so
	/// 1002002 becomes 2002002.
	/// </summary>
	public int getDifficultyRegionalID(int id)
	{
		if (m_gameDifficulty == GameDifficulty.GameDifficulty_Normal)
		{
			return id;
		}
		else if(m_gameDifficulty == GameDifficulty.GameDifficulty_Elite)
		{
			return id += 1000000;
		}
		return id;
	}

	public string enemyPlayerName
	{
		get { return m_enemyPlayerName; }
		set { m_enemyPlayerName = value; }
	}

	// 碎片挑战
	public void SetFightItemInfo(string strFightPlayerName, int itemID)
	{
		m_strFightPlayerName = strFightPlayerName;
		m_iFightItmeID = itemID;
	}

	// 庄园挑战
	public void SetManorPlayerInfo(string strManorPlayerName)
	{
		m_strManorPlayerName = strManorPlayerName;
	}

	/// <summary>
	/// Rebuilds both rosters from scratch: own generals come from the player's active generals in
	/// order, and enemies come from the region's Generals array. Entries that fail to convert are
	/// skipped, so list positions may differ from the source positions.
	/// </summary>
	public void InitGeneral()
	{
		if( m_pRegionalInfo == null )
			return;
		
		clearSelfGeneral();
		List<PlayerGeneral> mainGeneralList = Player.Instance.getActiveGeneralArray();
		for( int i=0; i<mainGeneralList.Count; i++ )
		{
			PlayerGeneral playerGeneral = mainGeneralList[i];
			BattleGeneral general = BattleGeneral.CreateBattleGeneral( playerGeneral );
			if( general == null )
				continue;

			// In the Runaway activity, every accumulated attribute bonus is applied as a
			// percentage change to each own general before it joins the roster.
			if( getGameBattleMode() == GameBattleMode.GameBattleMode_Activity_Runaway)
			{
				Dictionary<uint, int> totleAddAttr = ActivityManager.Instance.runawayInfo.totleAddAttr;
				if( totleAddAttr != null )
				{
					foreach (KeyValuePair<uint, int> attr in totleAddAttr)
					{
						general.changeAttr(attr.Key, attr.Value, GOBAttrOp.AttrOp_Percent);
					}
				}
			}

			addSelfGeneral( general );
		}
		
		clearEnemyGeneral();
		int[] generals = m_pRegionalInfo.Generals;
		for( int i=0; i<generals.Length; i++ )
		{
			int basicgeralID = generals[i];
			// A zero entry marks an empty slot and is skipped.
			if( basicgeralID == 0 )
				continue;

			if( getGameBattleMode() == GameBattleMode.GameBattleMode_Activity_CBP)
			{
				// Integer division steps the enemy id up by 3 for every 5 player levels: level 1
				// to 5 add 0, and level 12 adds (11 / 5) * 3 = 6.
				basicgeralID += (Player.Instance.level - 1) / 5 * 3;
			}

			BattleGeneral general = BattleGeneral.CreateBattleGeneral( basicgeralID );
			if( general == null )
				continue;

			addEnemyGeneral( general );
		}
	}

	/// <summary>
	/// Replaces the enemy roster with generals built from basic info, skipping any that fail to
	/// convert.
	/// </summary>
	public void setEnemyPlayerGeneral(List<BasicGeneralInfo> basicGeneralGroup)
	{
		clearEnemyGeneral();		
		for( int i=0; i<basicGeneralGroup.Count; i++ )
		{
			BattleGeneral general = BattleGeneral.CreateBattleGeneral( basicGeneralGroup[i] );
			if( general == null )
				continue;
			
			addEnemyGeneral( general );
		}
	}

	/// <summary>
	/// Replaces the enemy roster with another player's generals; in the Runaway activity each gets
	/// the boss attribute bonuses as percentage changes.
	/// </summary>
	public void setEnemyPlayerGeneral(List<PlayerGeneral> generalGroup)
	{
		clearEnemyGeneral();		
		for( int i=0; i<generalGroup.Count; i++ )
		{
			PlayerGeneral playerGeneral = generalGroup[i];
			BattleGeneral general = BattleGeneral.CreateBattleGeneral( playerGeneral );
			if( general == null )
				continue;

			if( getGameBattleMode() == GameBattleMode.GameBattleMode_Activity_Runaway)
			{
				Dictionary<uint, int> totleAddAttr = ActivityManager.Instance.getBossAddAttrList(true);
				if( totleAddAttr != null )
				{
					foreach (KeyValuePair<uint, int> attr in totleAddAttr)
					{
						general.changeAttr(attr.Key, attr.Value, GOBAttrOp.AttrOp_Percent);
					}
				}
			}

			addEnemyGeneral( general );
		}
	}

	/// <summary>
	/// Leaves the enemy roster unchanged and returns false when the simulator has no target or the
	/// target has no generals; otherwise the target's generals become the enemy roster.
	/// </summary>
	public bool SetSimulationPlayerGeneral()
	{
		// 获取对战双方信息
		SimplePlayerInfo target = BattleSimulator.Instance.GetBattleTarget();
		if (target == null)
		{
			return false;
		}
		if (target.generals == null)
		{
			return false;
		}
		if (target.generals.Count <= 0)
		{
			return false;
		}
		setEnemyPlayerGeneral(target.generals);
		return true;
	}

	// 更新对战的玩家信息
	public void UpdatePlayerBattleData(SimplePlayerInfo simplePlayer)
	{
		// Only stores the opponent in the simulator; SetSimulationPlayerGeneral later turns it
		// into the enemy roster.
		BattleSimulator.Instance.SetBattleTarget(simplePlayer);
	}

	/// <summary>
	/// Returns null when the selected index is 0 or past the end of the list.
	/// </summary>
	public BattleGeneral getSelectedGeneral(bool bSelf)
	{
		if (bSelf)
		{
			return getSelfGeneralByIndex(m_iSelfSelectIndex);
		}
		else
		{
			return getEnemyGeneralByIndex(m_iEnemySelectIndex);
		}
	}

	void ResetSelectIndex()
	{
		m_iSelfSelectIndex = 1;
		m_iEnemySelectIndex = 1;
	}

	public int getSelectedIndex(bool bSelf)
	{
		if (bSelf)
		{
			return m_iSelfSelectIndex;
		}
		else
		{
			return m_iEnemySelectIndex;
		}
	}

	/// <summary>
	/// Walks the list counting the 1-based index down: for index 2, the first pass leaves 1 and the
	/// second reaches 0 and returns element 1. An index of 0 or less goes negative at once and
	/// never matches, so it returns null, as does any index above Count.
	/// </summary>
	public BattleGeneral getSelfGeneralByIndex(int index)
	{
		for (int i = 0; i < m_selfGeneralList.Count; i++)
		{
			if (--index == 0)
			{
				return m_selfGeneralList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Same 1-based lookup as getSelfGeneralByIndex, on the enemy roster.
	/// </summary>
	public BattleGeneral getEnemyGeneralByIndex(int index)
	{
		for (int i = 0; i < m_enemyGeneralList.Count; i++)
		{
			if (--index == 0)
			{
				return m_enemyGeneralList[i];
			}
		}
		return null;
	}

	public void addSelfGeneral(BattleGeneral general)
	{
		m_selfGeneralList.Add(general);
	}

	public void addEnemyGeneral(BattleGeneral general)
	{
		m_enemyGeneralList.Add(general);
	}

	public void clearSelfGeneral()
	{
		m_selfGeneralList.Clear();
	}

	public void clearEnemyGeneral()
	{
		m_enemyGeneralList.Clear();
	}

	/// <summary>
	/// Rotates the list left so the selected general comes first, with the others kept in order
	/// after it. With [A, B, C] and selected index 3, index becomes 2 and two rotations give [C, A,
	/// B]. An empty list or an out-of-range selection leaves the list alone, and the stored
	/// selected index is not changed.
	/// </summary>
	public void sortSelfGeneral()
	{
		int len = m_selfGeneralList.Count;
		if (len == 0)
		{
			return;
		}
		int index = getSelectedIndex(true) - 1;
		if (index < 0 || index >= len)
		{
			return;
		}

		for (int i = index; i > 0; i--)
		{
			m_selfGeneralList.Add(m_selfGeneralList[0]);
			m_selfGeneralList.RemoveAt(0);
		}
	}

	/// <summary>
	/// Stores a 1-based index without checking it against the list size.
	/// </summary>
	public void selectGeneralIndex(int index, bool bself)
	{
		if (bself)
		{
			m_iSelfSelectIndex = index;
		}
		else
		{
			m_iEnemySelectIndex = index;
		}
	}

	/// <summary>
	/// Finds the general's 1-based position by GUID; if no general matches, the previous selection
	/// is kept.
	/// </summary>
	public void selectGeneralIndex(General general, bool bself)
	{
		int index = 0;
		if (bself)
		{
			foreach (BattleGeneral battleGeneral in m_selfGeneralList)
			{
				++index;
				if (battleGeneral.guid == general.getGUID())
				{
					m_iSelfSelectIndex = index;
					break;
				}
			}
		}
		else
		{
			foreach (BattleGeneral battleGeneral in m_enemyGeneralList)
			{
				++index;
				if (battleGeneral.guid == general.getGUID())
				{
					m_iEnemySelectIndex = index;
					break;
				}
			}
		}
	}


	/// <summary>
	/// 克制阵型
	/// </summary>
	/// <param name="playerGeneral"></param>
	/// <param name="npcGeneral"></param>
	private void formationRestriction(General playerGeneral, General npcGeneral)
	{
		// Each side whose formation is countered by the other loses its formation attributes, so
		// both sides can lose them at once. Nothing changes if either formation id is 0, if
		// formation attributes are switched off, or if either formation has no config.
		if(playerGeneral.getFormation() == 0 || npcGeneral.getFormation() == 0) return;
		if(!CheckManager.Instance.checkShowSoldierFormationAttr()) return;

		FormationInfo playerFormatifon = GameConfig.Instance.GetFormationInfo(playerGeneral.getFormation());
		FormationInfo npcFormation = GameConfig.Instance.GetFormationInfo(npcGeneral.getFormation());

		if(playerFormatifon == null || npcFormation == null) return;

		if(GameConfig.Instance.isFormationRestriction(playerFormatifon, npcFormation))
		{
			playerGeneral.removeFormationAttrs();
		}

		if(GameConfig.Instance.isFormationRestriction(npcFormation, playerFormatifon))
		{
			npcGeneral.removeFormationAttrs();
		}
	}

	/// <summary>
	/// Returns false without changing state when no region is set. Otherwise it resets per-battle
	/// counters, spawns generals for the current battle mode and enters BattleState_Start even when
	/// spawning failed, returning that spawn result.
	/// </summary>
	public bool startBattle()
	{
		if(m_pRegionalInfo == null)
		{
			return false;
		}
		Util.Log("BattleManager startBattle:" + m_pRegionalInfo.Name);
		Util.Log("BattleManager GameBattleMode:" + m_gameBattleMode);
		//提前加载资源
		AdvanceLoadResource();

		m_iBattleInningIndex++;
		m_bCheckReinforcements = false;
		m_iCurrStar = 0;

		InterfaceManager.Instance.startBattleBeforce();
		
		//播放背景音乐
		AudioManager.Instance.PlayMusic( m_pRegionalInfo.StageMusic, true );
		BulletEmission.Instance.Clear();
		
		CameraControl.Instance.ResetCameraPos();
		CameraControl.Instance.ResetCameraVelocity();
		bool bRes = false;
		// Battle mode is worked out again here from the game mode and region, so the mode must be
		// set before this call.
		if ( getBattleMode() == BattleMode.BattleMode_PVE )
		{
			bRes = startBattle_PVE();
		}
		else if ( getBattleMode() == BattleMode.BattleMode_PVP )
		{
			bRes = startBattle_PVP();
		}

		InterfaceManager.Instance.startBattleAfter();

		m_fCurStateTime = 0;
		m_eBattleState = BattleState.BattleState_Start;
		m_eSubBattleStatge = SubBattleState.SubBattleState_Null;
		m_iCameraStep = 0;
		return bRes;
	}

	/// <summary>
	/// Builds one live general per side from the selected roster entries, as camp 1 for own and
	/// camp 2 for enemy, then applies formation counters. It aims the camera at the enemy, then
	/// either jumps to the player when the intro is skipped or plays the intro camera clip.
	/// </summary>
	public bool startBattle_PVE()
	{
		Util.Log("BattleManager startBattle_PVE");
		
		BattleGeneral selfBattleGeneral = getSelectedGeneral( true );
		BattleGeneral enemyBattleGeneral = getSelectedGeneral( false );
		// Fails when either selection does not resolve to a roster entry, for example when the
		// enemy roster is empty.
		if( selfBattleGeneral == null || enemyBattleGeneral == null )
			return false;
		
		// 战斗开始前调用界面处理
		InterfaceManager.Instance.startBattleBeforce();
		
		//播放背景音乐
		AudioManager.Instance.PlayMusic( m_pRegionalInfo.StageMusic, true );

		//清除N加N子弹
		BulletEmission.Instance.Clear();

		skill_info[] 				skillInfos1 	= selfBattleGeneral.getSkills();
		corps_info					corpsInfo1		= selfBattleGeneral.corps;
		formation_info				formations1		= selfBattleGeneral.formations;
		General playerGeneral = General.CreateCeneral( 1 );
		if ( playerGeneral != null )
		{
			// Identity and stats are applied only when setGeneral accepts the id, level and star.
			if ( playerGeneral.setGeneral( selfBattleGeneral.generalID, selfBattleGeneral.level, selfBattleGeneral.star ) )
			{
				// 身份赋值
				playerGeneral.setGUID( selfBattleGeneral.guid );	// GUID-与服务器同步
				playerGeneral.setCamp( 1 );
				playerGeneral.updateGeneral( selfBattleGeneral );
				playerGeneral.startPlayed_PVE();
			}
		}

		skill_info[] 				skillInfos2 	= enemyBattleGeneral.getSkills();
		corps_info					corpsInfo2		= enemyBattleGeneral.corps;
		formation_info				formations2		= enemyBattleGeneral.formations;
		General npcGeneral = General.CreateCeneral( 2 );
		if ( npcGeneral != null )
		{
			if ( npcGeneral.setGeneral( enemyBattleGeneral.generalID, enemyBattleGeneral.level, enemyBattleGeneral.star ) )
			{
				// 身份赋值
				npcGeneral.setGUID( enemyBattleGeneral.guid );	// GUID-与服务器同步
				npcGeneral.setCamp( 2 );
				npcGeneral.updateGeneral( enemyBattleGeneral );
				npcGeneral.startPlayed_PVE();
			}
		}

		formationRestriction(playerGeneral, npcGeneral);
		CameraMovetoObj(npcGeneral, true);
		if ( CheckManager.Instance.CheckSkipBattleEnter() )
		{
			CameraMovetoObj(playerGeneral, true);
		}
		else
		{
			// The intro clip depends on the player's formation position: 1 and 2 have their own
			// clips, and every other value uses the third.
			Animation cameraAni = CameraControl.Instance.mainStageCameras.mainCamera.animation;
			FormationInfo formationInfo = GameConfig.Instance.GetFormationInfo(selfBattleGeneral.formations.id);
			if (cameraAni != null && formationInfo != null)
			{
				if (formationInfo.formationPos == 1)
				{
					cameraAni.Play("camera_battle_intro_pve");
					Util.Log("camera_battle_intro_pve");
				}
				else if (formationInfo.formationPos == 2)
				{
					cameraAni.Play("camera_battle_intro_pve_2");
					Util.Log("camera_battle_intro_pve_2");
				}
				else
				{
					cameraAni.Play("camera_battle_intro_pve_3");
					Util.Log("camera_battle_intro_pve_3");
				}
			}
		}

		return true;
	}

	// PVP战斗开始
	public bool startBattle_PVP()
	{
		// Spawns up to three generals per side from roster positions 1 to 3, stopping at the first
		// missing position; the loop index gives each general its slot. The camera then jumps to
		// the stage centre.
		Util.Log("BattleManager startBattle_PVP");
		for( int i=0; i<3; i++ )
		{
			BattleGeneral playerGeneral = getSelfGeneralByIndex( i+1 );
			if( playerGeneral == null )
				break;

			skill_info[] skillInfos1 = playerGeneral.getSkills();
			corps_info corpsInfo1 = playerGeneral.corps;
			formation_info formations1	= playerGeneral.formations;
			General player = General.Create();
			if ( player != null )
			{
				if ( player.setGeneral(playerGeneral.generalID, playerGeneral.level, playerGeneral.star) )
				{
					player.setGUID( playerGeneral.guid );	// GUID-与服务器同步
					player.setCamp( 1 );
					player.updateGeneral( playerGeneral );
					player.startPlayed_PVP(i);
				}
			}
		}

		for( int i=0; i<3; i++ )
		{
			BattleGeneral npcgeneral = getEnemyGeneralByIndex( i+1 );
			if( npcgeneral == null )
				break;

			skill_info[] skillInfos2 = npcgeneral.getSkills();
			corps_info corpsInfo2 = npcgeneral.corps;
			formation_info formations2	= npcgeneral.formations;
			General npc = General.Create();
			if ( npc != null )
			{
				if ( npc.setGeneral(npcgeneral.generalID, npcgeneral.level, npcgeneral.star) )
				{
					npc.setGUID( npcgeneral.guid );	// GUID-与服务器同步
					npc.setCamp( 2 );
					npc.updateGeneral( npcgeneral );
					npc.startPlayed_PVP(i);
				}
			}
		}

		CameraMovetoStageCenter( true );
		return true;
	}
	
	/// <summary>
	/// Copies the live generals' battle attributes back into the selected roster entries only when
	/// their general IDs match. Any entry with hp of 0 or below is marked dead before the state
	/// moves to BattleState_End.
	/// </summary>
	void endBattle()
	{
		Util.Log("BattleManager endBattle");
		
		// Undoes any slow motion, such as the schedule from deathProcess.
		Time.timeScale = 1f;
		
		General playerGeneral = GOBManager.Instance.getMainPlayer();
		General npcGeneral = GOBManager.Instance.getEnemyPlayer();
		BattleGeneral selfBattleGeneral = getSelectedGeneral( true );
		BattleGeneral enemyBattleGeneral = getSelectedGeneral( false );
		if( playerGeneral != null && npcGeneral != null && selfBattleGeneral != null && enemyBattleGeneral != null )
		{
			if( playerGeneral.getID() == selfBattleGeneral.generalID )
				selfBattleGeneral.saveBattleAttr( playerGeneral );
			if( npcGeneral.getID() == enemyBattleGeneral.generalID )
				enemyBattleGeneral.saveBattleAttr( npcGeneral );
			if ( selfBattleGeneral.hp <= 0 )
				selfBattleGeneral.death = true;
			if ( enemyBattleGeneral.hp <= 0 )
				enemyBattleGeneral.death = true;
		}

		m_iCameraStep = 0;
		m_fCurStateTime = 0f;
		m_eBattleState = BattleState.BattleState_End;
		m_eSubBattleStatge = SubBattleState.SubBattleState_Null;
		BulletEmission.Instance.Clear();
	}
	
	/// <summary>
	/// Does nothing when no battle is running, so a second call has no effect. Scene objects are
	/// cleared and music stopped only inside the battle scene; the state then returns to Null.
	/// </summary>
	public void exitBattle()
	{
		Util.Log("BattleManager exitBattle");
		// 配合引导界面，战斗直接结束的话，界面上需要处理
		if ( m_eBattleState == BattleState.BattleState_Null )
		{
			return;
		}
		Time.timeScale = 1f;

		if( SceneManager.Instance.isBattleScene() )
		{
			GOBManager.Instance.clearAllObj( false );
			AudioManager.Instance.StopMusic( m_pRegionalInfo.StageMusic );
		}
		m_fCurStateTime = 0f;
		m_eBattleState = BattleState.BattleState_Null;
		m_eSubBattleStatge = SubBattleState.SubBattleState_Null;
	}

	/// <summary>
	/// State is set to Request_Reward_End first, so the next Update exits the battle unless a
	/// branch below waits for a server reply. An unfinished battle goes straight back to the ready
	/// scene.
	/// </summary>
	void checkBattleReward()
	{
		m_eBattleState = BattleState.BattleState_Request_Reward_End;

		if( checkCompletedBattle() )
		{
			if(isBossRegional())
			{
				// A boss win opens the surrender screen and sends nothing yet; a boss loss reports
				// at once.
				if(isBattleSuccess())
					OpenSurrenderUI();
				else
					RequestBattleReward();
			} 
			else if( m_gameBattleMode == GameBattleMode.GameBattleMode_Tutorial )
			{
				TutorialManager.Instance.endTutorialBattle();
			}
			else if( m_gameBattleMode == GameBattleMode.GameBattleMode_Manor_Revenge )
			{
				OpenCommonSettlementUI();
			}
			else if( m_gameBattleMode == GameBattleMode.GameBattleMode_Enemy )
			{
				SceneManager.Instance.LoadScene( SceneDefine.Scene_Friend, SceneEffect.SceneEffect_FadeInOut_Black);
			}
			else if ( m_gameBattleMode == GameBattleMode.GameBattleMode_PVP_Ladder )
			{
				OpenCommonSettlementUI();
			}
			else if(getGameBattleMode() == GameBattleMode.GameBattleMode_Activity_CBP)
			{
				if(isBattleSuccess())
				{
					// A CBP win reports 1 to the server before returning to the activity scene; a
					// loss returns without reporting.
					NetMsg.SendActivityZhaoyunRpt(1);
					InterfaceManager.Instance.NoticeWaiting(1.5f);
				}
				ActivityManager.Instance.setActivityType(ActivityType.Activity_CBP);
				SceneManager.Instance.LoadScene(SceneDefine.Scene_Activity, SceneEffect.SceneEffect_FadeInOut_Black);
			}
			else
				RequestBattleReward();
		}
		else
		{
			SceneManager.Instance.LoadScene( SceneDefine.Scene_Ready, SceneEffect.SceneEffect_FadeInOut_Black );
		}
	}

	public int requestBattleRewardCount
	{
		get {return m_RequestBattleRewardCount;}
	}

	/// <summary>
	/// Chooses the result message for the game mode. Modes that wait for a reply switch to
	/// BattleState_Request_Reward, so Update does not exit until the OnRecv handler moves the state
	/// on. A boss win sends nothing here, and GameBattleMode_PVP sends its result without waiting.
	/// </summary>
	public void RequestBattleReward()
	{
		// 防止奖励被请求两次
		m_RequestBattleRewardCount++;

		m_eBattleState = BattleState.BattleState_Request_Reward_End;

		if(isBossRegional())
		{
			if(!isBattleSuccess())
			{
				SendChallengeBossRpt(SurrenderTypes.Null);
				m_eBattleState = BattleState.BattleState_Request_Reward;
			}
		}
		else if( m_gameBattleMode == GameBattleMode.GameBattleMode_FIGHT_ITEM )
		{
			SendChallengePiecesOwnerRpt();
			m_eBattleState = BattleState.BattleState_Request_Reward;
		}
		else if( m_gameBattleMode == GameBattleMode.GameBattleMode_FIGHT_MANOR )
		{
			SendChallengeManorsOwnerRpt();
			m_eBattleState = BattleState.BattleState_Request_Reward;
		}
		else if(getGameBattleMode() == GameBattleMode.GameBattleMode_Activity_Runaway)
		{
			SendActivityRunawayRpt(isBattleSuccess(), m_iCurrStar);
			m_eBattleState = BattleState.BattleState_Request_Reward;
		}
		else if(getGameBattleMode() == GameBattleMode.GameBattleMode_Activity_Ikkitousen)
		{
			SendActivityIkkitousenRewardRpt();
			m_eBattleState = BattleState.BattleState_Request_Reward;
		}
		else if( m_gameBattleMode == GameBattleMode.GameBattleMode_PVP )
			NetMsg.SendChallengeQunyingPlayerRpt( enemyPlayerName, isBattleSuccess() );
		else
		{
			SendEnterRegionalRpt();
			m_eBattleState = BattleState.BattleState_Request_Reward;
		}
	}
	
	/// <summary>
	/// In the Bullet sub-state it counts down the skill lock and returns to Battle when the lock
	/// runs out. In any other sub-state, once the player can act and 20 seconds have passed, it
	/// tries reinforcements, which happens once per battle.
	/// </summary>
	void updateBattleState()
	{
		if( currSubBattleState == SubBattleState.SubBattleState_Bullet )
		{
			if( m_fLockTime > 0f )
			{
				m_fLockTime -= Time.deltaTime;
				if(m_fLockTime <= 0f)
					currSubBattleState = SubBattleState.SubBattleState_Battle;
			}
		}
		else
		{
			if(isCanOperator() && m_fCurStateTime >= 20f)
			{
				checkReinforcements();
			}
		}
	}
	
	/// <summary>
	/// Resets the state timer, marks the battle completed, closes the skill panel and command
	/// panels 1 to 3, and makes soldiers stand. In PVP both live generals get battle state 0.
	/// </summary>
	public void completedBattle()
	{
		m_fCurStateTime = 0f;
		currBattleState = BattleState.BattleState_Completed;
		if( InterfaceManager.Instance.mainUI != null )
		{
			InterfaceManager.Instance.mainUI.skillOpen(false);
			InterfaceManager.Instance.mainUI.commandOpen(false, 1);
			InterfaceManager.Instance.mainUI.commandOpen(false, 2);
			InterfaceManager.Instance.mainUI.commandOpen(false, 3);
		}
		GOBManager.Instance.SoldierStand();
		if( getBattleMode() == BattleMode.BattleMode_PVP )
		{
			General playerGeneral = GOBManager.Instance.getMainPlayer();
			if( playerGeneral != null )
				playerGeneral.setBattleState( 0 );
			General npcGeneral = GOBManager.Instance.getEnemyPlayer();
			if( npcGeneral != null )
				npcGeneral.setBattleState( 0 );
		}
	}
	
	/// <summary>
	/// Marks the currently selected roster entry of one side; the selection must point at an
	/// existing general.
	/// </summary>
	public void setGeneralDeath(bool bself, bool bDeath)
	{
		BattleGeneral general = getSelectedGeneral(bself);
		general.death = bDeath;
	}

	/// <summary>
	/// Marks every general of one side at once; the PVP time limit uses this to end the battle.
	/// </summary>
	public void setAllGeneralDeath(bool bself, bool bDeath)
	{
		if (bself)
		{
			foreach (BattleGeneral general in m_selfGeneralList)
			{
				general.death = bDeath;
			}
		}
		else
		{
			foreach (BattleGeneral general in m_enemyGeneralList)
			{
				general.death = bDeath;
			}
		}
		
	}

	/// <summary>
	/// Searches the own roster first, then the enemy roster, and changes only the first general
	/// with that GUID; an unknown GUID changes nothing.
	/// </summary>
	public void setGeneralDeath(ulong guid, bool bDeath)
	{
		foreach (BattleGeneral general in m_selfGeneralList)
		{
			if (general.guid == guid)
			{
				general.death = bDeath;
				return;
			}
		}

		foreach (BattleGeneral general in m_enemyGeneralList)
		{
			if (general.guid == guid)
			{
				general.death = bDeath;
				return;
			}
		}
	}

	/// <summary>
	/// Returns false when no own general is selected.
	/// </summary>
	public bool isSelfGeneralDeath()
	{
		BattleGeneral general = getSelectedGeneral(true);
		if (general == null)
		{
			return false;
		}
		return general.death;
	}
	
	/// <summary>
	/// Plays the victory sound and effect only when the selected own general is alive; otherwise it
	/// plays the fail sound and returns false, and the End stage uses that false to skip its
	/// two-second wait.
	/// </summary>
	public bool showSuccessEffect()
	{
		BattleGeneral general = getSelectedGeneral( true );
		if( general != null && !general.death )
		{
			AudioManager.Instance.PlaySound("UI_victory_01");
			InterfaceManager.Instance.LoadUI("winEffect", 0f);
			return true;
		}
		AudioManager.Instance.PlaySound("UI_fail_01");
		return false;
	}

	/// <summary>
	/// The limit is reached once elapsed time reaches the total, except in the Tutorial, which
	/// never times out. In a simulated battle it counts only when the simulator result is 2.
	/// </summary>
	private bool CheckTimeOver()
	{
		if( m_fBattlePassTime < m_fBattleTotalTime )
		{
			return false;
		}

		if( m_gameBattleMode == GameBattleMode.GameBattleMode_Tutorial )
		{
			return false;
		}

		if( battleSimulation )
		{
			if( BattleSimulator.Instance.resoult != 2 )
				return false;
		}

		return true;
	}

	/// <summary>
	/// Always returns false.
	/// </summary>
	public bool showTimeOverEffect()
	{
		InterfaceManager.Instance.LoadUI("TimeOverEffect", 0f);
		return false;
	}

	/// <summary>
	/// The surviving own general speaks first; if it died, a surviving enemy speaks instead.
	/// Returns false when neither selected general is alive.
	/// </summary>
	public bool playSuccessTalk()
	{
		BattleGeneral selfGeneral = getSelectedGeneral( true );
		BattleGeneral enemyGeneral = getSelectedGeneral( false );

		if (selfGeneral != null && !selfGeneral.death)
		{
			GeneralInfo info = selfGeneral.generalInfo;
			InterfaceManager.Instance.battleTalkUI.showTalkContent(info, info.VictoryTalk);
			if (info.SoundVictoryTalk > 0)
			{
				AudioManager.Instance.PlaySound(info.SoundVictoryTalk);
			}
			return true;
		}
		if (enemyGeneral != null && !enemyGeneral.death)
		{
			GeneralInfo info = enemyGeneral.generalInfo;
			InterfaceManager.Instance.battleTalkUI.showTalkContent(info, info.VictoryTalk);
			if (info.SoundVictoryTalk > 0)
			{
				AudioManager.Instance.PlaySound(info.SoundVictoryTalk);
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Builds six pairs in rising order of their first value and passes the list to the game's time
	/// scale routine; endBattle sets the scale back to 1.
	/// </summary>
	public void deathProcess()
	{
		List<KeyValuePair<float, float>> scaleIndexList = new List<KeyValuePair<float, float>>();
		KeyValuePair<float, float> timeScale0 = new KeyValuePair<float, float>(0.0f, 0.000000f);
		KeyValuePair<float, float> timeScale1 = new KeyValuePair<float, float>(0.1f, 0.100000f);
		KeyValuePair<float, float> timeScale2 = new KeyValuePair<float, float>(1.0f, 0.200000f);
		KeyValuePair<float, float> timeScale3 = new KeyValuePair<float, float>(2.0f, 0.300000f);
		KeyValuePair<float, float> timeScale4 = new KeyValuePair<float, float>(2.5f, 0.500000f);
		KeyValuePair<float, float> timeScale5 = new KeyValuePair<float, float>(3.0f, 1.000000f);
		scaleIndexList.Add(timeScale0);
		scaleIndexList.Add(timeScale1);
		scaleIndexList.Add(timeScale2);
		scaleIndexList.Add(timeScale3);
		scaleIndexList.Add(timeScale4);
		scaleIndexList.Add(timeScale5);
		Util.gameMain.startTimeScale(scaleIndexList);
	}

	/// <summary>
	/// Own side counts as wiped out when every own general is dead, which is also true for an empty
	/// list, and deathCount keeps the number of dead own generals for the star rating. If both
	/// sides are wiped out, or neither is, the result is Dogfall, and the method returns false
	/// while neither side is wiped out.
	/// </summary>
	public bool checkCompletedBattle()
	{
		int deathCount = 0;
		bool bSelfDeath = true;
		for( int i=0; i<m_selfGeneralList.Count; i++ )
		{
			if( m_selfGeneralList[i].death == false )
				bSelfDeath = false;
			else
				deathCount++;
		}
		bool bEnemyDeath = true;
		for( int i=0; i<m_enemyGeneralList.Count; i++ )
		{
			if( m_enemyGeneralList[i].death == false )
			{
				bEnemyDeath = false;
				break;
			}
		}
		m_eBattleResult = BattleResult.BattleResult_Dogfall;
		if( bSelfDeath == false && bEnemyDeath == true )
			m_eBattleResult = BattleResult.BattleResult_Win;
		else if( bSelfDeath == true && bEnemyDeath == false )
			m_eBattleResult = BattleResult.BattleResult_Lost;

		Util.Log("BattleManager BattleResult:" + m_eBattleResult);
		bool bCompleted = bSelfDeath || bEnemyDeath;
		if( bCompleted == false )
			return false;
		
		// In a simulated battle the simulator's result code replaces the roster result: 0 is a
		// win, and 1 or 2 is a loss.
		if(Instance.battleSimulation)
		{
			if ( BattleSimulator.Instance.resoult == 0 )
			{
				m_eBattleResult = BattleResult.BattleResult_Win;
			}
			else if ( BattleSimulator.Instance.resoult == 1 )
			{
				m_eBattleResult = BattleResult.BattleResult_Lost;
			}
			else if ( BattleSimulator.Instance.resoult == 2 )
			{
				m_eBattleResult = BattleResult.BattleResult_Lost;
			}
		}
		
		if( m_eBattleResult == BattleResult.BattleResult_Win  )
		{
			m_bShowUpgradeDialog = false;
			// Three own generals with one dead give 3 - 1 = 2 stars.
			m_iCurrStar = 3 - deathCount;
		}
		else if(m_eBattleResult == BattleResult.BattleResult_Lost)
		{
			m_bShowUpgradeDialog = false;
			if (m_gameBattleMode == GameBattleMode.GameBattleMode_PVE)
			{
				// The upgrade dialog flag is raised only for a loss in GameBattleMode_PVE.
				m_bShowUpgradeDialog = true;
			}
		}

		return true;
	}
	
	/// <summary>
	/// Only a win in PVE or Challenge records stars; when addRegionialMap returns true, the region
	/// is kept for the finish talk.
	/// </summary>
	void updateRegionialMapInfo()
	{
		if( m_eBattleResult == BattleResult.BattleResult_Win  )
		{
			if( m_gameBattleMode == GameBattleMode.GameBattleMode_PVE ||
				m_gameBattleMode == GameBattleMode.GameBattleMode_Challenge )
			{
				Player.Instance.updateRegionialMapStar(m_iRegionalID, m_iCurrStar);
				if(Player.Instance.addRegionialMap(m_iRegionalID))
				{
					m_iNewFinishRegionalID = m_iRegionalID;
					m_bPlayNewRegionalTalk = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Returns the newly finished region id once, then returns 0 until another win unlocks a
	/// region.
	/// </summary>
	public int checkPlayNewRegionalFinishTalk()
	{
		if( m_bPlayNewRegionalTalk )
		{
			m_bPlayNewRegionalTalk = false;
			return m_iNewFinishRegionalID;
		}
		return 0;
	}

	/// <summary>
	/// Returns the flag and clears it, so only the first caller after a battle sees true.
	/// </summary>
	public bool checkShowUpgradeDialog()
	{
		bool iShowUpgradeDialog = m_bShowUpgradeDialog;
		m_bShowUpgradeDialog = false;
		return iShowUpgradeDialog;
	}

	/// <summary>
	/// True when the player has not yet completed the region.
	/// </summary>
	public bool checkPlayNewRegionalStartTalk(int regionialID)
	{
		if(!Player.Instance.isCompletedRegionialMap(regionialID))
			return true;
		
		return false;
	}

	public int getBattleInningIndex()
	{
		return m_iBattleInningIndex;
	}

	public BattleResult getBattleRes()
	{
		return m_eBattleResult;
	}

	public bool isBattleSuccess()
	{
		return getBattleRes() == BattleResult.BattleResult_Win;
	}

	public int currentStar
	{
		get{return m_iCurrStar;}
	}
	
	public bool IsBattleState()
	{
		return ( currBattleState == BattleState.BattleState_Battle );
	}
	
	public BattleState currBattleState
	{
		get { return m_eBattleState; }
		set { m_eBattleState = value; }
	}

	/// <summary>
	/// Entering Skill loads the lock time from the skill config in milliseconds, so 1500 becomes
	/// 1.5 seconds, and darkens the scene when the lock time is not zero. Going from Skill or
	/// Bullet to any state other than Bullet restores the light and the camera follow; going from
	/// Skill to Bullet keeps the scene dark.
	/// </summary>
	public SubBattleState currSubBattleState
	{
		get{return m_eSubBattleStatge;}
		set
		{
			SubBattleState oldSubBattleState = m_eSubBattleStatge;
			m_eSubBattleStatge = value;
			if(m_eSubBattleStatge == SubBattleState.SubBattleState_Skill)
			{
				SkillInfo skillInfo = GameConfig.Instance.GetSkillInfo(currSkillID);
				if (skillInfo != null)
				{
					m_fLockTime = (float)skillInfo.LockTime / 1000f;
					if (skillInfo.LockTime != 0)
					{
						Util.AmbientDark(0.2f);
					}
				}
			}
			else if( m_eSubBattleStatge != SubBattleState.SubBattleState_Bullet )
			{
				if( oldSubBattleState == SubBattleState.SubBattleState_Bullet || oldSubBattleState == SubBattleState.SubBattleState_Skill )
				{
					Util.AmbientLight(1f);
					CameraControl.Instance.CancelLookFollowTarget(false);
					CameraControl.Instance.RecoverLookFollowGeneral(2F);
				}
			}
	}
	}

	/// <summary>
	/// The player can act only in the Battle state with the Battle sub-state, with no talk shown
	/// and camera control enabled.
	/// </summary>
	public bool isCanOperator()
	{
		if( m_eBattleState != BattleState.BattleState_Battle )
			return false;
		if( m_eSubBattleStatge != SubBattleState.SubBattleState_Battle )
			return false;
		if(InterfaceManager.Instance.battleTalkUI.isShow())
			return false;
		if(!CameraControl.Instance.getCameraControl())
			return false;
		
		return true;
	}

	/// <summary>
	/// Truncates both times before subtracting: with 30.7 seconds passed, 90 - 30 = 60, and the
	/// result never goes below 0.
	/// </summary>
	public int getBattleSurplusTime()
	{
		int time = (int)( m_fBattleTotalTime );
		time -= (int)( m_fBattlePassTime );
		time = Math.Max( 0, time );
		return time;
	}

	public int getBattleTime()
	{
		return (int)( m_fBattlePassTime );
	}
	
	/// <summary>
	/// Ignored when no battle is running; otherwise every enemy is marked dead and the battle ends,
	/// which skips the Completed stage.
	/// </summary>
	public void win()
	{
		if( m_eBattleState == BattleState.BattleState_Null )
			return;
		
		for( int i=0; i<m_enemyGeneralList.Count; i++ )
		{
			m_enemyGeneralList[i].death = true;
		}
		endBattle();
	}
	
	/// <summary>
	/// Like win, but it marks the whole own roster dead.
	/// </summary>
	public void lose()
	{
		if( m_eBattleState == BattleState.BattleState_Null )
			return;
		
		for( int i=0; i<m_selfGeneralList.Count; i++ )
		{
			m_selfGeneralList[i].death = true;
		}
		endBattle();
	}
	
	/// <summary>
	/// Returns false when there is no reinforcement; otherwise it returns the result of the
	/// reinforcement's aid skill.
	/// </summary>
	public bool startAidSkill()
	{
		if (FriendManager.Instance.getReinforcements() != null)
		{
			return FriendManager.Instance.getReinforcements().AidSkill();
		}
		return false;
	}

	void checkReinforcements()
	{
		bool bOpen = true;
		if(m_bCheckReinforcements)
			return;
		// The flag is set before any later return, so a failed roll is not tried again in the same
		// battle.
		m_bCheckReinforcements = true;
		Reinforcements rein = FriendManager.Instance.getReinforcements();
		if( rein == null )
			return;

		bool chance = false;
		// This region always gets the reinforcement chance; other regions need a roll below 25 out
		// of 0 to 99, which is a 25 percent chance, and the reinforcement must also be a friend.
		if(regionalID == 1002002)
		{
			chance = true;
		}
		else
		{
			UnityEngine.Random.seed = (int)Time.time;
			int rand = UnityEngine.Random.Range(0, 100);
			if(rand >= 25)
				return;
			chance = rein.isFriend() == bOpen;
		}
			
		if(rein.basicGeneral != null && chance)
		{
			// 登场动态
			GeneralInfo generalInfo = GameConfig.Instance.GetGeneralInfo(rein.basicGeneral.simpleGeneral.id);
			if( generalInfo == null )
				return;
			string content = GameConfig.Instance.GetGloableString(3056);
			// Shows the reinforcement talk and passes useReinSkill as its callback, so the general
			// appears only after the talk finishes.
			InterfaceManager.Instance.battleTalkUI.showReinTalkContent(generalInfo, content, useReinSkill);
		}
	}
	
	/// <summary>
	/// Runs as the talk callback and puts the reinforcement general on stage if one still exists.
	/// </summary>
	void useReinSkill()
	{
		Reinforcements rein = FriendManager.Instance.getReinforcements();
		if( rein == null )
			return;
		rein.generalToStage();
	}

	/// <summary>
	/// A region counts as a boss region when its world map's BossFB equals its id; a missing world
	/// map gives false. RegionalInfo must already be set.
	/// </summary>
	public bool isBossRegional()
	{
		WorldMapInfo info = GameConfig.Instance.GetWorldMapInfo(RegionalInfo.WorldMapID);
		if(info == null)
		{
			return false;
		}
		
		if(info.BossFB != RegionalInfo.ID)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// PVE and Challenge follow the region's IsPvP flag, and the Tutorial is always PVE. Runaway is
	/// PVE on levels that are multiples of 5, so level 10 is PVE and level 7 is PVP. Ikkitousen is
	/// PVP only in the BI_WU_JING_JI mode, and every other game mode is PVP.
	/// </summary>
	public BattleMode getBattleMode()
	{
		if ( getGameBattleMode() == GameBattleMode.GameBattleMode_PVE ||
		    getGameBattleMode() == GameBattleMode.GameBattleMode_Challenge )
		{
			if( RegionalInfo != null && RegionalInfo.IsPvP )
				return BattleMode.BattleMode_PVP;
			else
				return BattleMode.BattleMode_PVE;
		}
		else if ( getGameBattleMode() == GameBattleMode.GameBattleMode_Tutorial )
		{
			return BattleMode.BattleMode_PVE;
		}
		else if(getGameBattleMode() == GameBattleMode.GameBattleMode_Activity_Runaway)
		{
			if(ActivityManager.Instance.runawayInfo.level % 5 == 0)
				return BattleMode.BattleMode_PVE;
			else
				return BattleMode.BattleMode_PVP;
		}
		else if(getGameBattleMode() == GameBattleMode.GameBattleMode_Activity_Ikkitousen)
		{
			if(ActivityManager.Instance.ikkitousenInfo.mode == IkkitousenMode.BI_WU_JING_JI)
				return BattleMode.BattleMode_PVP;
			else
				return BattleMode.BattleMode_PVE;
		}

		return BattleMode.BattleMode_PVP;
	}

	public void OpenSurrenderUI()
	{
		InterfaceManager.Instance.mainUI._startUIFadeOut();
		InterfaceManager.Instance.miniMapUI._startUIFadeOut();
		InterfaceManager.Instance.LoadUI("SurrenderUI", 0f);
	}

	public void OpenSettlementUI()
	{
		InterfaceManager.Instance.mainUI._startUIFadeOut();
		InterfaceManager.Instance.miniMapUI._startUIFadeOut();
		InterfaceManager.Instance.LoadUI("Settlement");
	}

	public void OpenCommonSettlementUI()
	{
		//------------------------
		// 加载窗口资源
		//------------------------		
		InterfaceManager.Instance.mainUI._startUIFadeOut();
		InterfaceManager.Instance.miniMapUI._startUIFadeOut();
		GameObject obj = InterfaceManager.Instance.LoadUI("CommonSettlement");
	}

	#endregion

	#region Update

	/// <summary>
	/// Runs one step of the state machine per frame. The camera updates whenever a battle is
	/// running, and the simulator updates whenever battleSimulation is true.
	/// </summary>
	public void Update()
	{
		
		switch( m_eBattleState )
		{
		// Start lasts a single frame and only resets both timers before Enter.
		case BattleState.BattleState_Start:
			m_fCurStateTime = 0f;
			m_fBattlePassTime = 0f;
			m_eBattleState = BattleState.BattleState_Enter;
			break;
			
		case BattleState.BattleState_Enter:
			// The intro clock stops while a camera move is pending or a talk is shown, so the
			// timed steps wait for them. The first tick adds a fixed 0.02 rather than the frame
			// time.
			if(m_bWaitCameraMoved == false && !InterfaceManager.Instance.battleTalkUI.isShow())
			{
				if( m_fCurStateTime == 0 )
					m_fCurStateTime += 0.02f;
				else
					m_fCurStateTime += Time.deltaTime;
			}
			if( getBattleMode() == BattleMode.BattleMode_PVE )
			{
				Battle_Enter_PVE();
			}
			else if( getBattleMode() == BattleMode.BattleMode_PVP)
			{
				Battle_Enter_PVP();
			}			
			// The intro ends once the enter routine reaches START_BATTLE_STEP and at least 0.2
			// seconds have counted. The battle clock restarts, the camera follows the main
			// general, and the mode-specific start runs.
			if(m_iCameraStep == START_BATTLE_STEP && m_fCurStateTime >= 0.2f)
			{
				m_iCameraStep = 0;
				m_fCurStateTime = 0f;
				m_fBattlePassTime = 0f;
				m_eBattleState = BattleState.BattleState_Battle;
				m_eSubBattleStatge = SubBattleState.SubBattleState_Battle;
				CameraControl.Instance.ResetCameraVelocity();
				CameraControl.Instance.SetLookFollowGeneral(GOBManager.Instance.getMainPlayer());
				InterfaceManager.Instance.mainUI.updateSpeedStatus();
				if ( getBattleMode() == BattleMode.BattleMode_PVE )
				{
					Battle_Start_PVE();
					// Aid skills start only in PVE, after the start-of-battle triggers.
					startAidSkill();
					InterfaceManager.Instance.mainUI._startUIFadeIn();
					
					// 引导
					TutorialManager.Instance.checkBattleGuide();
				}
				else if ( getBattleMode() == BattleMode.BattleMode_PVP )
				{
					Battle_Start_PVP();
					InterfaceManager.Instance.mainUI._startUIFadeIn();
				}
			}
			break;
			
		case BattleState.BattleState_Battle:
			m_fCurStateTime += Time.deltaTime;
			m_fBattlePassTime += Time.deltaTime * 0.75f;
			if( CheckTimeOver() )
			{
				// On timeout PVP kills the whole own roster while PVE kills only the selected own
				// general, so the own side loses either way.
				if ( getBattleMode() == BattleMode.BattleMode_PVP )
				{
					setAllGeneralDeath( true, true );
				}
				else
				{
					setGeneralDeath( true, true );
				}
				showTimeOverEffect();
				completedBattle();
			}
			else
			{
				BulletEmission.Instance.Update();
				updateBattleState();
			}
			break;
			
		case BattleState.BattleState_Completed:
			m_fCurStateTime += Time.deltaTime;
			// PVE waits 2.5 seconds before ending. PVP waits 1 second, then sends in the next
			// general of the side whose selected general died; if that side has none left, the
			// battle ends.
			if( getBattleMode() == BattleMode.BattleMode_PVE )
			{
				if( m_fCurStateTime >= 2.5f )
				{
					endBattle();
				}
			}
			else if ( getBattleMode() == BattleMode.BattleMode_PVP )
			{
				if( m_fCurStateTime >= 1f )
				{
					bool selfDeath = isSelfGeneralDeath();
					if( PVP_General_Played( selfDeath ) )
					{
						CameraMovetoStageCenter(false);
						m_fCurStateTime = 0f;
						m_eBattleState = BattleState.BattleState_Battle;
						m_eSubBattleStatge = SubBattleState.SubBattleState_Battle;
						InterfaceManager.Instance.startBattleAfter();
					}
					else
					{
						endBattle();
					}
				}
			}
			break;
			
		case BattleState.BattleState_End:
			// The result sequence pauses while a talk is shown. Step 0 shows the effect, step 1
			// plays the talk 2 seconds later, and step 2 asks for the reward 0.5 seconds after
			// that; a failed effect sets the timer to 2 so the talk follows at once.
			if(!InterfaceManager.Instance.battleTalkUI.isShow())
			{
				m_fCurStateTime += Time.deltaTime;
			}
			if( m_iCameraStep == 0)				//播放胜利失败动画
			{
				if(!showSuccessEffect())
					m_fCurStateTime = 2f;
				m_iCameraStep++;
			}
			if( m_iCameraStep == 1 && m_fCurStateTime >= 2f )	//播放胜利失败解说
			{
				playSuccessTalk();
				m_iCameraStep++;
				m_fCurStateTime = 0f;
			}
			if( m_iCameraStep == 2 && m_fCurStateTime >= 0.5f )	//申请通关奖励(申请会推迟)
			{
				checkBattleReward();
				m_iCameraStep++;
			}
			break;
		
		// Reached after checkBattleReward or an OnRecv handler, and leaves the battle by setting
		// the state to Null.
		case BattleState.BattleState_Request_Reward_End:
			exitBattle();
			break;
		}

		if ( Instance.battleSimulation )
			BattleSimulator.Instance.Update();

		if ( m_eBattleState != BattleState.BattleState_Null )
			CameraControl.Instance.Update();
	}

	#endregion

	#region RPC Functions

	/// <summary>
	/// Sends the region id, the outcome and the star count with the last flag false, then shows a
	/// waiting notice; OnRecvEnterRegionalNtf handles the reply.
	/// </summary>
	void SendEnterRegionalRpt()
	{
		bool isSuccess = isBattleSuccess();

		// 发过去的是难度后的实际regionalID
		// 没有强制升级
		NetMsg.SendEnterRegionalRpt( m_iRegionalID, isSuccess, m_iCurrStar, false);
		
		InterfaceManager.Instance.NoticeWaiting(1.5f);
		
		GameUtility.Util.Log("SendEnterRegionalRpt");
	}
	
	/// <summary>
	/// The state moves to Request_Reward_End whatever the error code, so the next Update exits the
	/// battle. An error shows its code and returns to the challenge or map scene after 3 seconds;
	/// success records progress and fills the draw reward.
	/// </summary>
	public void OnRecvEnterRegionalNtf( int Errcode, int rewordType, int rewordID, int rewordCount, int reward_level )
	{
		InterfaceManager.Instance.EndNoticeWaiting();
		
		m_eBattleState = BattleState.BattleState_Request_Reward_End;
		
		if ( Errcode != (int)torvaro.AsClErrorCode.ERR_NO_ERROR ) 
		{ 
			InterfaceManager.Instance.NoticeErrcode( Errcode );
			if ( Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_Challenge )
			{
				SceneManager.Instance.LoadScene( SceneDefine.Scene_Challenge, SceneEffect.SceneEffect_FadeInOut_Black, 3.0f );
			}
			else
			{
				SceneManager.Instance.LoadScene( SceneDefine.Scene_SelectMap, SceneEffect.SceneEffect_FadeInOut_Black, 3.0f );
			}
			return; 
		} 
		
		updateRegionialMapInfo();
		AchievementCompletedBox.CheckCompletedAchievement();
		
		drawRewoadData.clear();
		drawRewoadData.drawLotteryType = rewordType;
		drawRewoadData.drawLotteryID = rewordID;
		drawRewoadData.drawLotteryCount = rewordCount;
		drawRewoadData.drawLotteryLevel = reward_level;
			
		OpenSettlementUI();
	}

	/// <summary>
	/// Does nothing while the network send lock is held, so only one boss report is in flight; the
	/// lock is released by OnRecvChallengeBossNtf.
	/// </summary>
	public void SendChallengeBossRpt(SurrenderTypes surrenderType)
	{
		if( NetworkManager.Instance.sendLock == true )
			return;
		
		bool isSuccess = isBattleSuccess();
		NetMsg.SendChallengeBossRpt(regionalID, isSuccess, m_iCurrStar, (int)surrenderType);

		NetworkManager.Instance.sendLock = true;
		InterfaceManager.Instance.NoticeWaiting(1.5f);
		
		GameUtility.Util.Log("SendChallengeBossRpt");
	}
	
	/// <summary>
	/// Releases the send lock before anything else. An error returns to the map; otherwise a loss
	/// opens settlement, and a win hands the option and summon flag to the surrender screen if it
	/// is open.
	/// </summary>
	public void OnRecvChallengeBossNtf( int Errcode, int iOption, bool has_summon)
	{
		NetworkManager.Instance.sendLock = false;
		InterfaceManager.Instance.EndNoticeWaiting();
		
		m_eBattleState = BattleState.BattleState_Request_Reward_End;
		
		if ( Errcode != (int)torvaro.AsClErrorCode.ERR_NO_ERROR ) 
		{ 
			InterfaceManager.Instance.NoticeErrcode( Errcode );
			SceneManager.Instance.LoadScene( SceneDefine.Scene_SelectMap, SceneEffect.SceneEffect_FadeInOut_Black, 3.0f );
			return; 
		} 
		
		updateRegionialMapInfo();
		AchievementCompletedBox.CheckCompletedAchievement();
		if(!isBattleSuccess())
			OpenSettlementUI();
		else
		{
			if(InterfaceManager.Instance.surrenderUI != null)
				InterfaceManager.Instance.surrenderUI.OnRecvChallengeBossNtf(iOption, has_summon);
		}
	}

	/// <summary>
	/// Sends the manor owner's name and the outcome; OnRecvChallengeManorsOwnerNtf handles the
	/// reply.
	/// </summary>
	void SendChallengeManorsOwnerRpt()
	{
		bool isSuccess = isBattleSuccess();
		NetMsg.SendChallengeManorsOwnerRpt(m_strManorPlayerName, isSuccess);
		
		InterfaceManager.Instance.NoticeWaiting(1.5f);
		
		GameUtility.Util.Log("SendChallengeManorsOwnerRpt");
	}
	
	/// <summary>
	/// An error returns to the manor scene; success records the money and item for the common
	/// settlement screen.
	/// </summary>
	public void OnRecvChallengeManorsOwnerNtf( int Errcode, int money, uint itemUID )
	{
		InterfaceManager.Instance.EndNoticeWaiting();
		
		m_eBattleState = BattleState.BattleState_Request_Reward_End;
		
		if ( Errcode != (int)torvaro.AsClErrorCode.ERR_NO_ERROR ) 
		{ 
			InterfaceManager.Instance.NoticeErrcode( Errcode ); 
			SceneManager.Instance.LoadScene( SceneDefine.Scene_Manor, SceneEffect.SceneEffect_FadeInOut_Black, 3.0f );
			return;
		} 
		
		drawRewoadData.clear();
		drawRewoadData.money = money;
		drawRewoadData.itemUID = itemUID;
		
		OpenCommonSettlementUI();
	}

	/// <summary>
	/// Sends the piece owner, the item id and the outcome stored by SetFightItemInfo.
	/// </summary>
	void SendChallengePiecesOwnerRpt()
	{
		bool isSuccess = isBattleSuccess();
		NetMsg.SendChallengePiecesOwnerRpt( m_strFightPlayerName, m_iFightItmeID, isSuccess);
		
		InterfaceManager.Instance.NoticeWaiting(1.5f);
		
		GameUtility.Util.Log("SendChallengePiecesOwnerRpt");
	}
	
	/// <summary>
	/// An error returns to the compose scene; success records the item for settlement.
	/// </summary>
	public void OnRecvChallengePiecesOwnerNtf( int Errcode, uint itemUID )
	{
		InterfaceManager.Instance.EndNoticeWaiting();
		
		m_eBattleState = BattleState.BattleState_Request_Reward_End;
		
		if ( Errcode != (int)torvaro.AsClErrorCode.ERR_NO_ERROR ) 
		{ 
			InterfaceManager.Instance.NoticeErrcode( Errcode ); 
			SceneManager.Instance.LoadScene( SceneDefine.Scene_Compose, SceneEffect.SceneEffect_FadeInOut_Black, 3.0f );
			return;
		} 
		
		drawRewoadData.clear();
		drawRewoadData.itemUID = itemUID;
		
		OpenCommonSettlementUI();
	}

	/// <summary>
	/// Sends the current Runaway mode, the outcome and the stars, and always returns true.
	/// </summary>
	public bool SendActivityRunawayRpt(bool bsucceed, int star)
	{
		int runawayType = (int)ActivityManager.Instance.runawayInfo.mode;

		NetMsg.SendActivityBaozouStartRpt(runawayType, bsucceed, star);
		InterfaceManager.Instance.NoticeWaiting(1.5f);
		
		GameUtility.Util.Log("SendActivityRunawayRpt");
		return true;
	}
	
	/// <summary>
	/// An error returns to the Runaway activity; success fills money, yuanbao and exponent for
	/// settlement.
	/// </summary>
	public void OnRecvActivityRunawayRewardNtf( int Errcode, int exponent, int gold, int yuanbao)
	{
		InterfaceManager.Instance.EndNoticeWaiting();
		
		m_eBattleState = BattleState.BattleState_Request_Reward_End;
		
		if ( Errcode != (int)torvaro.AsClErrorCode.ERR_NO_ERROR ) 
		{ 
			InterfaceManager.Instance.NoticeErrcode( Errcode ); 
			ActivityManager.Instance.setActivityType(ActivityType.Activity_Runaway);
			SceneManager.Instance.LoadScene(SceneDefine.Scene_Activity, SceneEffect.SceneEffect_FadeInOut_Black, 3.0f );
			return; 
		} 
		
		drawRewoadData.clear();
		drawRewoadData.money = gold;
		drawRewoadData.yuanbao = yuanbao;
		drawRewoadData.exponent = exponent;

		OpenCommonSettlementUI();
	}

	/// <summary>
	/// Sends the current Ikkitousen mode and the outcome, and always returns true.
	/// </summary>
	public bool SendActivityIkkitousenRewardRpt()
	{
		bool isSuccess = isBattleSuccess();
		int type = (int)ActivityManager.Instance.ikkitousenInfo.mode;

		NetMsg.SendActivityYiQiDangXianRewardRpt(type, isSuccess);
		InterfaceManager.Instance.NoticeWaiting(1.5f);
		
		GameUtility.Util.Log("SendActivityIkkitousenRewardRpt");
		return true;
	}
	
	/// <summary>
	/// An item reward wins over a general reward: a positive itemID sets type 1, otherwise a
	/// positive generalID sets type 4, and with neither the type keeps its cleared value. Level,
	/// star and count are copied in every case.
	/// </summary>
	public void OnRecvActivityIkkitousenRewardNtf( int Errcode, int itemID, int generalID, int level, int star, int count)
	{
		InterfaceManager.Instance.EndNoticeWaiting();
		
		m_eBattleState = BattleState.BattleState_Request_Reward_End;
		
		if ( Errcode != (int)torvaro.AsClErrorCode.ERR_NO_ERROR ) 
		{ 
			InterfaceManager.Instance.NoticeErrcode( Errcode ); 
			ActivityManager.Instance.setActivityType(ActivityType.Activity_Ikkitousen);
			SceneManager.Instance.LoadScene(SceneDefine.Scene_Activity, SceneEffect.SceneEffect_FadeInOut_Black, 3.0f );
			return; 
		} 
		
		drawRewoadData.clear();
		if(itemID > 0)
		{
			drawRewoadData.drawLotteryType = 1;
			drawRewoadData.drawLotteryID = itemID;
		}
		else if(generalID > 0)
		{
			drawRewoadData.drawLotteryType = 4;
			drawRewoadData.drawLotteryID = generalID;
		}
		drawRewoadData.drawLotteryLevel = level;
		drawRewoadData.drawLotteryStar = star;
		drawRewoadData.drawLotteryCount = count;
		OpenSettlementUI();
	}

	#endregion
	
	#region Battle Enter

	/// <summary>
	/// When the intro is skipped it finishes at once. Otherwise each step waits for its time on the
	/// intro clock: time scale reset at 0.1, enemy talk at 0.25, group advance at 0.3, player talk
	/// at 3.0, and finish at 3.1 seconds. Because shown talks stop the clock, each later step also
	/// waits for the previous talk to close.
	/// </summary>
	public void Battle_Enter_PVE()
	{
		if ( CheckManager.Instance.CheckSkipBattleEnter() )
		{
			m_iCameraStep = START_BATTLE_STEP;
			return;
		}

		if(m_iCameraStep == 0 && m_fCurStateTime >= 0.1f)
		{
			Time.timeScale = 1f;
			m_iCameraStep++;
		}
		if(m_iCameraStep == 1 && m_fCurStateTime >= 0.25f)
		{
			General npcGeneral = GOBManager.Instance.getEnemyPlayer();
			GeneralInfo info = npcGeneral.getGeneralInfo();
			string text = info.BeginTalk1;
			int soundID = info.SoundBeginTalk1;

			UnityEngine.Random.seed = (int)Time.time;
			// Range(1, 100) gives 1 to 99, so the second line is chosen for 51 to 99, which is 49
			// of the 99 values.
			if(UnityEngine.Random.Range(1, 100) > 50)
			{
				text = info.BeginTalk2;
				soundID = info.SoundBeginTalk2;
			}
			
			InterfaceManager.Instance.battleTalkUI.showTalkContent(info, text);
			if(soundID > 0)
			{
				AudioManager.Instance.PlaySound(soundID);
			}
			m_iCameraStep++;
		}
		if(m_iCameraStep == 2 && m_fCurStateTime >= 0.3f)
		{
			MovableObject playerGeneral = GOBManager.Instance.getMainPlayer();
			Vector3 newPos = playerGeneral.getPosition();
			// The group moves to the main general's position shifted 2048 along x.
			newPos.x += 2048;
			GOBManager.Instance.GroupMoveTo(newPos, true);
			m_iCameraStep++;
		}
		if(m_iCameraStep == 3 && m_fCurStateTime >= 3f)
		{
			General playerGeneral = GOBManager.Instance.getMainPlayer();
			GeneralInfo info = playerGeneral.getGeneralInfo();
			string text = info.BeginTalk1;
			int soundID = info.SoundBeginTalk1;
			UnityEngine.Random.seed = (int)Time.time;
			if(UnityEngine.Random.Range(1, 100) > 50)
			{
				text = info.BeginTalk2;
				soundID = info.SoundBeginTalk2;
			}
			InterfaceManager.Instance.battleTalkUI.showTalkContent(info, text);
			if(soundID > 0)
			{
				AudioManager.Instance.PlaySound(soundID);
			}
			m_iCameraStep++;
		}
		if(m_iCameraStep == 4 && m_fCurStateTime >= 3.1f)
		{
			m_iCameraStep = START_BATTLE_STEP;
		}
	}

	/// <summary>
	/// Sets the camera speed every frame, then visits the enemy, the main general and the stage
	/// centre. Each move sets m_bWaitCameraMoved, which stops the clock until CameraMoveArrived, so
	/// the 1.2, 2.2 and 3.2 second steps are counted on that paused clock.
	/// </summary>
	public void Battle_Enter_PVP()
	{
		
		
		CameraControl.Instance.SetCameraPixelVelocity(1000);
		if(m_iCameraStep == 0 && m_fCurStateTime >= 0.1f)
		{			
			Time.timeScale = 1f;
			m_iCameraStep++;
		}
		if(m_iCameraStep == 1 && m_fCurStateTime >= 0.2f)
		{
			General playerGeneral = GOBManager.Instance.getEnemyPlayer();
			CameraMovetoObj( playerGeneral , false);
			m_bWaitCameraMoved = true;
			m_iCameraStep++;
		}
		if(m_iCameraStep == 2 && m_fCurStateTime >= 1.2f)
		{
			General playerGeneral = GOBManager.Instance.getMainPlayer();
			CameraMovetoObj( playerGeneral , false);
			m_bWaitCameraMoved = true;
			m_iCameraStep++;
		}
		if(m_iCameraStep == 3 && m_fCurStateTime >= 2.2f)
		{
			CameraMovetoStageCenter(false);
			m_bWaitCameraMoved = true;
			m_iCameraStep++;
		}
		if(m_iCameraStep == 4 && m_fCurStateTime >= 3.2f)
		{
			m_iCameraStep = START_BATTLE_STEP;
		}
	}
	

	#endregion
	
	#region Battle Start

	/// <summary>
	/// Puts all objects into battle state 0, then fires the main general's start-of-battle
	/// passives. Those passives may send soldiers away, so the soldier count is checked again
	/// afterwards for no-soldier triggers.
	/// </summary>
	public void Battle_Start_PVE()
	{
		// 这里只能是通用的战斗开始处理，详细的应该下层调用，因为PVP、PVE有冲突
		// 火烧赤壁 采用的是播一半，再changebattlestate（true），否则武将会提前攻击
		GOBManager.Instance.changeAllBattleState(0);

		General playerGeneral = GOBManager.Instance.getMainPlayer();
		if( playerGeneral != null )
		{
			playerGeneral.updateTriggerEffectInfo( playerGeneral, null );
			playerGeneral.checkTriggerPassivitySkill( Skill_TriggerType.Trigger_StartBattle );

			// 缺少兵数检查技能触发，因为上一个函数有可能会指挥兵冲锋，因此需要再判断兵数量
			if (playerGeneral.soldierNum <= 0)
			{
				playerGeneral.updateTriggerEffectInfo( playerGeneral, null );
				playerGeneral.checkTriggerPassivitySkill( Skill_TriggerType.Trigger_NoSoldier );
			}
		}
	}
	
	/// <summary>
	/// Brings out the first general of each side and syncs both selections, then turns camera
	/// control off.
	/// </summary>
	public void Battle_Start_PVP()
	{
		PVP_General_Played( true );
		PVP_General_Played( false );

		CameraControl.Instance.SetCameraControl( false );
	}

	/// <summary>
	/// Asks the object manager for the next general of the side, makes its roster entry the
	/// selection by GUID and sets speed 300; returns false when the side has none left.
	/// </summary>
	public bool PVP_General_Played(bool bMainGeneral)
	{
		General general = GOBManager.Instance.generalStartPlayed(bMainGeneral);
		if( general == null )
		{
			return false;
		}
		selectGeneralIndex( general, bMainGeneral );
		general.setSpeed( 300 );
		return true;
	}
	
	/// <summary>
	/// Counts living generals but stops at two, so it returns true only when exactly one is alive
	/// and false for none or several.
	/// </summary>
	public bool IsLastOneGeneral( bool bMainGeneral )
	{
		int n=0;
		if ( bMainGeneral )
		{
			for ( int i=0; i<m_selfGeneralList.Count; i++ )
			{
				if ( m_selfGeneralList[i].death == false )
				{
					n++;
					if ( n > 1 )
					{
						break;
					}
				}
			}
		}
		else
		{
			for ( int i=0; i<m_enemyGeneralList.Count; i++ )
			{
				if ( m_enemyGeneralList[i].death == false )
				{
					n++;
					if ( n > 1 )
					{
						break;
					}
				}
			}
		}
		
		return ( n == 1 );
		
	}
	#endregion
	
	/// <summary>
	/// Called when a camera move ends, which lets the Enter clock run again.
	/// </summary>
	public void CameraMoveArrived()
	{
		m_bWaitCameraMoved = false;
	}

	public void SetCameraPixelVelocity(int vel)
	{
		CameraControl.Instance.SetCameraPixelVelocity(vel);
	}

	/// <summary>
	/// Falls back to the origin when there is no map stage, and always uses the lower camera depth.
	/// Without an immediate jump, MoveTo gets a time of 0.
	/// </summary>
	public void CameraMovetoStageCenter(bool bImmediate = false)
	{
		Vector3 stageCenterPos = new Vector3(0, 0, 0);
		MapStage mapStage = SceneManager.Instance.getMapStage();
		if (mapStage != null)
		{
			stageCenterPos = mapStage.mapCenterPos();
		}
		
		stageCenterPos.z = CameraControl.CAMERA_Z_DIST_DOWN;
		if ( bImmediate)
		{
			CameraControl.Instance.MoveToOnce(stageCenterPos);
		}
		else
		{
			CameraControl.Instance.MoveTo(stageCenterPos, 0f);
		}
	}
	
	/// <summary>
	/// Keeps the object's x and y and uses the lower camera depth; moveTime is passed on only to
	/// the animated move.
	/// </summary>
	public void CameraMovetoObj(GameObj obj, bool bImmediate = false, float moveTime = 0)
	{
		Vector3 posCamera;
		posCamera.x = obj.gameObject.transform.position.x;
		posCamera.y = obj.gameObject.transform.position.y;
		posCamera.z = CameraControl.CAMERA_Z_DIST_DOWN;
		if( bImmediate == true )
			CameraControl.Instance.MoveToOnce(posCamera);
		else
			CameraControl.Instance.MoveTo(posCamera, moveTime);
	}
	
	// 相机场景镜头不超过边界
	public void CameraMovetoObjOffset(GameObj obj, float xOffset = 0f, bool bImmediate = false)
	{
		// Same as CameraMovetoObj with an x shift, and the animated move always gets a time of 0.
		Vector3 posCamera;
		posCamera.x = obj.gameObject.transform.position.x + xOffset;
		posCamera.y = obj.gameObject.transform.position.y;
		posCamera.z = CameraControl.CAMERA_Z_DIST_DOWN;
		if( bImmediate == true )
			CameraControl.Instance.MoveToOnce(posCamera);
		else
			CameraControl.Instance.MoveTo(posCamera, 0f);
	}

	/// <summary>
	/// Targets 6.4 units past the object on x plus the given offset, and always animates.
	/// </summary>
	public void CameraMovetoObjFront(GameObj obj, float xOffset)
	{
		Vector3 posCamera;
		posCamera.x = obj.gameObject.transform.position.x + 6.4f + xOffset;
		posCamera.y = obj.gameObject.transform.position.y;
		posCamera.z = CameraControl.CAMERA_Z_DIST_DOWN;
		CameraControl.Instance.MoveTo(posCamera, 0f);
	}

	public void CameraFollowObj(GameObj obj, float moveTime = 0)
	{
		CameraControl.Instance.ResetCameraVelocity();
		CameraControl.Instance.LookAtTarget(obj, moveTime);
	}

	public bool IsCameraFollowObj(GameObj target)
	{
		return CameraControl.Instance.isFollowTarget(target);
	}

	/// <summary>
	/// Jumps to the object at the lower depth, then stores the upper depth plus 0.8 as the camera's
	/// upper depth and tweens to it over 0.2 seconds.
	/// </summary>
	public void CameraMoveToDeathObj(GameObj obj)
	{
		CameraControl.Instance.ResetCameraVelocity();
		Vector3 posCamera;
		posCamera.x = obj.gameObject.transform.position.x;
		posCamera.y = obj.gameObject.transform.position.y;
		posCamera.z = CameraControl.CAMERA_Z_DIST_DOWN;
		CameraControl.Instance.MoveToOnce(posCamera);
		posCamera.z = CameraControl.CAMERA_Z_DIST_UP + 0.8f;
		
		CameraControl.Instance.Camera_Z_Up = posCamera.z;
		CameraControl.Instance.TweenZMoveTo(posCamera, 0.2f);
	}

	/// <summary>
	/// Stops any follow, converts map coordinates with the second value used as z, and jumps to the
	/// lower depth; a map stage must exist.
	/// </summary>
	public void CameraGotoMapPos(float posX, float posY)
	{
		CameraControl.Instance.ResetCameraVelocity();
		CameraControl.Instance.CancelLookFollowTarget(true);
		
		MapStage mapStage = SceneManager.Instance.getMapStage();
		Vector3 posCameraToMove;
		Vector3 adjustPos = mapStage.mapPos2WorldPos(new Vector3(posX, 0f, posY));
		posCameraToMove.x = adjustPos.x;
		posCameraToMove.y = adjustPos.y;
		posCameraToMove.z = CameraControl.CAMERA_Z_DIST_DOWN;
		CameraControl.Instance.MoveToOnce(posCameraToMove);
	}


	/// <summary>
	/// Runs only in PVE, from startBattle before the generals spawn. For both selected generals it
	/// loads each skill's effect and hit effect and, for bullet-creating skills, the bullet's
	/// effects, using the bullet id in the first effect parameter.
	/// </summary>
	private void AdvanceLoadResource()
	{
		if (getBattleMode() != BattleMode.BattleMode_PVE)
		{
			return;
		}

		BattleGeneral selfBattleGeneral = getSelectedGeneral(true);
		BattleGeneral enemyBattleGeneral = getSelectedGeneral(false);
		BattleGeneral[] generalArr = {selfBattleGeneral, enemyBattleGeneral};
		foreach (BattleGeneral general in generalArr)
		{
			if (general == null)
			{
				continue;
			}
			skill_info[] skillinfos1 = general.getSkills();
			foreach (skill_info skill in skillinfos1)
			{
				if (skill == null || skill.skillInfo == null)
				{
					continue;
				}
				if (skill.skillInfo.Fx > 0)
				{
					loadFxResource(skill.skillInfo.Fx);
				}
				if (skill.skillInfo.Hurt_Fx > 0)
				{
					loadFxResource(skill.skillInfo.Hurt_Fx);
				}

				if (skill.skillInfo.Effect_Type == (int)EffectType.Type_Create_Bullet)
				{
					BulletInfo bulletInfo = GameConfig.Instance.GetBulletInfo((int)skill.skillInfo.EffectParams[0]);
					if (bulletInfo != null)
					{
						if (bulletInfo.Fx > 0)
						{
							loadFxResource(bulletInfo.Fx);
						}
						if (bulletInfo.Hurt_Fx > 0)
						{
							loadFxResource(bulletInfo.Hurt_Fx);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Skips id 0, missing config, and a resource name that is empty or "0"; only resource type 1
	/// is loaded from the FX folder.
	/// </summary>
	private void loadFxResource(int fx)
	{
		if (fx == 0)
		{
			return;
		}
		FXInfo info = GameConfig.Instance.GetFXInfo(fx);
		if (info == null)
		{
			return;
		}
		if (info.ResName == string.Empty ||
		    info.ResName == "0")
		{
			return;
		}

		if (info.ResType == 1)
		{
			string path = "FX/" + info.ResName;
			// 加载资源文件
			GameObject effect = ResourceManager.Load(path, typeof(GameObject)) as GameObject;
		}
	}
}
