/*
 * Runs a projectile that is set up from a BulletInfo plus a Hashtable of launch arguments. It
 * starts through a coroutine that may first wait for the camera, and doUpdate then drives it each
 * frame. Each frame it moves in one of three ways: it follows its owner, it tracks an FXMotion
 * found in its effect, or it uses base physics. It then decides from grid changes, a fixed period
 * or an interval whether to apply its effects to the targets in its area. Hit targets are kept by
 * GUID so each is hit once per interval, or once for the bullet's life when there is no interval.
 * The static cast_spell and getTargets do the same hit work against an FXCollider's bounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class Bullet : GameObj
{
	/// <summary>
	/// Source of direction, camp, target lists and hit rolls; _start does nothing without it.
	/// </summary>
	protected MovableObject m_pOwner;
	protected MovableObject m_pTarget;
	/// <summary>
	/// Bullet position minus owner position, taken once after start; used only when
	/// BulletInfo.Follow is set.
	/// </summary>
	protected Vector3 m_followOffset = Vector3.zero;

	/// <summary>
	/// Effect-driven motion found in the bullet's own effect; when valid, its position replaces
	/// physics movement.
	/// </summary>
	protected FXMotion m_FXMotion;

	protected int m_iBulletID;
	protected BulletInfo m_pBulletInfo;
	/// <summary>
	/// Set once StartBullet has finished waiting for the camera; doUpdate does nothing before that.
	/// </summary>
	protected bool m_bStart;
	protected bool m_bEnd;
	/// <summary>
	/// After _end, true makes doUpdate hold destruction until every effect on the bullet has
	/// finished; false destroys it on the next update.
	/// </summary>
	protected bool m_bWaitDestory = true;
	
	protected float m_time;
	protected BulletMethodType m_eButtleType;
	protected float m_fPrevEffectTime;
	/// <summary>
	/// Group size and this bullet's 1-based place in it; they pick which bullet the camera follows
	/// and which one restores the battle state.
	/// </summary>
	protected int m_BulletGroupCount = 1;
	protected int m_iGroupIndex = 1;
	/// <summary>
	/// Lifetime in seconds; zero or below means no time limit.
	/// </summary>
	protected float m_fLeftTime = -1.0f;
	/// <summary>
	/// Seconds between repeated hit ticks; zero or below switches to isCastSpell timing, where each
	/// target is hit at most once.
	/// </summary>
	protected float m_fEffectInvTime = -1.0f;
	
	/// <summary>
	/// Targets already hit, keyed by GUID; cleared on each interval tick so the same targets can be
	/// hit again.
	/// </summary>
	protected Dictionary <ulong, MovableObject> m_HurtObjList;
	protected MapStage.Point2 m_LastGrid;

	/// <summary>
	/// True for a moving bullet, which hits on entering a new grid cell; false for a still one,
	/// which hits every m_checkTime seconds.
	/// </summary>
	protected bool m_bSport = true;
	protected float m_checkTime = 0.3f;
	/// <summary>
	/// Starts equal to m_checkTime, so a still bullet fires on its first check.
	/// </summary>
	protected float m_execTime = 0.3f;

	
	public Bullet() {}

	public override void Awake ()
	{
		base.Awake ();
	}

	public override void Start ()
	{
		base.Start ();
	}
	
	public override void Init()
	{
		base.Init();		
		
		m_FXMotion = null;
		// Physics must exist before setBullet and StartBullet, which position and move the bullet
		// through it.
		m_gobPhysics = new GOBPhysics(this);
		m_gobPhysics.Init();

		m_HurtObjList = new Dictionary<ulong, MovableObject>();
		m_LastGrid = new MapStage.Point2(0, 0);
	}

	public static Bullet Create()
	{
		// Returns null when the prefab object can't be created.
		GameObject gob = CreateObject("Character/bullet");
		if (gob != null) {
			return gob.GetComponent<Bullet>();
		}
		return null;
	}

	public override bool isBullet()
	{
		return true;
	}

	public int bulletID 
	{ 
		get { return m_iBulletID; }
	}
		
	public BulletInfo bulletInfo 
	{ 
		get { return m_pBulletInfo; }
	}
	
	public MovableObject owner 
	{ 
		get { return m_pOwner; }
	}

	public MovableObject target 
	{
		get { return m_pTarget; }
	}

	/// <summary>
	/// Missing keys keep their defaults. Present values must be boxed as exactly int, Vector3 or
	/// float, because unboxing casts need the exact type. The position is set at once, and _start
	/// must be called afterwards to launch the bullet.
	/// </summary>
	public bool setBullet (BulletInfo bullet, MovableObject owner, MovableObject target, Hashtable harg)
	{
		BulletMethodType type = BulletMethodType.BulletMethodType_NULL;
		Vector3 position = Vector3.zero;
		int index = 1;
		int count = 1;
		float interval = -1.0f;
		float lefttime = -1.0f;
		
		if (harg.Contains("type")) {
			type = (BulletMethodType)(int)harg["type"];
		}
		if (harg.Contains("position")) {
			position = (Vector3)harg["position"];
		}
		if (harg.Contains("index")) {
			index = (int)harg["index"];
		}
		if (harg.Contains("count")) {
			count = (int)harg["count"];
		}
		if (harg.Contains("interval_time")) {
			interval = (float)harg["interval_time"];
		}
		if (harg.Contains("left_time")) {
			lefttime = (float)harg["left_time"];
		}

		m_pBulletInfo = bullet;
		m_iBulletID = bullet.ID;
		m_pOwner = owner;
		m_pTarget = target;
		m_eButtleType = type;
		m_iGroupIndex = index;
		m_BulletGroupCount = count;
		m_fEffectInvTime = interval;
		// Resetting the previous tick time to zero makes the first interval tick line up with the
		// start of the bullet's life.
		m_fPrevEffectTime = 0.0f;
		m_fLeftTime = lefttime;
		setPosition(position.x, position.y, position.z);

		return true;
	}

	public void _start()
	{
		if (m_pBulletInfo == null || m_pOwner == null) {
			return;
		}

		StartCoroutine(StartBullet());	
	}

	/// <summary>
	/// Every bullet of an owner that is a general moves the sub-battle state from Skill to Bullet.
	/// For its type, it sets the camera to follow the chosen bullet and waits the camera's
	/// quick-move time before the bullet goes live.
	/// </summary>
	IEnumerator StartBullet()
	{
		if (m_eButtleType == BulletMethodType.BulletMethodType_OneLine) {
			// OneLine bullets always face direction 1; the others take the owner's facing.
			setDirection(1);
		} else {
			setDirection(m_pOwner.getDirection());
		}

		float fCameraMoveTime = 0.0f;
		
		if (m_pOwner.isGeneral()) {
			if (BattleManager.Instance.currSubBattleState == SubBattleState.SubBattleState_Skill) {
				BattleManager.Instance.currSubBattleState = SubBattleState.SubBattleState_Bullet;
			}

			if (BattleManager.Instance.currSubBattleState == SubBattleState.SubBattleState_Bullet) {
				if (m_eButtleType == BulletMethodType.BulletMethodType_OneLine || m_eButtleType == BulletMethodType.BulletMethodType_OneColume) {
					// For line and column groups only the first bullet takes the camera, but every
					// bullet in the group waits the same time.
					if (m_iGroupIndex == 1) {
						BattleManager.Instance.CameraFollowObj(this, 0.0f);
					}
					fCameraMoveTime = CameraControl.Instance.getQuickMoveTime();
				} else if (m_eButtleType == BulletMethodType.BulletMethodType_SingleTarget) {
					BattleManager.Instance.CameraFollowObj(this, 0.0f);
					fCameraMoveTime = CameraControl.Instance.getQuickMoveTime();
				} else if (m_eButtleType == BulletMethodType.BulletMethodType_Cyclone) {
					BattleManager.Instance.CameraFollowObj(this, 0.0f);
					fCameraMoveTime = CameraControl.Instance.getQuickMoveTime();
				} else if (m_eButtleType == BulletMethodType.BulletMethodType_LineArrow) {
					// Picks the middle bullet, rounding up: a count of 5 gives 2+1 = 3, and a
					// count of 4 gives 2+0 = 2.
					int iFollowIndex = m_BulletGroupCount / 2 + (m_BulletGroupCount % 2);
					if (m_iGroupIndex == iFollowIndex) {
						BattleManager.Instance.CameraFollowObj(this, 0.0f);
					}
					fCameraMoveTime = CameraControl.Instance.getQuickMoveTime();
				} else {
					BattleManager.Instance.CameraFollowObj(this, 0.0f);
					fCameraMoveTime = CameraControl.Instance.getQuickMoveTime();
				}
			}	
		}

		if (fCameraMoveTime > 0.0f) {
			yield return new WaitForSeconds (fCameraMoveTime);

			// A single-target bullet is re-placed after the wait, since its owner or target may
			// have moved during the camera move.
			if (m_eButtleType == BulletMethodType.BulletMethodType_SingleTarget && owner != null && target != null) {
				Vector3 birthPos = getBulletBirthPos(owner, target, bulletInfo);
				setPosition(birthPos.x, birthPos.y, birthPos.z);
			}
		}

		m_bStart = true;
		
		if (m_pBulletInfo.BirthFx != 0) {
			PlayFx(m_pBulletInfo.BirthFx, false);
		}

		// A moving bullet heads to its start point offset by DX on x and DY on z, with x mirrored
		// when it faces direction 0. A still bullet waits for its effect to finish before it can
		// be destroyed.
		if (m_pBulletInfo.Speed > 0) {
			int dx = m_pBulletInfo.DX;
			int dy = m_pBulletInfo.DY;
			if (getDirection() == 0) {
				dx = -dx;
			}
			if (m_gobPhysics != null) {
				m_gobPhysics.setSpeed(m_pBulletInfo.Speed);
				m_gobPhysics.MoveTo(new Vector3(m_Position.x + dx, m_Position.y, m_Position.z + dy));
			}
			PlayFx(m_pBulletInfo.Fx, true);
			m_bWaitDestory = false;
			m_bSport = true;
		} else {
			PlayFx(m_pBulletInfo.Fx, false);
			m_bWaitDestory = true;
			m_bSport = false;
		}

		InitMotion();
		InitFollow();

		// A still bullet with no effect playing has nothing to show, so it ends at once.
		if (m_pBulletInfo.Speed == 0 && !m_gobFx.isExistAnyFx()) {
			_end();
		}
	}

	protected void InitMotion()
	{
		m_FXMotion = null;
		if (m_gobFx != null) {
			// A valid FXMotion turns the bullet into a moving one that is destroyed right after it
			// ends, even when Speed is zero.
			m_FXMotion = m_gobFx.fxObject.GetComponentInChildren<FXMotion>();
			if (m_FXMotion != null && m_FXMotion.isValid()) {
				m_bWaitDestory = false;
				m_bSport = true;
			}
		}
	}

	protected bool updateMotion()
	{
		if (m_FXMotion == null || !m_FXMotion.isValid()) {
			return false;
		}
		
		m_LastPosition = m_Position;
		Vector3 pos = m_FXMotion.position;
		
		MapStage stage = SceneManager.Instance.getMapStage();
		// The FXMotion gives a world position, which is turned into map space before the grid cell
		// is updated.
		m_Position = stage.worldPos2MapPos(pos);		
		updateMapGrid();

		return true;
	}

	protected void InitFollow()
	{
		if (m_pOwner == null) {
			return;
		}
		// Offset is bullet minus owner and is added to the owner's position later, so the bullet
		// keeps its start offset from the owner.
		m_followOffset = getPosition() - m_pOwner.getPosition();
	}

	protected bool updateFollow()
	{
		if (m_pOwner == null) {
			return false;
		}

		m_LastPosition = m_Position;
		Vector3 pos = m_pOwner.getPosition();
		
		// Keeps the start offset, so the bullet moves rigidly with its owner.
		m_Position = pos + m_followOffset;
		updateMapGrid();
		updateWorldPosition();

		return true;
	}

	public void _end()
	{	
		// Guarded so arrival, end of effect, lifetime, leaving the map and the target cap can each
		// call this without playing the end effect twice.
		if (m_bEnd) {
			return;
		}
		m_bEnd = true;
		
		if (m_pBulletInfo != null) {
			if (!m_pBulletInfo.Break && m_pBulletInfo.Speed == 0 && m_FXMotion == null) {
				m_bWaitDestory = true;
			}
			if (m_pBulletInfo.EndFx != 0) {
				updateWorldPosition();
				// A Break bullet removes its running effects before the end effect plays;
				// otherwise they keep playing beside it.
				if (m_gobFx != null && m_pBulletInfo.Break) {
					m_gobFx.removeAllFx();
				}
				PlayFx(m_pBulletInfo.EndFx, false);
				m_bWaitDestory = true;
			}
		}
	}

	public override void setDestory()
	{
		base.setDestory();

		if (m_pOwner != null && m_pOwner.isGeneral()) {
			// Only the bullet the camera follows, or the last one in its group, gives the
			// sub-battle state back to Battle.
			if (BattleManager.Instance.IsCameraFollowObj(this) || m_iGroupIndex == m_BulletGroupCount) {
				if (BattleManager.Instance.currSubBattleState == SubBattleState.SubBattleState_Bullet) {
					BattleManager.Instance.currSubBattleState = SubBattleState.SubBattleState_Battle;
				}
			}
		}
	}

	public override void OnArrived()
	{
		_end();
	}
	public void OnEndFx()
	{
		_end();
	}

	/// <summary>
	/// Called once per update while the bullet is active. For a moving bullet, m_LastGrid starts at
	/// (0,0), so the first check fires unless the bullet starts in cell (0,0). For a still bullet
	/// with m_checkTime 0.3 and frames of 0.1 s, the first call fires, then every third frame, with
	/// the remainder carried over.
	/// </summary>
	public bool isCastSpell()
	{
		if (m_bSport) {
			MapStage.Point2 curGrid = getGrid();
			if (m_LastGrid != curGrid) {
				m_LastGrid = curGrid;
				return true;
			}
		} else {
			m_execTime += Time.deltaTime;
			if (m_execTime >= m_checkTime) {
				m_execTime -= m_checkTime;
				return true;
			}
		}
		return false;
	}

	public override void doUpdate()
	{
		if (!m_bStart) {
			return;
		}

		// Once ended, the bullet no longer moves or hits. It is destroyed right away, or as soon
		// as its effects are gone.
		if (m_bEnd) {
			if ((!m_bWaitDestory) ||
				m_gobFx == null ||
			    !m_gobFx.isExistAnyFx())
			{
				setDestory();
			}	
			return;
		}
		
		if (m_pBulletInfo.Follow) {
			updateFollow();		
		} else {
			// Base physics moves the bullet only when no valid FXMotion drives it.
			if (!updateMotion()) {
				base.doUpdate();
			}	
		}
		
		bool cond = false;
		if (m_fEffectInvTime > 0.0f) {
			float cur = m_time + Time.deltaTime;
			// The first frame always ticks. Later ticks need m_time plus this frame's delta minus
			// the last tick time to reach the interval. With interval 0.5 and frames of 0.1 s,
			// ticks fall at m_time 0, then about 0.4, then about 0.9.
			if (m_time == 0.0f || (cur - m_fPrevEffectTime) >= m_fEffectInvTime) {
				cond = true;
				m_HurtObjList.Clear();
				m_fPrevEffectTime = m_time;
			} else {
				cond = false;
			}
		} else {
			cond = isCastSpell();
		}
		
		m_time += Time.deltaTime;
		// The effect window uses m_time after this frame's delta. An Effect_ETime of zero means
		// the window never closes, and a tick that falls outside the window is dropped.
		if (m_time > m_pBulletInfo.Effect_STime) {
			if (m_pBulletInfo.Effect_ETime == 0.0f || m_time < m_pBulletInfo.Effect_ETime) {
				if (cond) {
					cast_spell();
				}
			}
		}
		
		if (m_fLeftTime > 0.0f) {
			if (m_time >= m_fLeftTime) {
				_end();
			} 
		}
		
		MapStage stage = SceneManager.Instance.getMapStage();
		MapStage.RangePos range = stage.getMapRange();
		
		Vector3 pos = getPosition();
		// Map range y1..y2 is checked against the bullet's z, so leaving the map on x or z ends
		// it.
		if (pos.x < range.x1 || pos.x > range.x2 ||
		    pos.z < range.y1 || pos.z > range.y2)
		{
			_end();
		}
		
	}

	public void cast_spell()
	{
		if (m_pBulletInfo == null) {
			return;
		}
		if (!m_pBulletInfo.isExistEffect()) {
			return;
		}
		
		MovableObject obj = null;
		List<MovableObject> objList = getTargets();
		for (int i = 0; i < objList.Count; i++) {
			obj = objList[i];
			// The GUID is stored before the hit roll, so a miss also counts toward nTargetNum and
			// blocks another try at that target.
			if (m_HurtObjList.ContainsKey(obj.getGUID())) {
				continue;
			}
			// 增加子弹的目标，避免重复的击中一个目标；
			m_HurtObjList[obj.getGUID()] = obj;
			
			bool bHit = true;
			// Only soldier owners roll to hit. A target that dodges parries only if it is idle or
			// already parrying.
			if (m_pOwner.isSoldier()) {
				bHit = SkillProxy.isHit(m_pOwner, obj);
				if (!bHit) {
					if (obj.getState() == GOBDefine.OBJ_STATE_IDLE || obj.getState() == GOBDefine.OBJ_STATE_PARRY) {
						obj.setAction(GOBDefine.OBJ_ACTION_PARRY);
					}
				}
			}
			if (bHit) {
				int Oldhp = obj.getAttr((uint)GOBAttrType.Type_hp);
				for (int j = 0; j < m_pBulletInfo.Effects.Length; j++) {
					EffectInfo effect = m_pBulletInfo.Effects[j];
					if (effect == null || effect.Effect_Type == 0) {
						continue;
					}
					SkillEffect skillEffect = new SkillEffect();
					skillEffect.setEffect(this, obj, effect);
					EffectManager.Instance.ExecEffect(skillEffect);
				}
				int Newhp = obj.getAttr((uint)GOBAttrType.Type_hp);
				// Hit feedback also plays when HP is at or below zero after the effects, even with
				// no HP drop. Damage shown is old HP minus new HP.
				if (Oldhp > Newhp || Newhp <= 0) {
					obj.setAttacker(m_pOwner);			
					obj.PlayFx(m_pBulletInfo.Hurt_Fx, false);
					obj.PlayDamageFx(9999, Oldhp - Newhp);
					obj.PlaySound(m_pBulletInfo.Hurt_Sound, false);
					obj.PlayVelocity(m_pBulletInfo.Hurt_Result);
					if (Newhp <= 0) {
						obj.checkBreak();
						obj.setAction(GOBDefine.OBJ_ACTION_DEATH);
						if (obj.isGeneral()) {
							obj.BlockAnim(0.0f);
						} else {
							obj.BlockAnim(0.15f);
						}
					} else if (Newhp < Oldhp && m_pBulletInfo.Hurt_Ani > 0) {
						obj.checkBreak();
						obj.setNextAnim(m_pBulletInfo.Hurt_Ani);
						obj.setAction(GOBDefine.OBJ_ACTION_DAMAGE);
						obj.BlockAnim(0.15f);
					}
					
					// With GeneralEnd set to 1, hitting a general ends the bullet and stops this
					// pass.
					if (m_pBulletInfo.GeneralEnd == 1 && obj.isGeneral())
					{
						_end();
						break;
					}
				}
			}
			// Reaching the target cap ends a bullet that has no interval. An interval bullet only
			// stops this tick, since its hurt list is cleared on the next one.
			if (m_HurtObjList.Count >= m_pBulletInfo.nTargetNum) {
				if (m_fEffectInvTime <= 0.0f) {
					_end();
				}
				break;
			}
		}
	}
	
	// 获取子弹当前命中目标
	public List <MovableObject> getTargets ()
	{
		List <MovableObject> objList = new List<MovableObject>();
		if (m_pBulletInfo == null) {
			return objList;
		}
		MapStage stage = SceneManager.Instance.getMapStage();
		if (stage == null) {
			return objList;
		}
		List <MovableObject> VisitObjList = new List<MovableObject>();
		// Scans object lists instead of grid cells when BodySizeX is -1 (no area limit) or when
		// the box has at least as many cells as there are objects. For example, a 3×2 box with 5
		// objects scans the lists.
		if (m_pBulletInfo.BodySizeX == -1 || (m_pBulletInfo.BodySizeX * m_pBulletInfo.BodySizeY) >= GOBManager.Instance.getObjCount()) {
			if ((m_pBulletInfo.nTargetType & (int)TargetType.TargetType_Self) != 0) {
				VisitObjList.Add(m_pOwner);
			}
			if ((m_pBulletInfo.nTargetType & (int)TargetType.TargetType_SelfNpc) != 0) {
				List <MovableObject> allySoldierList = GOBManager.Instance.getSoldierList(m_pOwner);
				VisitObjList.AddRange(allySoldierList);
			}
			if ((m_pBulletInfo.nTargetType & (int)TargetType.TargetType_Enemy) != 0) {
				MovableObject enemyObj = GOBManager.Instance.getEnemyPlayer(m_pOwner);
				if (enemyObj != null && !enemyObj.buffProxy.isShenDun()) {
					VisitObjList.Add(enemyObj);
				}
			}
			if ((m_pBulletInfo.nTargetType & (int)TargetType.TargetType_EnemyNpc) != 0) {
				List<MovableObject> soldierList = GOBManager.Instance.getEnemySoldierList(m_pOwner);
				VisitObjList.AddRange(soldierList);
			}
			Vector3 bulletPos = getPosition();
			MapStage.Point2 cell = getGrid();
			foreach(MovableObject tObj in VisitObjList) {
				if (tObj == null || tObj.isDeath() || tObj.isReinGeneral()) {
					continue;
				}
				if (m_pBulletInfo.BodySizeX != -1) {
					Vector3 objPos = tObj.getPosition();
					// A box half-size is the body size halved, times 128 on x and 80 on z; for
					// example, BodySizeX 3 gives ±192 on x.
					if (Math.Abs(bulletPos.x - objPos.x) > (m_pBulletInfo.BodySizeX / 2.0f * 128.0f) ||
					    Math.Abs(bulletPos.z - objPos.z) > (m_pBulletInfo.BodySizeY / 2.0f * 80.0f)) {
						continue;
					}
				}
				// A general casting a skill can't be hit on this path, even as the owner.
				if (tObj.isGeneral() && tObj.isSkillCasting()) {
					continue;
				}
				objList.Add(tObj);
			}
		} else {
			int dx = 0;
			int dy = 0;
			Vector3 bulletPos = getPosition();
			MapStage.Point2 cell = getGrid();
			MapStage.Point2 cell2 = new MapStage.Point2();
			// Cells spread out from the bullet's cell, with odd offsets on one side and even
			// offsets on the other. For i = 0,1,2,3, facing 1 gives x offsets 0,-1,+1,-2. Facing 0
			// gives 0,+1,-1,+2, because C# keeps the sign on / and %. j always steps the same way
			// on y: 0,-1,+1,-2.
			for (int i = 0; i <= m_pBulletInfo.BodySizeX; i++) {
				for (int j = 0; j <= m_pBulletInfo.BodySizeY; j++) {
					if (getDirection() == 0) {
						dx = -i;
					} else {
						dx = i;
					}
					dy = j;
					if ((dx % 2) != 0) {
						cell2.x = cell.x - ((dx / 2) + (dx % 2));
					} else {
						cell2.x = cell.x + ((dx / 2) + (dx % 2));
					}
					if ((dy % 2) != 0) {
						cell2.y = cell.y - ((dy / 2) + (dy % 2));
					} else {
						cell2.y = cell.y + ((dy / 2) + (dy % 2));
					}
					MovableObject tObj = stage.getGridObj(cell2);
					if (tObj == null || tObj.isDeath()) {
						continue;
					}
					Vector3 objPos = tObj.getPosition();
					if (Math.Abs(bulletPos.x - objPos.x) > (m_pBulletInfo.BodySizeX / 2.0f * 128.0f) ||
					    Math.Abs(bulletPos.z - objPos.z) > (m_pBulletInfo.BodySizeY / 2.0f * 80.0f)) {
						continue;
					}
					// One object on several cells can be listed more than once; cast_spell's hurt
					// list skips the repeats.
					VisitObjList.Add(tObj);
				}				
			}
			foreach(MovableObject tObj in VisitObjList) {
				if (tObj == null || tObj.isDeath() || tObj.isReinGeneral()) {
					continue;
				}
				bool bHit = false;
				if (((int)m_pBulletInfo.nTargetType & (int)TargetType.TargetType_Self) != 0 && tObj == m_pOwner) {
					bHit = true;
				}
				// 判断是否包含同阵营的
				if (((int)m_pBulletInfo.nTargetType & (int)TargetType.TargetType_SelfNpc) != 0 && tObj != m_pOwner && tObj.getCamp() == m_pOwner.getCamp()) {
					bHit = true;
				}
				// 判断是否包含别的将领的
				if (((int)m_pBulletInfo.nTargetType & (int)TargetType.TargetType_Enemy) != 0) {
					MovableObject enemyObj = GOBManager.Instance.getEnemyPlayer(m_pOwner);
					if (enemyObj != null && tObj == enemyObj && !enemyObj.buffProxy.isShenDun()) {
						bHit = true;
					}
				}
				if (((int)m_pBulletInfo.nTargetType & (int)TargetType.TargetType_EnemyNpc) != 0) {
					MovableObject enemyObj = GOBManager.Instance.getEnemyPlayer(m_pOwner);
					// EnemyNpc covers anything of another camp except the enemy player, whose
					// shield is checked only under Enemy.
					if (tObj != enemyObj && tObj.getCamp() != m_pOwner.getCamp()) {
						bHit = true;
					}
				}
				if (tObj.isGeneral() && tObj.isSkillCasting()) {
					continue;
				}
				
				if (bHit) {
					objList.Add(tObj);
				}
			}
		}
		return objList;
	}
	
	// 显示直接执行
	public void cast_spell(FXCollider collider)
	{
		// Uses the same effect window as doUpdate. Both end codes, cap reached and general hit,
		// end the bullet.
		if (m_time > m_pBulletInfo.Effect_STime) {
			if (m_pBulletInfo.Effect_ETime == 0.0f || m_time < m_pBulletInfo.Effect_ETime) {
				int ret = cast_spell(m_pOwner, bulletInfo, collider, m_HurtObjList);
				if (ret == 1) {
					_end();
				} else if (ret == 2) {
					_end();
				}
			}
		}	
	}

	/// <summary>
	/// Return codes: -1 means nothing was done, because an input is missing, the collider is off,
	/// there are no effects, or the hurt list is already full. 0 means every target was handled
	/// under the cap, 1 means the cap was reached, and 2 means a general was hit with GeneralEnd
	/// set. Effects name the owner as their source, not a bullet.
	/// </summary>
	public static int cast_spell(MovableObject pOwner, BulletInfo bulletInfo, FXCollider collider, Dictionary<ulong, MovableObject> hurtList)
	{
		if (pOwner == null || bulletInfo == null) {
			return -1;
		}
		if (collider == null || !collider.isEnable()) {
			return -1;
		}
		if (!bulletInfo.isExistEffect()) {
			return -1;
		}
		if (hurtList != null && hurtList.Count >= bulletInfo.nTargetNum) {
			return -1;
		}
		
		int count = 0;
		MovableObject hitObj = null;
		List <MovableObject> objList = getTargets(pOwner, bulletInfo, collider);
		for (int i = 0; i < objList.Count; i++) {
			hitObj = objList[i];	
			if (hurtList != null) {
				if (hurtList.ContainsKey(hitObj.getGUID())) {
					continue;
				}
				// 增加子弹的目标，避免重复的击中一个目标；
				hurtList[hitObj.getGUID()] = hitObj;
				// With a hurt list, the count includes targets hit on earlier calls; without one,
				// it counts only this call's targets.
				count = hurtList.Count;
			} else {
				count++;
			}
			bool bHit = true;
			if (pOwner.isSoldier()) {
				bHit = SkillProxy.isHit(pOwner, hitObj);
				if (!bHit) {
					if (hitObj.getState() == GOBDefine.OBJ_STATE_IDLE || hitObj.getState() == GOBDefine.OBJ_STATE_PARRY) {
						hitObj.setAction(GOBDefine.OBJ_ACTION_PARRY);
					}
				}
			}
			if (bHit) {
				int Oldhp = hitObj.getAttr((uint)GOBAttrType.Type_hp);
				for (int j = 0; j < bulletInfo.Effects.Length; j++) {
					EffectInfo effect = bulletInfo.Effects[j];
					if (effect == null || effect.Effect_Type == 0) {
						continue;
					}
					SkillEffect skillEffect = new SkillEffect();
					skillEffect.setEffect(pOwner, hitObj, effect);
					EffectManager.Instance.ExecEffect(skillEffect);
				}
				int Newhp = hitObj.getAttr((uint)GOBAttrType.Type_hp);
				// Unlike the instance cast_spell, feedback here needs an actual HP drop.
				if (Oldhp > Newhp) {
					hitObj.setAttacker(pOwner);			
					hitObj.PlayFx(bulletInfo.Hurt_Fx, false);
					hitObj.PlayDamageFx(9999, Oldhp - Newhp);
					hitObj.PlaySound(bulletInfo.Hurt_Sound, false);
					hitObj.PlayVelocity(bulletInfo.Hurt_Result);
					if (Newhp <= 0) {
						hitObj.checkBreak();
						hitObj.setAction(GOBDefine.OBJ_ACTION_DEATH);
						if (hitObj.isGeneral()) {
							hitObj.BlockAnim(0.0f);
						} else {
							hitObj.BlockAnim(0.15f);
						}
					} else if (Newhp < Oldhp && bulletInfo.Hurt_Ani > 0) {
						hitObj.checkBreak();
						hitObj.setNextAnim(bulletInfo.Hurt_Ani);
						hitObj.setAction(GOBDefine.OBJ_ACTION_DAMAGE);
						hitObj.BlockAnim(0.15f);
					}

					if (bulletInfo.GeneralEnd == 1 && hitObj.isGeneral())
					{
						return 2;
					}
				}
			}
			if (count >= bulletInfo.nTargetNum) {
				return 1;
			}
		}
		return 0;
	}
	
	// OBB检测伤害
	public static List <MovableObject> getTargets(MovableObject pOwner, BulletInfo bulletInfo, FXCollider collider)
	{
		MovableObject hitObj = null;
		List <MovableObject> objList = new List<MovableObject>();
		if (pOwner == null || bulletInfo == null) {
			return objList;
		}
		if (collider == null || !collider.isEnable()) {
			return objList;
		}
		MapStage stage = SceneManager.Instance.getMapStage();
		if (stage == null) {
			return objList;
		}
		// Samples the collider's world bounds every 0.4 on x and 0.25 on z at height 0, each
		// turned into a map position. An object covering several samples is added once per sample.
		for (float x = collider.bounds.min.x; x <= collider.bounds.max.x; x += 0.4f) {
			for (float z = collider.bounds.min.z; z <= collider.bounds.max.z; z += 0.25f) {
				Vector3 lPos = new Vector3(x, 0, z);
				Vector3 mPos = stage.worldPos2MapPos(lPos);
				hitObj = stage.getPosObj(mPos);
				if (hitObj != null && !hitObj.isDeath() && !hitObj.isReinGeneral())
				{
					bool bHit = false;
					if ((((int)bulletInfo.nTargetType & (int)TargetType.TargetType_Self) != 0) &&
						(hitObj == pOwner)) {
						bHit = true;
					}
					// 判断是否包含同阵营的
					if ((((int)bulletInfo.nTargetType & (int)TargetType.TargetType_SelfNpc) != 0) &&
						(hitObj != pOwner) && (hitObj.getCamp() == pOwner.getCamp())) {
						bHit = true;
					}
					// 判断是否包含别的将领的
					if ((((int)bulletInfo.nTargetType & (int)TargetType.TargetType_Enemy) != 0)) {
						MovableObject enemyObj = GOBManager.Instance.getEnemyPlayer(pOwner);
						if (enemyObj != null) {
							if (hitObj == enemyObj && !enemyObj.buffProxy.isShenDun()) {
								bHit = true;
							}
						}
					}
					if ((((int)bulletInfo.nTargetType & (int)TargetType.TargetType_EnemyNpc) != 0)) {
						MovableObject enemyObj = GOBManager.Instance.getEnemyPlayer(pOwner);
						if (hitObj != enemyObj) {
							if (hitObj.getCamp() != pOwner.getCamp()) {
								bHit = true;
							}
						}
					}
					// A general casting a skill cannot be hit, except by its own bullet through
					// TargetType_Self.
					if (hitObj != pOwner && hitObj.isGeneral() && hitObj.isSkillCasting()) {
						bHit = false;
					}

					if (bHit) {
						objList.Add(hitObj);
					}
				}
			}
		}
		return objList;
	}

	/// <summary>
	/// Birth types: 1 is the owner, 2 is the fixed point (birthX, 0, birthY), 3 is the enemy
	/// player, 4 is an assembled enemy soldier or else the enemy player, and 5 is the target. Any
	/// other type, or a missing anchor, gives the zero vector.
	/// </summary>
	public static Vector3 getBulletBirthPos(MovableObject owner, MovableObject target, BulletInfo bulletInfo)
	{
		int nBirthType = bulletInfo.birthType;
		int posX = bulletInfo.birthX;
		int posY = bulletInfo.birthY;

		Vector3 pos = Vector3.zero;
		MovableObject tObj = null;

		if (nBirthType == 1) {
			tObj = owner;
		} else if (nBirthType == 2) {			
			pos.x = posX;
			pos.y = 0;
			pos.z = posY;			
		} else if (nBirthType == 3) {
			tObj = GOBManager.Instance.getEnemyPlayer(owner);
		} else if (nBirthType == 4) {
			tObj = GOBManager.Instance.getAssembleEnemySoldier(owner);
			if (tObj == null) {
				tObj = GOBManager.Instance.getEnemyPlayer(owner);
			}
		} else if (nBirthType == 5) {
			tObj = target;
		}
		
		if (tObj != null) {
			Vector3 tPos = tObj.getPosition();
			// The x offset is mirrored by the anchor's facing, and birthY lifts y while z is
			// copied. An anchor at (100,0,50) facing 0, with birthX 30 and birthY 20, gives
			// (70,20,50).
			if (tObj.getDirection() == 0) {				
				pos.x = tPos.x - posX;				
			} else {
				pos.x = tPos.x + posX;
			}		
			pos.y = tPos.y + posY;
			pos.z = tPos.z;
		}
		
		return pos;
	}
	

}
