/*
 * Runs the battle AI for units. AIInterface builds atomic goals by name, registers the named goal
 * pipes that behaviors use, and wraps grid path search on the current MapStage. AIManager is one
 * shared instance that owns the AIProxy, a table of named behaviors and a queue of signals. Signal
 * only records a unit and a signal name; SignalProcess later passes each one to that unit's
 * behavior. The two behaviors override the signal handlers, and each handler builds a short chain
 * of pipes that usually ends by sending a signal naming the next handler. AIManager.Init must run
 * before GetAI or CreatePipe, because the proxy is created only there.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using ProtoBuf;


public class AIInterface
{
	///////////////////////////////////////////////////
	public enum AIGOAL_TYPE
	{
		AIGOAL_TYPE_NULL = 0, // 空
		AIGOAL_TYPE_MOVE = 1, // moveto
		AIGOAL_TYPE_OTHER, 	  // other
		AIGOAL_TYPE_WAIT, 	  // wait
		ALGOAL_TYPE_SIGNAL,// signal
		AIGOAL_TYPE_PIPE
	};
	public const float AI_EPSILON = 2.0f;
	///////////////////////////////////////////////////
	public static string[] l_AtomicGoalName = new string[] {
		"vel", 			// Vel
		"signal", 		// signal
		"moveto",		// moveto
		"moveProxy",	// moveProxy
		"wait",			// wait
		"attr",			// attr
		"act"			// act
		};

	public static AIProxy GetAI()
	{
		return AIManager.Instance.GetAIProxy();
	}

	/// <summary>
	/// Does a linear, case-sensitive search and uses the index it finds to pick the goal class. If
	/// no name matches, i ends equal to the array length, no case is hit and null is returned, so
	/// callers must handle null for names such as a pipe name.
	/// </summary>
	public static AIGoal CreateAtomicGoal( string goalname )
	{
		AIGoal goal = null;
		int i;
		for( i = 0; i < l_AtomicGoalName.Length; i ++ )
		{
			if( l_AtomicGoalName[i]==goalname )
				break;
		}
		switch(i)
		{
		case 0:
			goal = new AIGoal_Vel( l_AtomicGoalName[i] );
			break;
		case 1:
			goal = new AIGoal_Signal( l_AtomicGoalName[i] );
			break;
		case 2:
			goal = new AIGoal_Moveto( l_AtomicGoalName[i] );
			break;
		case 3:
			goal = new AIGoal_MoveProxy(l_AtomicGoalName[i]);
			break;
		case 4:	// wait
			goal = new AIGoal_Wait(l_AtomicGoalName[i]);
			break;
		case 5:
			goal = new AIGoal_Attr(l_AtomicGoalName[i]);
			break;
		case 6:
			goal = new AIGoal_Act(l_AtomicGoalName[i]);
			break;
		}
		return goal;
	}

	public static bool IsAtomicGoalName( string goalname )
	{
		for( int i = 0; i < l_AtomicGoalName.Length; i ++)
		{
			if( l_AtomicGoalName[i]==goalname )
				return true;
		}
		return false;
	}

	// 定义默认方案:
	public static void CreatePipe()
	{
		// Each Begin/Push/End triple defines one named pipe with a single goal, and that goal
		// receives the pipe's declared argument names. GetAI returns null until AIManager.Init has
		// run.
		AIProxy ai = GetAI();

		ai.BeginGoalPipe("send signal", new string[2]{ "arg1", "arg2" });
		ai.PushGoal( "signal", -1, new string[2]{"arg1","arg2"} );
		ai.EndGoalPipe();

		ai.BeginGoalPipe("send OnCatch");
		ai.PushGoal( "signal", -1, new string[1]{"OnCatch"} );
		ai.EndGoalPipe();

		ai.BeginGoalPipe("send OnPatrol");
		ai.PushGoal( "signal", -1, new string[1]{"OnPatrol"} );
		ai.EndGoalPipe();

		ai.BeginGoalPipe("move",new string[2]{ "arg1", "arg2" });
		ai.PushGoal( "moveto", 1000, new string[2]{ "arg1", "arg2" } );
		ai.EndGoalPipe();
		
		ai.BeginGoalPipe("movefast", new string[2]{ "arg1", "arg2" });
		ai.PushGoal( "moveto", 2000, new string[2]{ "arg1", "arg2" } );
		ai.EndGoalPipe();

		ai.BeginGoalPipe("goto", new string[2]{ "arg1", "arg2" });
		ai.PushGoal( "moveProxy", 2000, new string[2]{ "arg1", "arg2" } );
		ai.EndGoalPipe();

		ai.BeginGoalPipe("set veloctiy", new string[1]{ "arg" });
		ai.PushGoal( "vel", -1, new string[1]{"arg"} );
		ai.EndGoalPipe();

		ai.BeginGoalPipe("wait time",new string[1]{ "arg" });
		ai.PushGoal( "wait", -1, new string[1]{ "arg" } );
		ai.EndGoalPipe();

		ai.BeginGoalPipe("action",new string[1]{ "arg" });
		ai.PushGoal( "act", -1, new string[1]{ "arg" } );
		ai.EndGoalPipe();
	}

	/// <summary>
	/// Converts both world positions to grid cells and returns the map's path between them, or null
	/// when no map is loaded.
	/// </summary>
	public static List<MapStage.Point2> searchPaths( Vector3 curPos, Vector3 endPos)
	{		
		// 寻找最佳路径
		MapStage mapStage = SceneManager.Instance.getMapStage();
		if( mapStage == null )
			return null;
		
		MapStage.Point2 curGrid = mapStage.pos2Grid( curPos );		
		MapStage.Point2 endGrid = mapStage.pos2Grid( endPos );		
			
		List<MapStage.Point2> l_Paths = mapStage.searchPaths(curGrid, endGrid);
		return l_Paths            ;        
	}
	
	// 给定游戏物体，寻找当前该行进的地形点
	public static Vector3 searchCurrPath( MovableObject obj, ref List<MapStage.Point2> paths )
	{
		// (-1,-1,-1) means no result. It is returned unchanged when there is no map or path, or
		// when the first remaining cell is unusable.
		Vector3 pos = new Vector3(-1,-1,-1);
		MapStage mapStage = SceneManager.Instance.getMapStage();
		if( mapStage == null )
			return pos;
	
		if( paths == null )
			return pos;
		
		if( paths.Count <= 0 )
			return pos;
		
		MapStage.Point2 curGrid = new MapStage.Point2();
		MapStage.Point2 destGrid = new MapStage.Point2(-1,-1);
		MapStage.Point2 objCurGrid = obj.getGrid();
        int _x =0;  
        int _y = 0;
		int grid_step = 0;
		bool first_check = false;
		// Consumes the path from its front, since RemoveAt(0) followed by idx-- keeps idx at 0.
		// Cells equal to the object's cell are dropped, and the walk stops after the first
		// different cell, which gets grid state 1. Example: object at (3,4), path
		// [(3,4),(4,4),(5,4)]: (3,4) is dropped, (4,4) is taken and removed, and the loop breaks.
		// paths is left as [(5,4)] and the result is grid2Pos((4,4),0).
		for( int idx=0; idx<paths.Count; idx++)
		{					
			curGrid = paths[idx];
			// An unusable cell ends the walk before it is removed, so it stays at the head of
			// paths for the next call.
			if( mapStage.isUsableGridState( curGrid, obj ) == false )
				break;
			
			if( objCurGrid.x!=curGrid.x || objCurGrid.y!=curGrid.y )
			{
				if( first_check == false )
				{
					first_check = true;
					_x = curGrid.x - objCurGrid.x;
					_y = curGrid.y - objCurGrid.y;
					mapStage.setGridState( curGrid, 1 );
				}
				else
				{
					if( curGrid.x - destGrid.x != _x || curGrid.y - destGrid.y != _y )
						break;
				}
				
				grid_step ++;
			}
			destGrid = curGrid;
			paths.RemoveAt(0);
			idx--;
			
			if( grid_step >= 1 )
				break;
		}
		
        // destGrid keeps x -1 only when nothing was consumed. If every consumed cell matched the
        // object's own cell, the last of them is returned.
        if (destGrid.x != -1)
        {
		    pos = mapStage.grid2Pos( destGrid, 0 );
		    return pos;
        }
        return pos;
    }
};

public class AIManager {

	// 注册信号
	public struct SignalRecord
	{
		public MovableObject	_pWho;
		public string	_signal;
	};
	
	private AIProxy		m_pAiProxy;
	private List<SignalRecord> m_SignalArray = new List<SignalRecord>();
	// 所有行为体
	private Dictionary<string,AIBehavior>	m_AllBehavior = new Dictionary<string, AIBehavior>();
	
	///// -------------
	private static AIManager instance = new AIManager();
	/// <summary>
	/// The instance comes from the static field initializer, but it has no proxy or behaviors until
	/// Init runs.
	/// </summary>
	public static AIManager Instance { 
		get { return instance; }
	}
	
	/// <summary>
	/// Calling Init again replaces the proxy and re-registers both behaviors under the same keys.
	/// </summary>
	public bool Init()
	{
		m_pAiProxy = new AIProxy(this);
		m_pAiProxy.Init();
		LoadBehavior();
		return true;
	}
	
	public void Uninit()
	{
		
	}
	
	public void OnFrame()
	{}

	public void OnFrameEnd()
	{
	}
	
	public void OnEndGame()
	{
		OnFrameEnd();
	}
	
	public AIProxy GetAIProxy()
	{
		return m_pAiProxy;
	}
	
	/// <summary>
	/// Only LoadBehavior writes this table, so only its two names resolve; any other name gives
	/// null.
	/// </summary>
	public AIBehavior GetAiBehavior(string name)
	{
		if( m_AllBehavior.ContainsKey(name) )
			return m_AllBehavior[name];
		return null;
	}
	
	// 真正接受信号
	private void OnSignal( MovableObject pWho, string signal )
	{
		// A signal sent to a unit with no behavior is dropped.
		if (pWho.GetBehavior() == null)
		{
			return;
		}
		AIBehavior pBehavior = pWho.GetBehavior();
		if ( pBehavior != null )
			pBehavior.OnSignal( pWho, signal );
	}
	
	// 发出信号:
	public void Signal( MovableObject pWho, string signal )
	{
		// Nothing is dispatched here; the record waits in the queue until SignalProcess runs.
		SignalRecord sr;
		sr._pWho = pWho;
		sr._signal = signal;
		m_SignalArray.Add(sr);
	}
	
	public void SignalProcess()
	{
		// Count is read on every pass, so signals queued by handlers during this loop are
		// delivered in the same call. Clear then empties the whole queue.
		for( int i = 0; i < m_SignalArray.Count; i ++ )
		{
			OnSignal( m_SignalArray[i]._pWho, m_SignalArray[i]._signal );
		}
		m_SignalArray.Clear();
	}
	
	// 反向清除信号
	public void ClearSignal( MovableObject pWho )
	{
		// RemoveAt shifts later entries down, so i-- checks the same index again. Entries for
		// other units keep their order.
		for( int i = 0; i < m_SignalArray.Count; i ++ )
		{
			if(m_SignalArray[i]._pWho==pWho)
			{
				m_SignalArray.RemoveAt(i);
				i--;
			}
		}
	}
	
	/// <summary>
	/// Each behavior is keyed by its GetName(). Assigning through the indexer replaces an existing
	/// entry with the same key instead of throwing.
	/// </summary>
	private void LoadBehavior()
	{		
		string name = "AIBehavior_Soldier";
		AIBehavior pBehavior = new AIBehavior_Soldier( name );
		m_AllBehavior[ pBehavior.GetName() ] = pBehavior;
		
		name = "AIBehavior_General";
		AIBehavior pBehavior1 = new AIBehavior_General( name );
		m_AllBehavior[ pBehavior1.GetName() ] = pBehavior1;
	}
};

/*
	信号 : 士兵一生是由信号驱动的
	坐标 : 士兵行动过程
	
	士兵，武将会在任意时间出现受击，死亡事件。
*/
// 通用部分
class AIBehavior_General : AIBehavior
{
	public AIBehavior_General( string behaviorName ) : base(behaviorName)
	{
	}
	
	/// <summary>
	/// The send OnPatrol pipe leads to OnPatrol, which waits 200 and sends OnPatrol again. An idle
	/// unit loops there until another signal selects a different pipe.
	/// </summary>
	public override void Init()
	{
		SelectPipe( "send OnPatrol" );
	}
	
	public override void OnPatrol()
	{
		SelectPipe( "wait time", 200 );
		AddPipe( "send OnPatrol" );
	}
	
	public override void OnStay()
	{
		DoSomething();
		SelectPipe( "wait time", 200 );
		
		MovableObject canAttackTarget = m_pCurWho.searchCanAttackTarget();
		if( canAttackTarget != null && m_pCurWho.isAttackRange( canAttackTarget ) )
		{
			// In battle simulation the attack is skipped but the OnStay loop continues.
			if( BattleManager.Instance.battleSimulation ) {
				AddPipe ("send signal", "OnStay");
				return;
			}
			if( m_pCurWho.isCanAttack ( canAttackTarget ) ) {
				m_pCurWho.Attack (canAttackTarget);
			}
		}
		AddPipe ("send signal", "OnStay");
	}

	public override void OnMoveForward()
	{
		DoSomething();
		SelectPipe( "wait time", 0 );
		
		// A unit that can't be controlled, or is mid-attack, waits 500 and retries without calling
		// Battle.
		if( !m_pCurWho.isCanControl() || m_pCurWho.isAttacking() )
		{
			AddPipe( "wait time", 500 );
			AddPipe ("send signal", "OnMoveForward");
			return;
		}

		Battle(null);
		AddPipe ("send signal", "OnMoveForward");
	}
	
	public override void OnMoveAssault()
	{
		DoSomething();
		SelectPipe( "wait time", 0 );

		if( !m_pCurWho.isCanControl() || m_pCurWho.isAttacking() )
		{
			AddPipe( "wait time", 500 );
			AddPipe ("send signal", "OnMoveAssault");
			return;
		}
		Battle(null);
		AddPipe ("send signal", "OnMoveAssault");
	}
	
	/// <summary>
	/// With no target in range, the unit heads for the enemy general, then for a nearby position,
	/// and otherwise stands and waits 300. An x of -1 from either lookup means no position was
	/// found.
	/// </summary>
	void Battle(MovableObject attackTarget)
	{
		if( attackTarget == null )
			attackTarget = m_pCurWho.searchCanAttackTarget();

		// 检查有可攻击目标，且目标处于攻击范围内
		if( attackTarget != null && m_pCurWho.isAttackRange( attackTarget ) )
		{			
			if( BattleManager.Instance.battleSimulation )
				return;
			 
			if( m_pCurWho.isCanAttack ( attackTarget ) )
			{
	        	m_pCurWho.Attack (attackTarget);
	       }
		}
		else
		{
			// 先找主将
			Vector3 targetPosition = GetEnemyGeneralPosition();

			if( targetPosition.x != -1 )
			{
				// InvariantCulture with f gives a period decimal point and two decimals, for
				// example 12.5 becomes 12.50, so the comma stays the only separator in every
				// locale.
				string position = string.Format(CultureInfo.InvariantCulture, "{0:f},{1:f},{2:f}", targetPosition.x, targetPosition.y, targetPosition.z);
				AddPipe( "goto", position );
			}
			else
			{
				// 如果没有，则寻径报道附近区域
				targetPosition = getVicinityPos();
				if( targetPosition.x != -1 )
				{
					string position = string.Format(CultureInfo.InvariantCulture, "{0:f},{1:f},{2:f}", targetPosition.x, targetPosition.y, targetPosition.z);
					AddPipe( "goto", position );
				}
				else
				{
					AddPipe( "action", "Stand" );
					AddPipe( "wait time", 300 );
				}
			}
		}
	}

	public override void OnBattleState()
	{
		uint _state = m_pCurWho.getBattleState();
		if( _state == GOBDefine.BATTLE_STATE_Stay )
		{
			SelectPipe ("send signal", "OnStay");
		}
		else if( _state == GOBDefine.BATTLE_STATE_MoveForward )
		{
			SelectPipe ("send signal", "OnMoveForward");
		}
		else if( _state == GOBDefine.BATTLE_STATE_MoveAssault )
		{
			SelectPipe ("send signal", "OnMoveAssault");
		}
	}
	
	public override void OnHurt()
	{
		SelectPipe("send signal", "OnBattleState");
	}

	public override void OnDead()
	{}

	/// <summary>
	/// A controllable unit that finds a random map position moves there and returns to
	/// OnBattleState. Otherwise OnEscape retries after the 120 wait.
	/// </summary>
	public override void OnEscape ()
	{
		// 脱离战场
		SelectPipe( "wait time", 120 );
		if( m_pCurWho.isCanControl() )
		{
			Vector3 pos = mapRandomPos();
			if( pos.x != -1 )
			{
				string position = string.Format(CultureInfo.InvariantCulture, "{0:f},{1:f},{2:f}", pos.x, pos.y, pos.z);
				AddPipe ("move", position );
				AddPipe ("send signal", "OnBattleState");
				return;
			}
		}
		AddPipe ("send signal", "OnEscape");
	}

	public override void OnRelive ()
	{
        SelectPipe ("wait time", 3000);
        AddPipe ("set attr", "hp", "100");
		AddPipe ("call", "Stand");
		AddPipe ("send signal", "OnBattleState");
	}

	public override void OnAvoid ()
	{
		SelectPipe ("send signal", "OnBattleState");
	}
};

class AIBehavior_Soldier : AIBehavior
{
	public AIBehavior_Soldier(string behaviorName) : base (behaviorName)
	{ }

	public override void Init ()
	{
        SelectPipe ("send OnPatrol");
	}
	
	public override void OnPatrol() 
	{
        SelectPipe ("wait time", 200);
		AddPipe ("send OnPatrol");
	}
	
	public override void OnStay ()
	{
		DoSomething();
		// Next(100, 500) excludes its upper bound, so the wait is 100 to 499. The seed is whole
		// seconds since startup.
		System.Random rd = new System.Random( (int)Time.realtimeSinceStartup );
		SelectPipe( "wait time", rd.Next( 100, 500 ) );
		
		MovableObject canAttackTarget = m_pCurWho.searchCanAttackTarget();
		if( canAttackTarget != null && m_pCurWho.isAttackRange( canAttackTarget ) ) {
			if( m_pCurWho.isCanAttack ( canAttackTarget ) ) {
				m_pCurWho.Attack (canAttackTarget);
			}
		}
		AddPipe ("send signal", "OnStay");
	}

	public override void OnMoveForward()
	{
		DoSomething();
		SelectPipe( "wait time", 0 );
		
		if( !m_pCurWho.isCanControl() || m_pCurWho.isAttacking() )
		{
			AddPipe( "wait time", 500 );
			AddPipe ("send signal", "OnMoveForward");
			return;
		}

		MovableObject canAttackTarget = m_pCurWho.searchCanAttackTarget();
		// An attack needs a target in range and a ready cooldown. A moving soldier that is off its
		// cell centre instead steps to its grid position if that cell is free; otherwise it
		// stands.
		if( canAttackTarget != null && m_pCurWho.isAttackRange( canAttackTarget ) && m_pCurWho.checkAttackCD() ) {
			if( m_pCurWho.isCanAttack ( canAttackTarget ) ) {
				if( !m_pCurWho.isMoving() ) {
					m_pCurWho.Attack (canAttackTarget);
				}
				else {
					Vector3 _gridPos = m_pCurWho.getGridPosition();
					if ( !m_pCurWho.isCurrentGridCenter() && isCanMoveForwardTargetPos( _gridPos ) ) {
						string position = string.Format(CultureInfo.InvariantCulture, "{0:f},{1:f},{2:f}", _gridPos.x, _gridPos.y, _gridPos.z);
            			AddPipe( "goto", position);	
					}
					else{
						AddPipe( "action", "Stand" );
					}
				}
			} else {
				AddPipe( "action", "Stand" );
			}
		}
		else {
			MovableObject enemyPlayerTarget = GOBManager.Instance.getEnemyPlayer( m_pCurWho );
			if ( enemyPlayerTarget != null ) {
				// 判断碰撞时候，当前路径在目标x轴的左右方向
				Vector3 curPos = m_pCurWho.getPosition();
				Vector3 enemyPos = enemyPlayerTarget.getPosition();
				// Within 256 on x of the enemy player the soldier fights; farther away it detours.
				// Example: own x 1000, enemy x 600. The gap of 400 exceeds 256, so the goto target
				// x becomes 600-128=472, past the enemy, and the cell checked first is at
				// 1000-128=872.
				if ( Mathf.Abs( curPos.x - enemyPos.x ) <= 256 ) {
					Battle(canAttackTarget);
				}
				else {	// 绕道
					Vector3 gridPos = curPos;
					if ( curPos.x > enemyPos.x ) { curPos.x = enemyPos.x - 128; gridPos.x -=128; }
					else { curPos.x = enemyPos.x + 128; gridPos.x += 128; }

					if ( isCanMoveForwardTargetPos( gridPos ) ) {
						string position = string.Format(CultureInfo.InvariantCulture, "{0:f},{1:f},{2:f}", curPos.x, curPos.y, curPos.z);
            			AddPipe( "goto", position );
					}
					else {
						AddPipe( "action", "Stand" );
						AddPipe( "wait time", 200 );
					}
				}
			}
			else {
				AddPipe( "action", "Stand" );
				AddPipe( "wait time", 200 );
			}
		}

		if( !m_pCurWho.isAttacking() ) {
			int waitTime = GOBManager.Instance.getWaitTime();
			AddPipe( "wait time", waitTime );
		}

		AddPipe ("send signal", "OnMoveForward");
	}
	
	public override void OnMoveAssault()
	{
		DoSomething();
		SelectPipe( "wait time", 0 );
		
		if( !m_pCurWho.isCanControl() || m_pCurWho.isAttacking() )
		{
			AddPipe( "wait time", 500 );
			AddPipe ("send signal", "OnMoveAssault");
			return;
		}
		Battle(null);
		
		if( !m_pCurWho.isAttacking() ) {
			int waitTime = GOBManager.Instance.getWaitTime();
			AddPipe( "wait time", waitTime );
		}
		AddPipe ("send signal", "OnMoveAssault");
	}
	
	/// <summary>
	/// Bow soldiers pass bMoveStand false to the move helpers. Each fallback chain relies on
	/// &amp;&amp; short-circuiting: the next helper runs only while the previous one returned -1,
	/// and movefastRangePos is the last resort.
	/// </summary>
	void Battle(MovableObject attackTarget)
	{	
		bool bMoveStand = true;

		if( m_pCurWho.isBowSoldier() ) {
			bMoveStand = false;
		}
		
		if( attackTarget == null )
			attackTarget = m_pCurWho.searchCanAttackTarget();

		// 检查有可攻击目标，且目标处于攻击范围内
		if( attackTarget != null && m_pCurWho.isAttackRange( attackTarget ) && m_pCurWho.checkAttackCD() )
		{
			if( m_pCurWho.isCanAttack ( attackTarget ) ) {
				if( !m_pCurWho.isMoving() ) {
					// The soldier attacks only when no stationary unit shares its cell. Otherwise
					// CheckCollideAvoid has already tried to move it aside.
					if ( !CheckCollideAvoid( attackTarget, false ) ) {
						m_pCurWho.Attack (attackTarget);
					}
				}
				else {
					if(m_pCurWho.isSoldier()) {
						if( m_pCurWho.isBowSoldier() ) {
							// A moving archer shoots only when isCurrentGridCenter(10) holds.
							// Otherwise it repositions once physics has stopped, or keeps moving
							// toward the nearest enemy.
							if ( m_pCurWho.isCurrentGridCenter(10) ) {
								m_pCurWho.Attack (attackTarget);
							}
							else if( !m_pCurWho.Physics.isMoving() ) {
								if( movefastTarget (attackTarget , bMoveStand) == -1 && movefastVicinity() == -1 )
									movefastRangePos();
							}
							else {
								MovableObject enemyTarget = m_pCurWho.searchAttackTarget();
								if( enemyTarget != null ) {
									MoveToAttackTarget(enemyTarget, bMoveStand);
								}
							}
						}
						else {
							if ( !m_pCurWho.Physics.isMoving() ) {
								if( MoveVicinity() == -1 && movefastTarget (attackTarget , bMoveStand) == -1 && movefastVicinity() == -1 )
									movefastRangePos();
							}
							else {
								CheckCollideAvoid( attackTarget, false );
							}
						}
					}
				}
			}
		}
		else
		{
			MovableObject enemyTarget = m_pCurWho.searchAttackTarget();
			if( enemyTarget != null )
			{
				// The return code from TrackToAttackTarget picks the fallback. -1 tries
				// MoveVicinity first; -2 stands when centred and unblocked; -3 and -4 skip
				// MoveVicinity. Any other value adds nothing.
				int nRet = TrackToAttackTarget(enemyTarget, bMoveStand);
				
				if( nRet == -1 )
				{	
					if( MoveVicinity() == -1 && movefastTarget (enemyTarget, bMoveStand) == -1 && movefastVicinity() == -1 )
						movefastRangePos();
				}
				else if( nRet == -2 )
				{
					// 停在当前位置步移的时候是否有卡位情况
					if ( isCurrentGridCenter() ) {
						// attackTarget may be null in this branch. CheckCollideAvoid then skips
						// MoveToAttackTarget and goes straight to the vicinity moves.
						if ( !CheckCollideAvoid( attackTarget, false ) ) {
							AddPipe( "action", "Stand" );
						}
					}
					else {
						if( MoveVicinity() == -1 && movefastTarget (enemyTarget, bMoveStand) == -1 && movefastVicinity() == -1 )
							movefastRangePos();
					}
				}
				else if( nRet == -3 )
				{
					if( movefastTarget (enemyTarget, bMoveStand) == -1 && movefastVicinity() == -1 )
						movefastRangePos();
				}
				else if( nRet == -4 )
				{
					if( movefastTarget (enemyTarget, bMoveStand) == -1 && movefastVicinity() == -1 )
						movefastRangePos();
				}
			}
			else
			{
				movefastRangePos();
			}
 		}
	}
	
	/// <summary>
	/// Returns true whenever another unit in the same cell is not avoiding, not moving and within
	/// 104, even if no escape move succeeds. False means the caller may act. Occupants with
	/// collideAvoid set are ignored, so a unit that has stepped aside no longer blocks others.
	/// </summary>
	public bool CheckCollideAvoid( MovableObject target, bool bMoveStand = true ) {
		MapStage.Point2 gridPos = m_pCurWho.getGrid();
		MapStage stage = SceneManager.Instance.getMapStage();
		MovableObject obj = stage.getGridObj( gridPos );
		// 探测范围应该和协防范围一致
		if( obj != null && obj != m_pCurWho && obj.collideAvoid == false && !obj.isMoving() && Vector3.Distance( m_pCurWho.getPosition(), obj.getPosition() ) <= 104f ) {
			int nRet = -1;
			if( target != null ) {
				nRet = MoveToAttackTarget(target, true );
			}

			// A vicinity move is tried only when MoveToAttackTarget gives -1 or -3. With
			// bMoveStand false, a blocker that is the target gets a stand move, and any other
			// blocker gets a fast or range move.
			if( nRet == -1 || nRet == -3 ) {
				if( bMoveStand ) {
					if( MoveVicinityStand() == 1 ) {
						m_pCurWho.collideAvoid = true;
					}
	         	}
				else{
					if( obj == target ) {
						if( MoveVicinityStand() == 1 ) {
							m_pCurWho.collideAvoid = true;
						}
					}
					else {
						if( movefastVicinity() == -1 && movefastRangePos() == 1 ) {
							m_pCurWho.collideAvoid = true;
						}
					}
				}
			}
			return true;
		}
		return false;
	}

	public override void OnBattleState()
	{
		uint _state = m_pCurWho.getBattleState();
		if( _state == GOBDefine.BATTLE_STATE_Stay )
		{
			SelectPipe ("send signal", "OnStay");
		}
		else if( _state == GOBDefine.BATTLE_STATE_MoveForward )
		{
			SelectPipe ("send signal", "OnMoveForward");
		}
		else if( _state == GOBDefine.BATTLE_STATE_MoveAssault )
		{
			SelectPipe ("send signal", "OnMoveAssault");
		}
	}
	
	public override void OnHurt()
	{
		SelectPipe("send signal", "OnBattleState");
	}

	public override void OnDead()
	{}

	public override void OnEscape ()
	{
		// 脱离战场
		SelectPipe( "wait time", 120 );
		if( m_pCurWho.isCanControl() )
		{
			Vector3 pos = mapRandomPos();
			if( pos.x != -1 )
			{
				string position = string.Format(CultureInfo.InvariantCulture, "{0:f},{1:f},{2:f}", pos.x, pos.y, pos.z);
				AddPipe ("move", position );
				AddPipe ("send signal", "OnBattleState");
				return;
			}
		}
		AddPipe ("send signal", "OnEscape");
	}

	public override void OnRelive ()
	{
        SelectPipe ("wait time", 3000);
        AddPipe ("set attr", "hp", "100");
		AddPipe ("call", "Stand");
		AddPipe ("send signal", "OnBattleState");
	}

	/// <summary>
	/// Tries movefastVicinity, then movefastRangePos. If both return -1, or the unit can't be
	/// controlled, it retries OnAvoid after the 200 wait; otherwise it returns to OnBattleState.
	/// </summary>
	public override void OnAvoid ()
	{
		SelectPipe ("wait time", 200);

		if( m_pCurWho.isCanControl() ) {
			if( movefastVicinity() == -1 ) {		// 然后是附加客户端主导的，备用方案
				if( movefastRangePos() == -1 ) {
					AddPipe ("send signal", "OnAvoid");
				}
				else {
					AddPipe (	"send signal", "OnBattleState");
				}
			}
			else {
				AddPipe ("send signal", "OnBattleState");
			}
		}
		else {
			AddPipe ("send signal", "OnAvoid");
		}
	}
}
