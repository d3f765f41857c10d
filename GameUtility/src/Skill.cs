/*
 * Fires bullets for skills and manages the components of prefab-based bullets. createBullet reads
 * BulletInfo.Method as an underscore-separated string whose first field selects a
 * BulletMethodType. It either builds one plain bullet or hands off to a per-type handler that
 * places one or more bullets through create_SingleBullet. Handlers that repeat fire the first shot
 * at once and queue the rest in the BulletEmission singleton, so its Update must run each frame
 * for the later shots to appear. bullet_custom, bullet_hurt and bullet_motion are scene components
 * for prefab bullets, hit animations and straight-line motion clips.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Record of a pending repeated emission. iIndex is the 1-based number of the next shot and iCount
/// is the total. fPassTime builds up toward fIntervalTime, which is in seconds.
/// </summary>
public class BulletEmission_Info
{
	public MovableObject owner;
	public MovableObject target;
	public BulletMethodType methodType;
	public int iSkillID;
	public int iBulletID;
	public float fPassTime;
	public float fIntervalTime;
	public Vector3 pos = Vector3.zero;
	public int iCount = 1;
	public int iIndex = 1;
}

public class BulletEmission
{
	/// <summary>
	/// Shared queue of pending emissions. Update fires them and removes finished ones; Clear drops
	/// them all without firing.
	/// </summary>
	protected List<BulletEmission_Info> m_BulletEmissionList;

	private BulletEmission()
	{
		m_BulletEmissionList = new List<BulletEmission_Info>();
	}
	private static BulletEmission instance = null;
	/// <summary>
	/// Created lazily on first access with no locking, so every caller shares one queue.
	/// </summary>
	public static BulletEmission Instance
	{
		get {
			if (instance == null)
			{
				instance = new BulletEmission();
			}
			return instance;
		}
	}
	
	public void Clear()
	{
		m_BulletEmissionList.Clear();
	}

	private void AddBulletEmission(BulletEmission_Info emissionInfo)
	{
		m_BulletEmissionList.Add(emissionInfo);
	}

	/// <summary>
	/// Each entry fires at most one shot per call, however large Time.deltaTime is. The shot is
	/// routed by methodType, and any type other than SingleTarget or LineArrow goes to
	/// emissionSingleBullet.
	/// </summary>
	public void Update()
	{
		for (int i=0; i< m_BulletEmissionList.Count; ++i)
		{
			BulletEmission_Info emInfo = m_BulletEmissionList[i];
			emInfo.fPassTime += Time.deltaTime;
			if (emInfo.fPassTime >= emInfo.fIntervalTime)
			{
				// Subtracting, rather than resetting to zero, keeps the overshoot. With an
				// interval of 0.2, a pass time of 0.15 plus a 0.1 frame gives 0.25, so the entry
				// fires and carries 0.05 forward.
				emInfo.fPassTime -= emInfo.fIntervalTime;
				if (emInfo.methodType == BulletMethodType.BulletMethodType_SingleTarget)
				{
					emissionSingleTargetBullet(emInfo);
				}
				else if (emInfo.methodType == BulletMethodType.BulletMethodType_LineArrow)
				{
					emissionLineArrowBullet(emInfo);
				}
				else
				{
					emissionSingleBullet(emInfo);
				}

				// The index advances even when the emission method returned false, so a skipped
				// shot still counts. With iCount 3 and iIndex starting at 2, shots 2 and 3 fire,
				// and the entry is removed when iIndex reaches 4.
				emInfo.iIndex++;
				if (emInfo.iIndex > emInfo.iCount)
				{
					m_BulletEmissionList.Remove(emInfo);
					// Remove shifts later entries down by one, so the loop steps back to visit the
					// entry that now fills this slot.
					i--;
				}
			}
		}
	}

	/// <summary>
	/// Returns false only when owner or info is null. An empty Method or "0" creates one bullet of
	/// type BulletMethodType_NULL at pos; anything else goes through createBullet_Method, and true
	/// is returned whatever the handler does.
	/// </summary>
	public bool createBullet(MovableObject owner, MovableObject target, Vector3 pos, BulletInfo info)
	{
		if (owner == null || info == null)
		{
			return false;
		}

		if (info.Method != string.Empty && info.Method != "0")
		{
			// The first field must be numeric, because createBullet_Method converts it with
			// Convert.ToInt32, which throws FormatException otherwise.
			string [] cGroup = info.Method.Split('_');
			if (cGroup.Length < 1)
			{
				return false;
			}
		
			createBullet_Method(owner, target, pos, info, cGroup);

			return true;
		}

		// The Hashtable carries per-bullet options to Bullet.setBullet. Here only the type and
		// position are given.
		Hashtable harg = new Hashtable ();
		harg.Add ("type", BulletMethodType.BulletMethodType_NULL);
		harg.Add ("position", pos);
		create_SingleBullet (owner, target, info, harg);

		return true;
	}

	
	/// <summary>
	/// Returns null only when owner is null; info must be non-null because its Name is read. Each
	/// bullet gets a fresh GUID from Counter and is registered with GOBManager.
	/// </summary>
	public Bullet create_SingleBullet(MovableObject owner, MovableObject target, BulletInfo info, Hashtable harg)
	{
		if (owner == null)
		{
			return null;
		}
        
		Bullet bullet = Bullet.Create();
		bullet.setGUID(Counter.NEW_OBJ_GUID());
		bullet.setName(info.Name);
		bullet.setBullet(info, owner, target, harg);
		GOBManager.Instance.addBullet(bullet);

		return bullet;
	}

	/// <summary>
	/// Handler results are ignored, and a type matching none of these branches creates nothing, yet
	/// true is still returned.
	/// </summary>
	private bool createBullet_Method(MovableObject owner, MovableObject target, Vector3 pos, BulletInfo info, string [] arg)
	{
		BulletMethodType methodType = (BulletMethodType)Convert.ToInt32(arg[0]);
		if (methodType == BulletMethodType.BulletMethodType_OneLine)
		{
			createBullet_OneLine(owner, target, pos, info, arg);
		}
		else if (methodType == BulletMethodType.BulletMethodType_OneColume)
		{
			createBullet_OneColume(owner, target, pos, info, arg);
		}
		else if (methodType == BulletMethodType.BulletMethodType_SingleTarget)
		{
			createBullet_SingleTarget(owner, target, pos, info, arg);
		}
		else if (methodType == BulletMethodType.BulletMethodType_Cyclone)
		{
			createBullet_Cyclone(owner, target, pos, info, arg);
		}
		else if (methodType == BulletMethodType.BulletMethodType_LineArrow)
		{
			createBullet_LineArrow(owner, target, pos, info, arg);
		}
		else if (methodType == BulletMethodType.BulletMethodType_Custom)
		{
			createBullet_Custom(owner, target, pos, info, arg);
		}
		else if (methodType == BulletMethodType.BulletMethodType_Follow)
		{
			createBullet_Follow(owner, target, pos, info, arg);
		}

		return true;
	}

	/// <summary>
	/// arg[1] names a prefab under the "Buttle/" resource folder. The copy is instantiated at the
	/// origin with no parent, and pos becomes the bullet_custom birth position. A prefab lacking
	/// that component is still instantiated, and true is returned.
	/// </summary>
	private bool createBullet_Custom(MovableObject owner, MovableObject target, Vector3 pos, BulletInfo info, string [] arg)
	{
		if (arg.Length < 2)
		{
			return false;
		}
		
		string customName = arg[1];
		string path = "Buttle/" + customName;
		GameObject customObj = ResourceManager.Load(path, typeof(GameObject)) as GameObject;
		if (customObj == null)
		{
			return false;
		}

		GameObject obj = UnityEngine.Object.Instantiate (customObj, Vector3.zero, Quaternion.identity) as GameObject;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.transform.localRotation = Quaternion.identity;

		bullet_custom customBullet = obj.GetComponent <bullet_custom>();
		if (customBullet != null)
		{
			customBullet.setBullet(info, owner, target, pos);
		}

		return true;
	}

	/// <summary>
	/// Places up to five bullets in a row along x at the map's y1 edge. arg[1] is the integer
	/// spacing and arg[2] is the count.
	/// </summary>
	private bool createBullet_OneLine(MovableObject owner, MovableObject target, Vector3 pos, BulletInfo info, string [] arg)
	{
		if (arg.Length < 3)
		{
			return false;
		}

		BulletMethodType methodType = (BulletMethodType)Convert.ToInt32(arg[0]);
		float fStep = Convert.ToInt32(arg[1]);
		int iCount = Convert.ToInt32(arg[2]);

		// Integer division gives half the row width. For example, a count of 5 with spacing 2
		// gives 2 * 2 = 4; a count of 4 gives the same.
		float fAllStep = (iCount / 2) * fStep;

		MapStage mapStage = SceneManager.Instance.getMapStage();
		// Clamps the centre so the outermost bullets stay inside the map. With x1 0, x2 20, pos.x
		// 2 and fAllStep 4, Max(4, 2) = 4 and Min(16, 4) = 4, so bullets land at x 4, 2, 6, 0, 8.
		float fMinX = System.Math.Max(mapStage.getMapRange().x1 + fAllStep, pos.x);
		fMinX = System.Math.Min(mapStage.getMapRange().x2 - fAllStep, fMinX);
		float fZ = mapStage.getMapRange().y1; 
		// The offsets run centre first and then alternate outward, so any count fills
		// symmetrically from the middle. Counts above five are capped by the length of the array.
		int [] buf = new int[5]{0, -1, 1, -2, 2};
		for (int i=0; i<iCount && i<buf.Length; ++i)
		{
			Vector3 startPos = new Vector3((fMinX + buf[i] * fStep), pos.y, fZ);
			Hashtable harg = new Hashtable ();
			harg.Add ("type", methodType);
			harg.Add ("position", startPos);
			harg.Add ("index", i+1);
			harg.Add ("count", iCount);
			create_SingleBullet (owner, target, info, harg);
		}

		return true;
	}

	/// <summary>
	/// Same layout as createBullet_OneLine, but the column runs along z between the map's y1 and
	/// y2, at the caller's x.
	/// </summary>
	private bool createBullet_OneColume(MovableObject owner, MovableObject target, Vector3 pos, BulletInfo info, string [] arg)
	{
		if (arg.Length < 3)
		{
			return false;
		}
		
		BulletMethodType methodType = (BulletMethodType)Convert.ToInt32(arg[0]);
		float fStep = Convert.ToInt32(arg[1]);
		int iCount = Convert.ToInt32(arg[2]);

		float fAllStep = (iCount / 2) * fStep;
		
		MapStage mapStage = SceneManager.Instance.getMapStage();
		float fMinZ = System.Math.Max(mapStage.getMapRange().y1 + fAllStep, pos.z);
		fMinZ = System.Math.Min(mapStage.getMapRange().y2 - fAllStep, fMinZ);
		float fX = pos.x; 
		int [] buf = new int[5]{0, -1, 1, -2, 2};
		for (int i=0; i<iCount && i<buf.Length; ++i)
		{
			Vector3 startPos = new Vector3(fX, pos.y, (fMinZ + buf[i] * fStep));
			Hashtable harg = new Hashtable ();
			harg.Add ("type", methodType);
			harg.Add ("position", startPos);
			harg.Add ("index", i+1);
			harg.Add ("count", iCount);
			create_SingleBullet (owner, target, info, harg);
		}

		return true;
	}

	/// <summary>
	/// arg[1] is the gap between shots in milliseconds and arg[2] is the shot count. For example,
	/// fields 200 and 3 give 0.2 s and three shots. The first shot is created at once with index 1.
	/// </summary>
	private bool createBullet_SingleTarget(MovableObject owner, MovableObject target, Vector3 pos, BulletInfo info, string [] arg)
	{
		if (arg.Length < 3)
		{
			return false;
		}

		BulletMethodType methodType = (BulletMethodType)Convert.ToInt32(arg[0]);
		float fIntervalTime = Convert.ToInt32(arg[1]) / 1000f;
		int iCount = Convert.ToInt32(arg[2]);
		
		Hashtable harg = new Hashtable ();
		harg.Add ("type", methodType);
		harg.Add ("position", pos);
		harg.Add ("index", 1);
		harg.Add ("count", iCount);
		create_SingleBullet (owner, target, info, harg);

		if (iCount > 1)
		{
			// The later shots are queued only when the owner has a current skill ID above zero;
			// otherwise only the first bullet exists. No target is stored, because
			// emissionSingleTargetBullet searches for a new one on every shot.
			int iSkillID = owner.getCurSkillID();
			if (iSkillID > 0)
			{
				BulletEmission_Info emInfo = new BulletEmission_Info();
				emInfo.owner = owner;
				emInfo.methodType = methodType;
				emInfo.pos = pos;
				emInfo.iSkillID = iSkillID;
				emInfo.iBulletID = info.ID;
				emInfo.fIntervalTime = fIntervalTime;
				emInfo.iCount = iCount;
				emInfo.iIndex = 2;
				
				AddBulletEmission(emInfo);
				
			}
		}

		return true;
	}

	private bool createBullet_Cyclone(MovableObject owner, MovableObject target, Vector3 pos, BulletInfo info, string [] arg)
	{
		if (arg.Length < 3)
		{
			return false;
		}
		
		BulletMethodType methodType = (BulletMethodType)Convert.ToInt32(arg[0]);
		float fRadius = Convert.ToInt32(arg[1]);
		int iCount = Convert.ToInt32(arg[2]);
		
		return true;
	}

	/// <summary>
	/// Works like createBullet_SingleTarget, except that the original target is stored. The later
	/// shots are built directly from it at the same pos.
	/// </summary>
	private bool createBullet_LineArrow(MovableObject owner, MovableObject target, Vector3 pos, BulletInfo info, string [] arg)
	{
		if (arg.Length < 3)
		{
			return false;
		}
		
		BulletMethodType methodType = (BulletMethodType)Convert.ToInt32(arg[0]);
		float fIntervalTime = Convert.ToInt32(arg[1]) / 1000f;
		int iCount = Convert.ToInt32(arg[2]);
		
		Hashtable harg = new Hashtable ();
		harg.Add ("type", methodType);
		harg.Add ("position", pos);
		harg.Add ("index", 1);
		harg.Add ("count", iCount);
		create_SingleBullet (owner, target, info, harg);
		
		if (iCount > 1)
		{
			int iSkillID = owner.getCurSkillID();
			if (iSkillID > 0)
			{
				BulletEmission_Info emInfo = new BulletEmission_Info();
				emInfo.owner = owner;
				emInfo.target = target;
				emInfo.methodType = methodType;
				emInfo.pos = pos;
				emInfo.iSkillID = iSkillID;
				emInfo.iBulletID = info.ID;
				emInfo.fIntervalTime = fIntervalTime;
				emInfo.iCount = iCount;
				emInfo.iIndex = 2;
				
				AddBulletEmission(emInfo);
				
			}
		}
		
		return true;
	}

	/// <summary>
	/// Creates one bullet and queues nothing. Unlike the other handlers, arg[1] is a lifetime and
	/// arg[2] an interval, both in milliseconds, and both are passed to the bullet in seconds.
	/// </summary>
	private bool createBullet_Follow(MovableObject owner, MovableObject target, Vector3 pos, BulletInfo info, string [] arg)
	{
		if (arg.Length < 3)
		{
			return false;
		}
		
		BulletMethodType methodType = (BulletMethodType)Convert.ToInt32(arg[0]);
		float fLeftTime = Convert.ToInt32(arg[1]) / 1000f;
		float fIntervalTime = Convert.ToInt32(arg[2]) / 1000f;
	
		Hashtable harg = new Hashtable ();
		harg.Add ("type", methodType);
		harg.Add ("position", pos);
		harg.Add ("interval_time", fIntervalTime);
		harg.Add ("left_time", fLeftTime);	
		create_SingleBullet (owner, target, info, harg);

		return true;
	}

	/// <summary>
	/// BulletInfo is looked up again by ID for every shot. If the lookup fails, that shot is
	/// skipped and the entry still advances.
	/// </summary>
	private bool emissionSingleBullet(BulletEmission_Info emissionInfo)
	{
		BulletInfo bulletInfo = GameConfig.Instance.GetBulletInfo(emissionInfo.iBulletID);
		if (bulletInfo == null)
		{
			return false;
		}

		Hashtable harg = new Hashtable ();
		harg.Add ("type", emissionInfo.methodType);
		harg.Add ("position", emissionInfo.pos);
		harg.Add ("index", emissionInfo.iIndex);
		harg.Add ("count", emissionInfo.iCount);
		create_SingleBullet (emissionInfo.owner, emissionInfo.target, bulletInfo, harg);

		return true;
	}

	/// <summary>
	/// Searches for a fresh target from the skill on every shot. If the owner, target or SkillInfo
	/// is missing, the shot is skipped. Otherwise the bullet comes from running a
	/// Type_Create_Bullet effect through EffectManager.
	/// </summary>
	private bool emissionSingleTargetBullet(BulletEmission_Info emissionInfo)
	{
		MovableObject owner = emissionInfo.owner;
		if(owner == null)
		{
			return false;
		}
	
		MovableObject target = owner.searchSkillTarget(emissionInfo.iSkillID, true);
		if (target == null)
		{
			return false;
		}

		SkillInfo skillInfo = GameConfig.Instance.GetSkillInfo(emissionInfo.iSkillID);
		if (skillInfo == null)
		{
			return false;
		}
		
		SkillEffect effect = new SkillEffect();
		effect.effectType = EffectType.Type_Create_Bullet;
		effect.effectParams = skillInfo.EffectParams;
		effect.pOwner = owner;
		effect.pTarget = target;
		// Packs the type, shot number and total as "type_index_count". For example, the second of
		// three shots gives the type number followed by "_2_3".
		effect.strParams = string.Format("{0}_{1}_{2}", (int)(emissionInfo.methodType), emissionInfo.iIndex, emissionInfo.iCount);
		EffectManager.Instance.ExecEffect(effect);
		
		return true;
	}

	private bool emissionLineArrowBullet(BulletEmission_Info emissionInfo)
	{
		BulletInfo bulletInfo = GameConfig.Instance.GetBulletInfo(emissionInfo.iBulletID);
		if (bulletInfo == null)
		{
			return false;
		}
		
		Hashtable harg = new Hashtable ();
		harg.Add ("type", emissionInfo.methodType);
		harg.Add ("position", emissionInfo.pos);
		harg.Add ("index", emissionInfo.iIndex);
		harg.Add ("count", emissionInfo.iCount);
		create_SingleBullet (emissionInfo.owner, emissionInfo.target, bulletInfo, harg);
		
		return true;
	}
}

public class CustomBullet : bullet_custom
{

}

/// <summary>
/// Base component for prefab bullets. createBullet_Custom calls setBullet right after Instantiate
/// and before Start runs. setBullet needs a non-null owner, because it reads the owner's direction.
/// </summary>
public class bullet_custom : MonoBehaviour
{
	protected MovableObject m_pOwner;
	protected MovableObject m_pTarget;
	protected BulletInfo m_pBulletInfo;
	protected uint m_Dir = 1;
	protected Vector3 m_birthPos = Vector3.zero;
	/// <summary>
	/// Keyed by a ulong ID and handed to Bullet.cast_spell on every call. It is created in Awake
	/// and kept across hits until clearHurtObjList empties it.
	/// </summary>
	protected Dictionary<ulong, MovableObject> m_HurtObjList;

	public MovableObject owner
	{
		get{ return m_pOwner; }
	}

	public MovableObject target
	{
		get{ return m_pTarget; }
	}

	public BulletInfo bulletInfo
	{
		get{ return m_pBulletInfo; }
	}

	public uint dir
	{
		get{ return m_Dir; }
	}

	public Vector3 birthPos
	{
		get{ return m_birthPos; }
	}

	// Use this for initialization
	public virtual void Awake () 
	{
		m_HurtObjList = new Dictionary<ulong, MovableObject>();
	}

	/// <summary>
	/// Start switches the battle into the bullet sub-state and turns camera control off. They stay
	/// that way until _end runs, from cast_spell or from a subclass.
	/// </summary>
	public virtual void Start()
	{
		_start();
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{

	}
	
	public bool setBullet(BulletInfo bullet, MovableObject owner, MovableObject target, Vector3 birthPos)
	{
		m_pBulletInfo = bullet;
		m_pOwner = owner;
		m_pTarget = target;
		m_Dir = m_pOwner.getDirection();
		m_birthPos = birthPos;
		
		return true;
	}

	public void _start()
	{
		CameraControl.Instance.SetCameraControl(false);
		BattleManager.Instance.currSubBattleState = SubBattleState.SubBattleState_Bullet;
	}
	
	/// <summary>
	/// The sub-state goes back to Battle only if it is still Bullet, so a state set by other code
	/// in the meantime is not overwritten. Camera control is restored in either case.
	/// </summary>
	public void _end()
	{
		CameraControl.Instance.SetCameraControl(true);
		if (BattleManager.Instance.currSubBattleState == SubBattleState.SubBattleState_Bullet)
		{
			BattleManager.Instance.currSubBattleState = SubBattleState.SubBattleState_Battle;
		}
	}

	/// <summary>
	/// Destroy(gameObject) binds to UnityEngine.Object.Destroy, because this method takes no
	/// arguments. Unity defers the removal until the end of the frame.
	/// </summary>
	public void Destroy()
	{
		Destroy(gameObject);
	}

	public void clearHurtObjList()
	{
		m_HurtObjList.Clear();
	}

	public void cast_spell(FXCollider collider)
	{
		// A result of 1 or 2 ends the bullet phase through _end; any other value leaves it active.
		int iRes = Bullet.cast_spell(owner, bulletInfo, collider, m_HurtObjList);
		if (iRes == 1)
		{
			_end();
		}
		else if (iRes == 2)
		{
			_end();
		}
	}

}

/// <summary>
/// Plays mHurtAnimClip on a hit target. Hurt returns silently when the target has no Velocity or
/// Velocity has no Animation.
/// </summary>
public class bullet_hurt: MonoBehaviour
{
	public AnimationClip mHurtAnimClip;
	private bullet_custom m_CustomBullet;

	// Use this for initialization
	public void Awake () 
	{
		m_CustomBullet = GetComponent<bullet_custom> ();
	}
	
	// Use this for initialization
	public void Start () 
	{

	}

	public void Hurt(MovableObject target)
	{
		if (target.Velocity == null)
		{
			return;
		}
		
		if (target.Velocity.animation == null)
		{
			return;
		}

		if (mHurtAnimClip != null)
		{
			// The clip is added under its own name, so PlayVelocity can start it by that name.
			target.Velocity.animation.AddClip(mHurtAnimClip, mHurtAnimClip.name);
			target.PlayVelocity(mHurtAnimClip.name);
		}
	}
}

public class bullet_motion: MonoBehaviour
{
	private Animation mAnimation;

	public void Awake()
	{
		// Adds an Animation when the object has none, so create_motion's animation check passes on
		// a component it just added.
		mAnimation = animation;
		if (mAnimation == null)
		{
			mAnimation = gameObject.AddComponent<Animation>();
		}
	}

	public void Update()
	{
		if (mAnimation == null)
		{
			return;
		}
	}

	/// <summary>
	/// Returns null for a null target, and reuses any bullet_motion already present. The three
	/// linear curves move localPosition from startPos to endPos over time seconds. For example,
	/// from (0,0,0) to (10,0,0) over 2 s, x is 5 at 1 s.
	/// </summary>
	public static bullet_motion create_motion(GameObject target, Vector3 startPos, Vector3 endPos, float time)
	{
		if (target == null)
		{
			return null;
		}
		
		bullet_motion _t = target.GetComponent<bullet_motion>();
		if (_t == null)
		{
			_t = target.AddComponent<bullet_motion>();
		}
		
		if (_t.animation != null)
		{
			AnimationCurve crvX = AnimationCurve.Linear(0, startPos.x, time, endPos.x);
			AnimationCurve crvY = AnimationCurve.Linear(0, startPos.y, time, endPos.y);
			AnimationCurve crvZ = AnimationCurve.Linear(0, startPos.z, time, endPos.z);
			
			AnimationClip clip = new AnimationClip();
			clip.SetCurve(string.Empty , typeof(Transform), "localPosition.x", crvX);
			clip.SetCurve(string.Empty , typeof(Transform), "localPosition.y", crvY);
			clip.SetCurve(string.Empty , typeof(Transform), "localPosition.z", crvZ);
			_t.animation.AddClip(clip, "movement");
			_t.animation.Play("movement");
		}
		return _t;
	}
}
