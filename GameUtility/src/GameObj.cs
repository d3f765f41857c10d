/*
 * Base component for objects on the battle map: it keeps a logical map position, the grid cell
 * that position falls in, camp, name and IDs, and owns helpers for effects, avatar and sound plus
 * an optional child GOBVelocity, which Init hands this object as owner. Position changes go
 * through setPosition, which records the previous position, pushes the new one into the physics
 * helper when there is one, then refreshes the grid cell and the Unity transform via the scene's
 * MapStage. On each doUpdate the flow reverses: physics steps first and its position is pulled
 * back in. Effect, sound and velocity playback look up config by ID and delegate to the helpers.
 */
using UnityEngine;

/// <summary>
/// 游戏对象基类
/// *仅提供基础的，逻辑无关的功能
/// </summary>
public class GameObj : MonoBehaviour
{
    protected uint m_uid;                            // 游戏ID
    /// <summary>
    /// 0 means no fixed GUID; Start then derives the map position from where the object was placed.
    /// </summary>
    protected ulong m_uiGUID;                        // 唯一ID

    /// <summary>
    /// Kept in map space: getRenderPosition converts it with mapPos2WorldPos before it reaches the
    /// transform.
    /// </summary>
    protected Vector3 m_Position;                    // unity坐标系
    protected Vector3 m_LastPosition;                // 上个位置
    protected MapStage.Point2 m_mapGrid;             // 逻辑坐标系
    protected MapStage.Point2 m_targetGrid;
    protected MoveGridState m_moveGridState;
    protected int m_moveWay;
    protected uint m_Camp;                          // 阵营
    protected string m_Name = string.Empty;             // 名称
    /// <summary>
    /// Only a flag, set by setDestory and flee; Destory is what actually removes the object.
    /// </summary>
    protected bool m_bDestory;
    
    // 对象组件    
    protected GOBFx m_gobFx;
    protected GOBAvatar m_gobAvatar;                // 外形
    protected GOBPhysics m_gobPhysics;              // 物理        
    protected SoundArchive m_gobSound;              // 声音
    protected GOBVelocity m_gobVelocity;            // 3D速度动画

    public GameObj()
    {
        
    }
   
    	
	/// <summary>
	/// Runs Init, so the helpers exist before Start or any other component uses them.
	/// </summary>
	public virtual void Awake () 
    {
        Init();
    }
    
    /// <summary>
    /// Init has zeroed the GUID in Awake, so the placed-in-scene path is skipped only when setGUID
    /// is called between Awake and Start.
    /// </summary>
    public virtual void Start()
    {        
        // 如果没有固定GUID，有场景行进自己调整位置
        if (m_uiGUID == 0)
        {
            Vector3 zeroPos = gameObject.transform.position;
            MapStage grid = SceneManager.Instance.getMapStage();
            Vector3 mapPos = grid.worldPos2MapPos(zeroPos);            
            setPosition(mapPos.x, mapPos.y, mapPos.z);
        }
    }
	
	public virtual void OnDestroy()
    {
        if (m_gobAvatar != null)
        {   
            m_gobAvatar.OnDestroy();
        }
    }

    /// <summary>
    /// Creates the fx, avatar and sound helpers bound to this object and gives any child
    /// GOBVelocity this object as owner so its clips can move it.
    /// </summary>
    public virtual void Init()
    {    
        m_uid = 0;    
        m_uiGUID = 0;   
        
        m_Position = new Vector3();
        m_LastPosition = new Vector3();

        m_mapGrid = new MapStage.Point2();
        m_targetGrid = new MapStage.Point2();
        m_moveGridState = MoveGridState.MoveGridState_IDEL;
        m_moveWay = 0;

        m_gobFx = new GOBFx(this);
        m_gobFx.Init();

        m_gobAvatar = new GOBAvatar(this);
        m_gobAvatar.Init();
        
        m_gobSound = new SoundArchive(this);
        m_gobSound.Init();                

        m_gobVelocity = GetComponentInChildren<GOBVelocity>(); 
        if (m_gobVelocity != null)
        {
            m_gobVelocity.setGOB(this);
        }      
    }
   
    public uint uid
    {
        get { return m_uid;}
        set { m_uid = value; }
    }

    public void setGUID(ulong guid)
    {
        m_uiGUID = guid;
    }

    public ulong getGUID()
    {
        return m_uiGUID;
    }

    /// <summary>
    /// Loads the prefab at resPath and returns an inactive instance at (0, 0, 100) with unit scale
    /// and no rotation, or null if loading fails; toScene activates it.
    /// </summary>
    protected static GameObject CreateObject(string resPath)
    {
        GameObject pre = ResourceManager.Load(resPath, typeof(GameObject)) as GameObject;
        if (pre == null)
            return null;

        GameObject obj = Instantiate(pre, new Vector3(0, 0, 100), Quaternion.identity) as GameObject;
        obj.SetActiveRecursively(false);

        Transform tran = obj.transform;
        tran.localScale = Vector3.one;
        tran.localRotation = Quaternion.identity;

        return obj;
    }

    public bool isDestory()
    {
        return m_bDestory;
    }

    public virtual void setDestory()
    {        
        m_bDestory = true;        
    }

    /// <summary>
    /// Deactivates, then destroys the GameObject; Unity defers the destruction to the end of the
    /// frame, so the grid removal for a MovableObject can still use this.
    /// </summary>
    public void Destory()
    {
        removeScene();
        GameObject.DestroyObject(gameObject);

        MapStage grid = SceneManager.Instance.getMapStage();
        if (isMovableObject())
        {
            grid.removeGridObj(this as MovableObject);
        }
    }

    public void toScene()
    {
        gameObject.SetActiveRecursively(true);
    }

    public void removeScene()
    {
        gameObject.SetActiveRecursively(false);
    }

    public void setPart(GOBDefine.GOBPart part, string resName)            
    {
        if (m_gobAvatar != null)
        {
            m_gobAvatar.setPart(part, resName);
        } 
    }    
    
    /// <summary>
    /// Type queries default to false; subclasses override the ones that apply, and code such as
    /// updateMapGrid branches on them.
    /// </summary>
    public virtual bool isBullet()
    {
        return false;
    }

    public virtual bool isMovableObject()
    {
        return false;
    }

    public virtual bool isBowSoldier()
    {
        return false;
    }

    public virtual bool isSoldier()
    {
        return false;
    }
    
    public virtual bool isGeneral()
    {        
        return false;
    }

    /// <summary>
    /// Also forwarded to the avatar when there is one.
    /// </summary>
    public void setCamp(uint camp)
    {
        m_Camp = camp;

        if (m_gobAvatar != null)
            m_gobAvatar.setCamp(camp);
    }

    public uint getCamp()
    {
        return m_Camp;
    }

    public void setName(string name)
    {
        m_Name = name;
    }

    public string getName()
    {
        return m_Name;
    }


// pos

    public void flee()
    {
         // Only marks the object; nothing is removed until Destory runs.
         setDestory();      
    }

    /// <summary>
    /// Relative move: from (5, 0, 3), changePosition(2, 0, -1) goes to (7, 0, 2) through
    /// setPosition.
    /// </summary>
    public void changePosition(float posX, float posY, float posZ)
    {
        setPosition( m_Position.x + posX, m_Position.y + posY, m_Position.z + posZ );
    }

    /// <summary>
    /// Order matters: the old position is saved first, physics gets the new one so the next
    /// doUpdate does not pull the old value back, and only then are the grid cell and world
    /// transform refreshed.
    /// </summary>
    public void setPosition(float posX, float posY, float posZ)
    {       
        m_LastPosition = m_Position;

        m_Position.x = posX;
        m_Position.y = posY;
        m_Position.z = posZ;

        if (m_gobPhysics != null)
        {
            m_gobPhysics.Position = m_Position;
        }

        updateMapGrid();
        updateWorldPosition();
    }

    /// <summary>
    /// The two-value forms keep the current Y, and setPositionX and setPositionZ also keep the
    /// other horizontal axis.
    /// </summary>
    public void setPosition(float posX, float posZ)
    {
         setPosition(posX, m_Position.y, posZ);
    }

    public void setPositionX(float posX)
    {
         setPosition( posX, m_Position.z);
    }

    public void setPositionY(float posY)
    {
        setPosition(m_Position.x, posY, m_Position.z);        
    }

    public void setPositionZ(float posZ)
    {
         setPosition(m_Position.x, posZ); 
    }

    /// <summary>
    /// Vector3 is a struct, so callers get a copy and cannot move the object through it.
    /// </summary>
    public Vector3 getPosition()
    {
        return m_Position;
    }

    public float getPositionX()
    {
        return m_Position.x;
    }

    public float getPositionY()
    {
        return m_Position.y;
    }

    public float getPositionZ()
    {
        return m_Position.z;
    }

    public Vector3 getLastPosition()
    {
        return m_LastPosition;
    }

    public MapStage.Point2 getGrid()
    {
        return m_mapGrid;
    }

    /// <summary>
    /// Snaps X and Z to the pixel position grid2Pos gives for the current cell, keeping Y; the
    /// cell's y maps to Z.
    /// </summary>
    public Vector3 getGridPosition()
    {
        MapStage mapStage = SceneManager.Instance.getMapStage();

        MapStage.Point2 pixel = mapStage.grid2Pos(m_mapGrid);
        Vector3 pos = m_Position;
        pos.x = pixel.x;
        pos.z = pixel.y;

        return pos;
    }

    public MapStage.Point2 getTargetGrid()
    {
        return m_targetGrid;
    }

    public void setTargetGrid(MapStage.Point2 g)
    {
        m_targetGrid = g;
    }

    //调试
    public int getGridX()
    {
        return m_mapGrid.x;
    }
    //调试
    public int getGridY()
    {
        return m_mapGrid.y;
    }

    /// <summary>
    /// Does nothing without physics or when the direction is unchanged. Left turns the object 180
    /// degrees about Y, anything else restores no rotation, and the avatar then runs updateZOrder.
    /// </summary>
    public void setDirection(uint dir)
    {
        if (m_gobPhysics == null)
            return;

        if (m_gobPhysics.Direction == dir)
        {
            return;
        }

        m_gobPhysics.Direction = dir;

        if (dir == GOBDefine.OBJ_DIR_LEFT) // 默认方向朝右,转向则改为左
        {
            gameObject.transform.localRotation = Quaternion.Euler(0, 180, 0);
        }
        else
        {
            gameObject.transform.localRotation = Quaternion.identity;
        }

        if (m_gobAvatar != null)
            m_gobAvatar.updateZOrder();
    }

    public uint getDirection()
    {
        // Without physics the object reports left.
        if (m_gobPhysics == null)
            return GOBDefine.OBJ_DIR_LEFT;

        return m_gobPhysics.Direction;
    }


    public GOBAvatar Avatar
    {
        get { return m_gobAvatar; }
    }

    public GOBPhysics Physics
    {
        get { return m_gobPhysics; }
    }

    public GOBVelocity Velocity
    {
        get { return m_gobVelocity; }
    }

    /// <summary>
    /// Movable objects go through the map's changePos, which returns their cell; others just
    /// convert the position with pos2Grid.
    /// </summary>
    public void updateMapGrid()
    {
        MapStage grid = SceneManager.Instance.getMapStage();
        if (isMovableObject())
        {            
            m_mapGrid = grid.changePos(this as MovableObject);
        }
        else
        {
            m_mapGrid = grid.pos2Grid(getPosition());
        }
    }
          
    // 更新服务器逻辑对象位置到unity场景中
    public void updateWorldPosition()
    {       
        Vector3 pos = getRenderPosition();        
        if (pos != gameObject.transform.position)
        {
            gameObject.transform.position = pos;
        }        
    }    

    public Vector3 getRenderPosition()
    {
        MapStage mapStage = SceneManager.Instance.getMapStage();        
        Vector3 renderPos = mapStage.mapPos2WorldPos(m_Position);  
        return renderPos; 
    }

// state

    public MoveGridState moveGridState
    {
        get { return m_moveGridState; }
        set { m_moveGridState = value; }
    }

    public int moveWay
    {
        get { return m_moveWay; }
        set { m_moveWay = value; }
    }

    /// <summary>
    /// Out, IDEL and Move count as not occupying; every other MoveGridState occupies the cell.
    /// </summary>
    public bool isOccupyGrid()
    {
        if (moveGridState == MoveGridState.MoveGridState_Out || moveGridState == MoveGridState.MoveGridState_IDEL || moveGridState == MoveGridState.MoveGridState_Move)
        return false;

        return true;
    }

// AIUpdate
// 主要运行逻辑对象效果（非逻辑层） 比如：动画效果、物理效果、声音、支持其他组建对象控制
    public virtual void doUpdate()
    {   
        // Physics steps first so UpdatePosition reads this frame's position, and the avatar
        // updates last against it.
        if (m_gobPhysics != null)
            m_gobPhysics.Update();

        UpdatePosition();        
        
        if (m_gobAvatar != null)
            m_gobAvatar.Update();
    }    
              
    /// <summary>
    /// Unlike setPosition it takes the position from physics and refreshes the transform before the
    /// grid cell.
    /// </summary>
    private void UpdatePosition()
    {   
        m_LastPosition = m_Position;

        if (m_gobPhysics != null)
        {            
            m_Position = m_gobPhysics.Position;
        }

        updateWorldPosition();
        updateMapGrid();
    }
   
    //  对象快速直线移动
    public virtual bool Moveto(Vector3 pos)
    {
        // The target cell is recorded even when there is no physics, in which case the call
        // returns false without moving.
        MapStage mapStage = SceneManager.Instance.getMapStage();        
        m_targetGrid = mapStage.pos2Grid(pos);

        if (m_gobPhysics == null)
            return false;

        m_gobPhysics.MoveTo(pos);
        
        return true;
    }
    
    public virtual void OnArrived()
    {
        // Pulls the final position from physics so grid and transform match the arrival point.
        UpdatePosition();
    }

    public virtual void OnAIArrived()
    {
        
    }

// 声音
    public bool PlaySound(int soundID, bool bLoop)
    {
        //移动平台只播放主角音效
        if (Application.platform == RuntimePlatform.IPhonePlayer && isSoldier())
           return false;

        // After the iPhone soldier filter, each guard returns false: a failed CheckSoundPlayTime,
        // no sound helper, no config entry, an empty or "0" resource name, or a ResType other than
        // 2.
        if (!Sound.CheckSoundPlayTime(soundID, 6))
            return false;

        if (m_gobSound == null)
            return false;
        
        SoundInfo info = GameConfig.Instance.GetSoundInfo(soundID);
         
        if (info == null)
            return false;

        if (info.ResName == string.Empty || info.ResName == "0")
            return false;

        if (info.ResType == 2) // 声源
        {
            return m_gobSound.PlaySound(soundID, info.ResName, bLoop);
        }

        return false;
    }

    public bool StopSound(int soundID)
    {
        if (m_gobSound == null)
            return false;

        SoundInfo info = GameConfig.Instance.GetSoundInfo(soundID);
        if (info == null)
            return false;

        if (info.ResName == string.Empty || info.ResName == "0")
            return false;

        // Stops by resource name, not by ID.
        return m_gobSound.StopSound(info.ResName);
    }

// 播放特效
    public bool PlayFx( int fxID, bool bLoop)
    {
        // ResType 1 goes to the helper's PlayFx and 2 to PlaySpriteAnim; other types and empty or
        // "0" names return false.
        if (m_gobFx == null)
            return false;

        FXInfo info = GameConfig.Instance.GetFXInfo(fxID);
        if (info == null)
            return false;

        if (info.ResName == string.Empty || info.ResName == "0")
            return false;

        if (info.ResType == 1)
        { // 特效
            return m_gobFx.PlayFx(fxID, info.ResName, bLoop);
        }
        else if (info.ResType == 2) 
        { // 精灵帧动画
            return m_gobFx.PlaySpriteAnim(fxID, info.ResName, bLoop);
        }

        return false;
    }
    
    // 播放伤害飘血特效
    public bool PlayDamageFx(int fxID, int iDamage)
    {
        // Needs the fx helper to exist but bypasses it: it instantiates FX/<ResName> directly at
        // this object's local position raised by 0.4, or 0.65 for generals, e.g. a general at (1,
        // 0, 2) gets (1, 0.65, 2). The number gets font 1 for CAMP_Tetrarch and 2 otherwise, any
        // FXVelocity takes this object's direction, and an added FXObject is given the fxID.
        if (m_gobFx == null)
           return false;

        FXInfo info = GameConfig.Instance.GetFXInfo(fxID);
        if (info == null)
            return false;

        if (info.ResName == string.Empty || info.ResName == "0")
            return false;

        string path = "FX/" + info.ResName;
        GameObject pre = ResourceManager.Load(path, typeof(GameObject)) as GameObject;
        if (pre == null)
            return false;

        Vector3 pos = new Vector3(0, 0.4f, 0);
        if (isGeneral())
           pos.y = 0.65f;

        GameObject obj = Instantiate(pre, Vector3.zero, Quaternion.identity) as GameObject;
        obj.transform.localPosition = transform.localPosition + pos;
        obj.transform.localScale = Vector3.one;
        obj.transform.localRotation = Quaternion.identity;
        obj.name = info.ResName;

        FXNumber num = obj.GetComponentInChildren<FXNumber>();
        if (num != null)
        {
            int type = (getCamp() == GOBDefine.CAMP_Tetrarch) ? 1 : 2;
            num.setFont(type);
            num.setNumber(iDamage);
        }

        FXVelocity vel = obj.GetComponentInChildren<FXVelocity>();
        if (vel != null)
        {
            vel.setDir(getDirection());
        }

        FXObject obj_script = obj.AddComponent<FXObject>();        
        obj_script.Init(fxID);

        return true;
    }

    public bool removeFx(int fxID)
    {
        if (m_gobFx == null)
            return false;
      
         FXInfo info = GameConfig.Instance.GetFXInfo(fxID);
        if (info == null)
            return false;

        if (info.ResName == string.Empty || info.ResName == "0")
            return false;

        return m_gobFx.removeFx(info.ResName);
    }

// 播放速度动画
    public bool PlayVelocity(string name)
    {
        // Empty and "0" count as no animation; otherwise the child GOBVelocity plays the named
        // clip and its result is returned.
        if (name == string.Empty || name == "0")
            return false;

        if (Velocity == null)
            return false;

        return Velocity.PlayAnim(name);
    }

}
