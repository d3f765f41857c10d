/*
 * A soldier unit. Create spawns the Character/soldier prefab and returns its Soldier component,
 * and Init attaches a SoldierPhysics instance. setSoldier loads the soldier's config by ID, then
 * sets level, base stats, name and body image. ResetBaseAttr turns that config and the level
 * attribute into hp, attack, speed and a set of attack skills.
 */
using UnityEngine;

/// <summary>
/// 士兵对象类
/// 负责：物理对象、战斗等事物
/// </summary>
public class Soldier : MovableObject
{
    // ----------------------------
    //  内部属性
    // ----------------------------
    int m_iSoldierID;
    SoldierInfo m_pSoldierInfo;
    // ----------------------------
    //  构造函数
    // ----------------------------
    public Soldier()
    {
    }

    // ----------------------------
    //  内部方法
    // ----------------------------
    public override void Awake()  // 加载时方法
    {
        base.Awake();

    }

    public override void Start()  // update之前方法
    {
        base.Start();
    }

    public override void Init() // 初始化实例
    {
        base.Init();
        // 物理部分
        m_gobPhysics = new SoldierPhysics(this);
        m_gobPhysics.Init();
    }

    //------------------------
    //  外部方法
    //------------------------
    public static Soldier Create()
    {
        string prefab = "Character/soldier";

        GameObject obj = GameObj.CreateObject(prefab);
        if (obj != null)
        {
            return obj.GetComponent<Soldier>();
        }

        // Null when the prefab object could not be created.
        return null;
    }


    public override bool isBowSoldier() { return m_pSoldierInfo == null ? false : m_pSoldierInfo.nType == (int)SoldierType.SoldierType_Bow; }

    public override bool isSoldier() { return true; }
    public override int getID() { return m_iSoldierID; }

    public SoldierInfo getSoldierInfo() { return m_pSoldierInfo; }
    public SoldierType getSoldierType() { return (SoldierType)m_pSoldierInfo.nType; }

    public bool setSoldier(int id, int lv)
    {
        // For an unknown ID nothing else is changed and false is returned. setLevel runs before
        // ResetBaseAttr because the stats are computed from the Type_level attribute.
        m_pSoldierInfo = GameConfig.Instance.GetSoldierInfo(id);
        if (m_pSoldierInfo != null)
        {
            m_iSoldierID = id;
            setLevel(lv);
            ResetBaseAttr();
            setName(m_pSoldierInfo.Name);
            setPart(GOBDefine.GOBPart.GOBPart_body, m_pSoldierInfo.Image);

            return true;
        }
        return false;
    }

    public int GetCorps()
    {
        if (m_pSoldierInfo != null)
        {
            return m_pSoldierInfo.nType;
        }
        return (int)SoldierType.SoldierType_None;
    }

    void ResetBaseAttr()
    {
        if (m_pSoldierInfo == null)
            return;

        int nAptitude = getAttr(GOBAttrType.Type_level);
        // 血量
        int hp = AttrCalculate.getSoldierLevelAttr(GOBAttrType.Type_hp, m_pSoldierInfo, nAptitude);
        setAttr(GOBAttrType.Type_hp, hp, GOBAttrOp.AttrOp_Base);

        int atk = AttrCalculate.getSoldierLevelAttr(GOBAttrType.Type_atk, m_pSoldierInfo, nAptitude);
        setAttr(GOBAttrType.Type_atk, atk, GOBAttrOp.AttrOp_Base);

        int speed = AttrCalculate.getSoldierLevelAttr(GOBAttrType.Type_speed, m_pSoldierInfo, nAptitude);
        setSpeed(speed);

        m_spells.Clear();
        for (int j = 0; j < m_pSoldierInfo.Attacks.Length; j++)
        {
            // After clearing the old skills, one attack skill goes into each slot after
            // SPELL_NORMAL, one per entry of Attacks. For example, three attacks fill SPELL_NORMAL
            // + 1 to + 3, each resolved for the current level by getAttackID.
            m_spells[(int)GOBDefine.SPELL_NORMAL + 1 + j] = skill_info.create(GameConfig.Instance.getAttackID(m_pSoldierInfo.Attacks[j], nAptitude));
            
        }
    }

    public override void doUpdate()
    {
        base.doUpdate();

    }

    public void Trigger()
    {

    }
} // END OF CLASS.
