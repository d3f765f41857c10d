/*
 * Keeps a single lazily created registry of the battle's generals, soldiers and bullets, each
 * keyed by GUID, plus per-side lists and the current commander of each side. Generals and soldiers
 * enter through addGeneral and addSoldier and leave through removeObj, which keeps the side lists
 * and the commanders' soldierNum counters in step. The query methods answer ally and enemy
 * questions by comparing camps with the main commander's camp, or by scanning a square grid window
 * on the scene's MapStage. Update runs once per frame: it updates every live object, records each
 * side's frontmost unit, and removes destroyed objects only after the loop ends. Many queries read
 * m_MainPlayer.getCamp(), so a main general must be registered through addGeneral(general, true)
 * before they are called.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameUtility;

public class GOBManager
{
    private static GOBManager instance = null;
    /// <summary>
    /// Created on first read; the private constructor means every caller shares this one object and
    /// its lists.
    /// </summary>
    public static GOBManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GOBManager();
            }
            return instance;
        }
    }
    private GOBManager()
    {
        m_objList = new Dictionary<ulong, MovableObject>();
        m_bulletList = new Dictionary<ulong, Bullet>();

        m_MainPlayerList = new List<General>();
        m_EnemyPlayerList = new List<General>();
        m_MainSoldierList = new List<Soldier>();
        m_EnemySoldierList = new List<Soldier>();
    }

    /// <summary>
    /// Generals and soldiers share this map; bullets live in m_bulletList, so getObjCount and
    /// Update never see them.
    /// </summary>
    private Dictionary<ulong, MovableObject> m_objList;
    private Dictionary<ulong, Bullet> m_bulletList;

    /// <summary>
    /// Current commander of each side, set by addGeneral (first entry of the side list) and
    /// replaced by generalStartPlayed; most camp tests compare against these two.
    /// </summary>
    private General m_MainPlayer;
    private General m_EnemyPlayer;
    /// <summary>
    /// Rebuilt by Update each frame: the live main-side unit with the largest grid x and the live
    /// enemy-side unit with the smallest grid x. When a side has no live unit the old value stays.
    /// </summary>
    private MovableObject m_BeforceMainObj;
    private MovableObject m_BeforceEnemyObj;

    /// <summary>
    /// addSoldier puts camp 1 soldiers in the main list and camp 2 soldiers in the enemy list;
    /// soldiers of any other camp are only in m_objList.
    /// </summary>
    private List<General> m_MainPlayerList;
    private List<General> m_EnemyPlayerList;
    private List<Soldier> m_MainSoldierList;
    private List<Soldier> m_EnemySoldierList;

    public void Init()
    {

    }

    public General getMainPlayer()
    {
        return m_MainPlayer;
    }
    public General getEnemyPlayer()
    {
        return m_EnemyPlayer;
    }
        
    /// <summary>
    /// When self converts to false, the main commander stands in; a camp other than the main
    /// commander's is treated as the enemy side.
    /// </summary>
    public General getSelfPlayer(MovableObject self)
    {
        self = self ? self : m_MainPlayer;
        if (self.getCamp() == m_MainPlayer.getCamp())
        {
            return m_MainPlayer;
        }

        return m_EnemyPlayer;
    }

    public General getEnemyPlayer(MovableObject self)
    {
        self = self ? self : m_MainPlayer;
        if (self.getCamp() == m_MainPlayer.getCamp())
        {
            return m_EnemyPlayer;
        }
        return m_MainPlayer;
    }

    /// <summary>
    /// Reads the enemy general's soldierNum counter rather than counting the soldier list; with no
    /// enemy general the result is 0.
    /// </summary>
    public int getEnemySoldierNum(MovableObject self)
    {
        var general = getEnemyPlayer(self);
        if (general != null)
        {
            return general.soldierNum;
        }
        return 0;
    }

    public MovableObject getAssembleSelfSoldier(MovableObject self)
    {
        return getAssembleSoldier(self);
    }

    public MovableObject getAssembleEnemySoldier(MovableObject self)
    {
        // Passing the enemy general makes getSoldierList choose the enemy soldier list by its
        // camp.
        MovableObject enemy = getEnemyPlayer(self);

        return getAssembleSoldier(enemy);
    }

    // 得到这个州的部队
    public List<MovableObject> getSelfSoldierList()
    {
        return getSoldierList(m_MainPlayer);
    }

    // 得到敌对州的部队
    public List<MovableObject> getEnemySoldierList()
    {
        return getSoldierList(m_EnemyPlayer);
    }

    public List<MovableObject> getSoldierList(MovableObject self)
    {
        // A fresh copy is returned, so callers such as getUnits or defectSoldierNum can add to it
        // or change the side lists while iterating it. A camp matching neither commander gives an
        // empty list.
        List<MovableObject> list = new List<MovableObject>();
        if (self.getCamp() == m_MainPlayer.getCamp())
        {
            foreach (MovableObject soldier in m_MainSoldierList)
            {
                list.Add(soldier);
            }
        }
        else if (self.getCamp() == m_EnemyPlayer.getCamp())
        {
            foreach (MovableObject soldier in m_EnemySoldierList)
            {
                list.Add(soldier);
            }
        }

        return list;
    }

    public List<MovableObject> getEnemySoldierList(MovableObject self)
    {
        // A self outside the main camp gets the main soldiers; a self in the main camp gets the
        // enemy soldiers only when the two commanders' camps differ, otherwise the list is empty.
        List<MovableObject> list = new List<MovableObject>();
        if (self.getCamp() != m_MainPlayer.getCamp())
        {
            foreach (MovableObject soldier in m_MainSoldierList)
            {
                list.Add(soldier);
            }
        }
        else if (self.getCamp() != m_EnemyPlayer.getCamp())
        {
            foreach (MovableObject soldier in m_EnemySoldierList)
            {
                list.Add(soldier);
            }
        }

        return list;
    }

    protected MovableObject getAssembleSoldier(MovableObject self)
    {
        // Two passes: first the soldier nearest the centroid of the whole side, then the same-camp
        // unit nearest the centroid of the units in a window around that soldier.
        self = self ? self : m_MainPlayer;
        if (self == null)
        {
            return null;
        }
        List<MovableObject> list = getSoldierList(self);
        MovableObject nearestCenterSoldier = getNearestCenterSoldier(list);

        if (nearestCenterSoldier == null)
        {
            return null;
        }

        return getRangeAssembleSoldier(nearestCenterSoldier);
    }

    /// <summary>
    /// The window runs from radius below to radius minus one above on each axis; radius 3 at grid
    /// (10, 5) scans x 7..12 and y 2..7, a 6x6 block. Empty cells are skipped and self is included
    /// when it occupies its own cell.
    /// </summary>
    protected MovableObject getRangeAssembleSoldier(MovableObject self, int radius = 3)
    {
        List<MovableObject> list = new List<MovableObject>();
        MapStage stage = SceneManager.Instance.getMapStage();
        MapStage.Point2 gridPos;
        MapStage.Point2 selfGrid = self.getGrid();
        for (int x = selfGrid.x - radius; x < selfGrid.x + radius; x++)
        {
            for (int y = selfGrid.y - radius; y < selfGrid.y + radius; y++)
            {
                gridPos.x = x;
                gridPos.y = y;
                var obj = stage.getGridObj(gridPos);
                if (obj != null && self.getCamp() == obj.getCamp())
                {
                    list.Add(obj);
                }
            }
        }
        return getNearestCenterSoldier(list);
    }

    /// <summary>
    /// Same window scan around a grid point, but with no camp filter, so units of either side can
    /// be chosen.
    /// </summary>
    protected MovableObject getRangeAssembleSoldier(MapStage.Point2 refGrid, int radius = 3)
    {
        List<MovableObject> list = new List<MovableObject>();
        MapStage stage = SceneManager.Instance.getMapStage();
        for (int x = refGrid.x - radius; x < refGrid.x + radius; x++)
        {
            for (int y = refGrid.y - radius; y < refGrid.y + radius; y++)
            {
                MapStage.Point2 gridPos;
                gridPos.x = x;
                gridPos.y = y;
                var obj = stage.getGridObj(gridPos);
                if (obj != null)
                {
                    list.Add(obj);
                }
            }
        }
        return getNearestCenterSoldier(list);
    }

    /// <summary>
    /// The centre is the integer average of the grid coordinates, truncated by integer division.
    /// For soldiers at (2,4), (5,4) and (6,7) the sums 13 and 15 give centre (4,5), with Manhattan
    /// distances 3, 2 and 4, so the soldier at (5,4) is returned. The comparison is strict, so on a
    /// tie the earlier soldier stays; an empty list gives null.
    /// </summary>
    private MovableObject getNearestCenterSoldier(List<MovableObject> soldierList)
    {
        MapStage.Point2 centerGrid = new MapStage.Point2(0, 0);
        foreach (MovableObject each in soldierList)
        {
            centerGrid.x += each.getGridX();
            centerGrid.y += each.getGridY();
        }
        MovableObject obj = null;
        MovableObject target = null;
        int size = soldierList.Count;
        if (size > 0)
        {
            centerGrid.x = centerGrid.x / size;
            centerGrid.y = centerGrid.y / size;
            MapStage.Point2 gridPos = new MapStage.Point2();
            // An x of -1 in minGrid marks that no candidate has been taken yet.
            MapStage.Point2 minGrid = new MapStage.Point2(-1, -1);
            for (int i = 0; i < size; i++)
            {
                obj = soldierList[i];
                gridPos = obj.getGrid();
                if (minGrid.x == -1 || (Math.Abs(gridPos.x - centerGrid.x) + Math.Abs(gridPos.y - centerGrid.y)) < (Math.Abs(minGrid.x - centerGrid.x) + Math.Abs(minGrid.y - centerGrid.y)))
                {
                    target = obj;
                    minGrid.x = gridPos.x;
                    minGrid.y = gridPos.y;
                }
            }
        }

        return target;
    }

    /// <summary>
    /// A main-camp unit gets the enemy's frontmost unit and any other camp gets the main side's,
    /// both as left by the last Update.
    /// </summary>
    public MovableObject getBeforceTarget(MovableObject self)
    {
        if (self.getCamp() == m_MainPlayer.getCamp())
        {
            return m_BeforceEnemyObj;
        }
        return m_BeforceMainObj;
    }

    /// <summary>
    /// Candidates come from getNearEnemyUnits: enemies in the 6x6 window plus the enemy commander,
    /// with dead units skipped. A general only considers targets on its own grid row and compares x
    /// distance; other units compare Manhattan distance. With no candidate the result is null.
    /// </summary>
    public MovableObject getNearestTarget(MovableObject self)
    {
        MapStage.Point2 gridPos = new MapStage.Point2();
        MapStage.Point2 minGrid = new MapStage.Point2(-1, -1);
        MovableObject target = null;

        MapStage.Point2 selfGrid = self.getGrid();
        List<MovableObject> list = getNearEnemyUnits(self);
        foreach (MovableObject each in list)
        {
            if (each.isDeath())
            {
                continue;
            }
            gridPos = each.getGrid();
            if (self.isGeneral())
            {
                if (gridPos.y != selfGrid.y)
                {
                    continue;
                }

                if (minGrid.x == -1 || Math.Abs(gridPos.x - selfGrid.x) < Math.Abs(minGrid.x - selfGrid.x))
                {
                    target = each;
                    minGrid.x = gridPos.x;
                    minGrid.y = gridPos.y;
                }
            }
            else
            {
                if (minGrid.x == -1 || (Math.Abs(gridPos.x - selfGrid.x) + Math.Abs(gridPos.y - selfGrid.y)) < (Math.Abs(minGrid.x - selfGrid.x) + Math.Abs(minGrid.y - selfGrid.y)))
                {
                    target = each;
                    minGrid.x = gridPos.x;
                    minGrid.y = gridPos.y;
                }
            }
        }

        return target;
    }

    /// <summary>
    /// Candidates are filtered as in getNearestTarget and ordered by GameObjComparer for self. The
    /// first candidate with a usable neighbouring cell in its row is returned. If none has one, the
    /// first sorted candidate is returned, and null when there are no candidates or no stage.
    /// </summary>
    public MovableObject getNearestAttackTarget(MovableObject self)
    {
        MapStage stage = SceneManager.Instance.getMapStage();
        if (stage == null)
        {
            return null;
        }
        MapStage.Point2 gridPos = new MapStage.Point2();
        MapStage.Point2 minGrid = new MapStage.Point2(-1, -1);
        MovableObject target = null;

        MapStage.Point2 selfGrid = self.getGrid();
        List<MovableObject> list = getNearEnemyUnits(self);
        List<MovableObject> sortList = new List<MovableObject>();
        foreach (MovableObject each in list)
        {
            if (each.isDeath())
            {
                continue;
            }

            gridPos = each.getGrid();
            if (self.isGeneral())
            {
                if (gridPos.y != selfGrid.y)
                {
                    continue;
                }
            }
            sortList.Add(each);
        }
        sortList.Sort(new GameObjComparer(self));
        MapStage.Point2 findGrid = new MapStage.Point2();
        for ( int i = 0; i < sortList.Count; i++ )
        {
            target = sortList[i];
            minGrid = target.getGrid();
            findGrid.y = minGrid.y;
            // For a target to the right of self, the cell on its left (the side facing self) is
            // tried first, then the cell on its right within gridRangeX2; for a target at or left
            // of self the order is mirrored and checked against gridRangeX1.
            if (minGrid.x > selfGrid.x)
            {
                findGrid.x = minGrid.x - 1;
                if (stage.isUsableGridState(findGrid, self))
                {
                    return target;
                }
                findGrid.x = minGrid.x + 1;
                if (stage.isUsableGridState(findGrid, self) && minGrid.x <= stage.gridRangeX2() )
                {
                    return target;
                }
            }
            else
            {
                findGrid.x = minGrid.x + 1;
                if (stage.isUsableGridState(findGrid, self))
                {
                    return target;
                }
                findGrid.x = minGrid.x - 1;
                if (stage.isUsableGridState(findGrid, self) && minGrid.x >= stage.gridRangeX1())
                {
                    return target;
                }
            }
        }
        if (sortList.Count >= 1)
        {
            return sortList[0];
        }

        return null;
    }

    // 得到用来发起计划的Gobs：己方部队 + 老大
    public List<MovableObject> getUnits(GameObj self)
    {
        // The result is the side's soldier list copy with its own general appended; a self that is
        // not a movable object gives null.
        self = self ? self : m_MainPlayer;
        if (!self.isMovableObject())
        {
            return null;
        }

        MovableObject movableObj = (MovableObject)self;
        
        List<MovableObject> list = getSoldierList(movableObj);
        list.Add(getSelfPlayer(movableObj));

        return list;
    }
    public List<MovableObject> getNearUnits(GameObj self)
    {
        // Same 6x6 window as getRangeAssembleSoldier, keeping only units of self's camp.
        self = self ? self : m_MainPlayer;
        if (!self.isMovableObject())
        {
            return null;
        }
        List<MovableObject> list = new List<MovableObject>();

        MapStage stage = SceneManager.Instance.getMapStage();
        int radius = 3;
        MapStage.Point2 gridPos;
        MapStage.Point2 selfGrid = self.getGrid();
        for (int x = selfGrid.x - radius; x < selfGrid.x + radius; x++)
        {
            for (int y = selfGrid.y - radius; y < selfGrid.y + radius; y++)
            {
                gridPos.x = x;
                gridPos.y = y;
                var obj = stage.getGridObj(gridPos);
                if (obj != null && self.getCamp() == obj.getCamp())
                {
                    list.Add(obj);
                }
            }
        }

        MovableObject movableObj = (MovableObject)self;
        // A side without a commander adds none.
        General commander = getSelfPlayer(movableObj);
        if (commander != null)
        {
            list.Add(commander);
        }

        return list;
    }

    // 得到敌方的单位，包括老大
    public List<MovableObject> getEnemyUnits(GameObj self)
    {
        self = self ? self : m_MainPlayer;
        if (!self.isMovableObject())
        {
            return null;
        }

        MovableObject movableObj = (MovableObject)self;
        List<MovableObject> list = getEnemySoldierList(movableObj);
        list.Add(getEnemyPlayer(movableObj));

        return list;
    }

    public List<MovableObject> getNearEnemyUnits(GameObj self)
    {
        // Like getNearUnits, but the window keeps only units whose camp differs from self's.
        self = self ? self : m_MainPlayer;
        if (!self.isMovableObject())
        {
            return null;
        }
        List<MovableObject> list = new List<MovableObject>();

        MapStage stage = SceneManager.Instance.getMapStage();
        int radius = 3;
        MapStage.Point2 gridPos;
        MapStage.Point2 selfGrid = self.getGrid();
        for (int x = selfGrid.x - radius; x < selfGrid.x + radius; x++)
        {
            for (int y = selfGrid.y - radius; y < selfGrid.y + radius; y++)
            {
                gridPos.x = x;
                gridPos.y = y;
                var obj = stage.getGridObj(gridPos);
                if (obj != null && self.getCamp() != obj.getCamp())
                {
                    list.Add(obj);
                }
            }
        }

        MovableObject movableObj = (MovableObject)self;
        // The enemy commander is appended even when it is outside the window, so it is always a
        // candidate; a side without a commander adds none.
        General commander = getEnemyPlayer(movableObj);
        if (commander != null)
        {
            list.Add(commander);
        }

        return list;
    }

    public List<UnityEngine.Vector3  > getObstacles()
    {
        // Only the two current commanders' positions are listed; a side whose commander field
        // converts to false is left out.
        List<UnityEngine.Vector3> list = new List<UnityEngine.Vector3>();
        if (m_MainPlayer)
        {
            list.Add(m_MainPlayer.getPosition());
        }

        if (m_EnemyPlayer)
        {
            list.Add(m_EnemyPlayer.getPosition());
        }

        return list;
    }

    public int getObjCount()
    {
        return m_objList.Count;
    }

    public int getWaitTime()
    {
        // The range widens with the number of generals and soldiers. With 45 objects the third
        // band applies and Random.Range(400, 800) gives an int from 400 to 799, since the upper
        // bound is exclusive.
        int nObjCount = GOBManager.Instance.getObjCount();
        if (nObjCount <= 20)
        {
            return UnityEngine.Random.Range(100, 200);
        }
        if (nObjCount <= 40)
        {
            return UnityEngine.Random.Range(200, 400);
        }
        if (nObjCount <= 60)
        {
            return UnityEngine.Random.Range(400, 800);
        }
        if (nObjCount <= 80)
        {
            return UnityEngine.Random.Range(600, 1200);
        }
        if (nObjCount <= 100)
        {
            return UnityEngine.Random.Range(800, 1600);
        }
        return UnityEngine.Random.Range(1000, 2000);
    }

    public bool addGeneral(MovableObject general)
    {
        return addGeneral(general, false);
    }

    /// <summary>
    /// A GUID already in m_objList is logged and rejected. Only with bMainGeneral is the general
    /// put in a side list: camp 1 goes to the main list and any other camp to the enemy list. The
    /// commander is reset to the list's first entry, so the first main general added stays
    /// commander until generalStartPlayed. Other generals are stored only in m_objList.
    /// </summary>
    public bool addGeneral(MovableObject general, bool bMainGeneral)
    {
        if (m_objList.ContainsKey(general.getGUID()))
        {
            Util.Log(string.Format("Error General already exist. guid = {0}", general.getGUID()));
            return false;
        }

        if (bMainGeneral)
        {
            if (general.getCamp() == 1)
            {
                m_MainPlayerList.Add((General)general);
                m_MainPlayer = m_MainPlayerList[0];
            }
            else
            {
                m_EnemyPlayerList.Add((General)general);
                m_EnemyPlayer = m_EnemyPlayerList[0];
            }
        }

        general.setAction(0, true);
        general.toScene();
        m_objList[general.getGUID()] = general;

        // Reinforcement generals are kept off the mini map.
        if (InterfaceManager.Instance.miniMapUI != null && !((General)general).reinforcements)
        {
            InterfaceManager.Instance.miniMapUI.addObj(general);
        }

        return true;
    }

    /// <summary>
    /// The first general in list order that is not dead gets battle state 2 and becomes its side's
    /// commander. If all are dead, null is returned and the commander field is left unchanged.
    /// </summary>
    public General generalStartPlayed(bool bMainGeneral)
    {
        List<General> generalList = null;
        if (bMainGeneral)
        {
            generalList = m_MainPlayerList;
        }
        else
        {
            generalList = m_EnemyPlayerList;
        }

        if (generalList == null)
        {
            return null;
        }

        General tempPlayer = null;
        foreach (General player in generalList)
        {
            if (!player.isDeath())
            {
                tempPlayer = player;
                break;
            }
        }

        if (tempPlayer == null)
        {
            return null;
        }

        tempPlayer.setBattleState(2);
        if (bMainGeneral)
        {
            m_MainPlayer = tempPlayer;
        }
        else
        {
            m_EnemyPlayer = tempPlayer;
        }
        return tempPlayer;
    }

    /// <summary>
    /// Sets action 0 on every registered soldier; generals are left alone.
    /// </summary>
    public void SoldierStand()
    {
        foreach (KeyValuePair<ulong, MovableObject> pair in m_objList)
        {
            MovableObject obj = pair.Value;
            if ( obj == null || !obj.isSoldier() )
            {
                continue;
            }

            obj.setAction(0);
        }
    }

    public List<MovableObject> getFormationCenterSoldierList(General general)
    {
        // Returns null when the general's formation has no config entry or there is no map stage.
        FormationInfo info = GameConfig.Instance.GetFormationInfo(general.getFormation());
        if ( info == null )
        {
            return null;
        }

        MapStage stage = SceneManager.Instance.getMapStage();
        if ( stage == null )
        {
            return null;
        }

        List<MovableObject> insertList = new List<MovableObject>();

        bool bGreater = false;
        // Camp 2 passes true so that getFormationOffect can place the formation for the opposite
        // side.
        if ( general.getCamp() == 2 )
        {
            bGreater = true;
        }
        MapStage.Point2 gridPos;
        // One centre soldier for each of the formation's five blocks.
        for ( int i = 0; i < 5; i++ )
        {
            gridPos.x = info.FormationPosX[i];
            gridPos.y = info.FormationPosY[i];
            gridPos = stage.getFormationOffect( gridPos, bGreater);
            // A radius of 2 scans a 4x4 block, for example x 3..6 around x 5. There is no camp
            // filter, and blocks with no unit add nothing, so the list holds from zero to five
            // soldiers.
            var soldier = getRangeAssembleSoldier(gridPos, 2);
            if ( soldier != null )
            {
                insertList.Add(soldier);    
            }
        }

        return insertList;
    }

    /// <summary>
    /// The first needRemainNum soldiers in list order are kept, and every later one gets action 6
    /// and is returned. With soldierNum 10 and iValue -3, the absolute value gives 7 to keep, so
    /// indices 7 to 9 are affected. soldierNum itself is not changed here.
    /// </summary>
    public List<MovableObject> deathSoldierNum(General general, int iValue)
    {
        List<MovableObject> needReviveSoldierList = new List<MovableObject>();
        int needRemainNum = Math.Max(0, general.soldierNum - Math.Abs(iValue));
        List<MovableObject> soldierList = getSoldierList(general);
        for (int index = 0; index < soldierList.Count; index++ )
        {
            if ( index >= needRemainNum )
            {
                var soldier = (Soldier)soldierList[index];
                soldier.setAction(6);
                needReviveSoldierList.Add(soldier);
            }
        }

        return needReviveSoldierList;
    }

    public void fleeSoldierNum(General general, int iValue)
    {
        // Same cut as deathSoldierNum: soldiers from index needRemainNum onward flee and
        // soldierNum is left as is.
        int needRemainNum = Math.Max(0, general.soldierNum - Math.Abs(iValue));
        List<MovableObject> soldierList = getSoldierList(general);
        for (int index = 0; index < soldierList.Count; index++)
        {
            if ( index >= needRemainNum )
            {
                soldierList[index].flee();
            }
        }
    }

    /// <summary>
    /// The count is clamped to the general's soldierNum and moved to the enemy general before the
    /// loop, so the loop cuts at the new total. With soldierNum 8 and iValue 3, the general keeps
    /// 5, the enemy gains 3, and soldiers at indices 5 to 7 switch side lists and take the enemy
    /// camp. Because soldierList is a copy, removing from the side lists inside the loop does not
    /// disturb the iteration.
    /// </summary>
    public List<MovableObject> defectSoldierNum(General general, int iValue)
    {
        List<MovableObject> needDefectSoldierList = new List<MovableObject>();
        General enemy = getEnemyPlayer(general);

        if (enemy == null)
        {
            return needDefectSoldierList;
        }

        iValue = Math.Abs(iValue);
        if (iValue > general.soldierNum)
        {
            iValue = general.soldierNum;
        }

        general.soldierNum = general.soldierNum - iValue;
        enemy.soldierNum = enemy.soldierNum + iValue;

        uint enemyCamp = enemy.getCamp();

        List<MovableObject> soldierList = getSoldierList(general);
        for (int index = 0; index < soldierList.Count; index++)
        {
            if (index >= general.soldierNum)
            {
                Soldier soldier = (Soldier)soldierList[index];
                // A soldier already in the enemy's camp keeps its place and is not returned.
                if (enemyCamp == soldier.getCamp())
                {
                    continue;
                }
                if (soldier.getCamp() == m_MainPlayer.getCamp())
                {
                    m_EnemySoldierList.Add(soldier);
                    m_MainSoldierList.Remove(soldier);   
                }
                else if ((soldier.getCamp() == m_EnemyPlayer.getCamp()))
                {
                    m_MainSoldierList.Add(soldier);
                    m_EnemySoldierList.Remove(soldier);
                }
                soldier.setCamp(enemy.getCamp());
                needDefectSoldierList.Add(soldier);
            }
        }

       return needDefectSoldierList;
    }

    /// <summary>
    /// Duplicates are rejected like generals. Unlike addGeneral, every soldier is added to the mini
    /// map.
    /// </summary>
    public bool addSoldier(MovableObject soldier)
    {
        if (m_objList.ContainsKey(soldier.getGUID()))
        {
            Util.Log(string.Format("Error Soldier already exist. guid = {0}", soldier.getGUID()));
            return false;
        }

        if (soldier.getCamp() == 1)
        {
            m_MainSoldierList.Add((Soldier)soldier);
        }
        else if (soldier.getCamp() == 2)
        {
            m_EnemySoldierList.Add((Soldier)soldier);
        }

        soldier.setAction(0, true);
        soldier.toScene();
        m_objList[soldier.getGUID()] = soldier;

        if (InterfaceManager.Instance.miniMapUI != null)
        {
            InterfaceManager.Instance.miniMapUI.addObj(soldier);
        }

        return true;
    }

    public bool addBullet(Bullet bullet)
    {
        // Bullets are started as soon as they are placed in the scene; a duplicate GUID is logged
        // and rejected.
        if (m_bulletList.ContainsKey(bullet.getGUID()))
        {
            Util.Log(string.Format("Error Bullet already exist. guid = {0}", bullet.getGUID()));
            return false;
        }
        bullet.toScene();
        bullet._start();        
        m_bulletList[bullet.getGUID()] = bullet;

        return true;
    }

    public void removeBullet(ulong guid)
    {
        if (m_bulletList.ContainsKey(guid))
        {
            m_bulletList[guid].Destory();
            m_bulletList.Remove(guid);
        }
    }

    public MovableObject findObj(ulong guid)
    {
        if (m_objList.ContainsKey(guid))
        {
            return m_objList[guid];
        }

        return null;
    }

    /// <summary>
    /// Destroys the object, drops it from the registry and its side list, and for a soldier
    /// decrements its side commander's soldierNum so the counter stays in step with the list. A
    /// removed general is taken out of its side list, but the commander fields keep their value.
    /// </summary>
    public void removeObj(ulong guid)
    {
        if (m_objList.ContainsKey(guid))
        {
            var obj = m_objList[guid];
            obj.Destory();
            m_objList.Remove(guid);
            if (obj.isSoldier())
            {
                removeSoldier((Soldier)obj);
                if (obj.getCamp() == m_MainPlayer.getCamp())
                {
                	m_MainPlayer.soldierNum = m_MainPlayer.soldierNum - 1;
                }
                else if (obj.getCamp() == m_EnemyPlayer.getCamp())
                {
                	m_EnemyPlayer.soldierNum = m_EnemyPlayer.soldierNum - 1;
                }
            }
            else if (obj.isGeneral())
            {
                removeGeneral((General)obj);
            }

            if (InterfaceManager.Instance.miniMapUI != null)
            {
                InterfaceManager.Instance.miniMapUI.removeObj(obj);
            }
        }
    }

    private void removeGeneral(General _general)
    {
        List<General> list = null;
        // The side is chosen by comparing with the current commanders' camps; a general of any
        // other camp changes no list.
        if (_general.getCamp() == m_MainPlayer.getCamp())
        {
            list = m_MainPlayerList;
        }
        else if (_general.getCamp() == m_EnemyPlayer.getCamp())
        {
            list = m_EnemyPlayerList;
        }

        if (list == null)
        {
            return;
        }
        list.Remove(_general);
        return;
    }

    private void removeSoldier(Soldier _soldier)
    {
        if (_soldier.getCamp() == 1)
        {
            m_MainSoldierList.Remove(_soldier);
        }
        else if (_soldier.getCamp() == 2)
        {
            m_EnemySoldierList.Remove(_soldier);
        }
    }

    /// <summary>
    /// With bDestory false, objects and bullets are only dropped from the registry without Destory
    /// being called; the mini map is cleared with the same flag.
    /// </summary>
    public void clearAllObj(bool bDestory)
    {
        MovableObject obj = null;
        foreach (KeyValuePair<ulong, MovableObject> pair in m_objList)
        {
            obj = pair.Value;
            if (bDestory)
            {
                obj.Destory();
            }
        }
        m_objList.Clear();
        m_MainPlayerList.Clear();
        m_EnemyPlayerList.Clear();
        m_MainSoldierList.Clear();
        m_EnemySoldierList.Clear();

        Bullet bullet = null;
        foreach (KeyValuePair<ulong, Bullet> pair in m_bulletList)
        {
            bullet = pair.Value;
            if (bDestory)
            {
                bullet.Destory();
            }
        }
        m_bulletList.Clear();

        if (InterfaceManager.Instance.miniMapUI != null)
        {
            InterfaceManager.Instance.miniMapUI.clearAllObj(bDestory);
        }
    }

    public void changeSoldierBattleState(MovableObject general, uint state)
    {
        // Only the side's soldiers change state; its general does not.
        List<MovableObject> soldierList = getSoldierList(general);
        foreach (MovableObject soldier in soldierList)
        {
            soldier.setBattleState(state);
        }
    }

    public void changeAllBattleState(uint state)
    {
        MovableObject obj = null;
        foreach ( KeyValuePair<ulong, MovableObject> pair in m_objList)
        {
            obj = pair.Value;
            obj.setBattleState(state);
        }
    }

    /// <summary>
    /// If the commanders are less than 128 units apart in x, the main one moves toward lower x and
    /// the enemy toward higher x by half the shortfall each. Main at 100 and enemy at 150 gives a
    /// gap of 50, so each moves 39 and the result is 61 and 189, 128 apart.
    /// </summary>
    public void adjustGeneralPos()
    {
        if (m_MainPlayer == null || m_EnemyPlayer == null)
        {
            return;
        }

        float mainX = m_MainPlayer.getPositionX();
        float enemyX = m_EnemyPlayer.getPositionX();

        int diffX = (int)Mathf.Abs(mainX - enemyX);
        int needDiff = 128;
        if (diffX < needDiff)
        {
            int addDiff = (needDiff - diffX) / 2;
            m_MainPlayer.setPositionX(mainX - addDiff);
            m_EnemyPlayer.setPositionX(enemyX + addDiff);
        }
    }

    public void GroupMoveTo(UnityEngine.Vector3 pos, bool bSelf)
    {
        Util.gameMain.GroupMoveTo(pos, bSelf);
    }

    public void Update()
    {
        // Destroyed objects are only collected here and removed after the loop, because removing
        // from a Dictionary while enumerating it throws.
        List<ulong> destoryGuid = new List<ulong>();
        MapStage.Point2 mainMaxGrid = new MapStage.Point2(-1, -1);
        MapStage.Point2 enemyMaxGrid = new MapStage.Point2(-1, -1);
        MovableObject obj = null;
        foreach(KeyValuePair<ulong, MovableObject> pair in m_objList)
        {
            obj = pair.Value;
            if (obj == null)
            {
                continue;
            }
            if (obj.isDestory())
            {
                // 不是老大默认就销毁，否则需要是增援才销毁
                if ( !obj.isGeneral() || ((General)obj).reinforcements || BattleManager.Instance.getBattleMode() == BattleMode.BattleMode_PVP )
                {
                    destoryGuid.Add(obj.getGUID());
                }
            }
            else
            {
                obj.doUpdate();

                if (!obj.isDeath())
                {
                    // Any camp other than the main commander's counts as the enemy side when the
                    // frontmost units are tracked.
                    if (obj.getCamp() == m_MainPlayer.getCamp())
                    {
                        // the main most back
                        if (mainMaxGrid.x == -1 || obj.getGridX() > mainMaxGrid.x)
                        {
                            mainMaxGrid = obj.getGrid();
                            m_BeforceMainObj = obj;
                        }
                    }
                    else
                    {
                        if (enemyMaxGrid.x == -1 || obj.getGridX() < enemyMaxGrid.x)
                        {
                            enemyMaxGrid = obj.getGrid();
                            m_BeforceEnemyObj = obj;
                        }
                    }
                }
            }
        }

        for (int i = 0; i < destoryGuid.Count; i++)
        {
            removeObj(destoryGuid[i]);
        }

        // Spacing and bullets are handled after the removals, so they see this frame's final set
        // of objects.
        adjustGeneralPos();
        UpdateBullet();
    }

    /// <summary>
    /// Uses the same collect-then-remove pattern as Update, so destroyed bullets leave m_bulletList
    /// only after the loop.
    /// </summary>
    protected void UpdateBullet()
    {
        List<ulong> destoryGuid = new List<ulong>();
        Bullet bullet = null;
        foreach (KeyValuePair<ulong, Bullet> pair in m_bulletList)
        {
            bullet = pair.Value;
            if (bullet == null)
            {
                continue;
            }
            if (bullet.isDestory())
            {
                destoryGuid.Add(bullet.getGUID());
            }
            else
            {
                bullet.doUpdate();
            }
        }

        for (int i = 0; i < destoryGuid.Count; i++)
        {
            removeBullet(destoryGuid[i]);
        }
    }
}
