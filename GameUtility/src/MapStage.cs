/*
 * Models the battle stage as a grid of 128×80 map-unit cells with a border that units may not
 * enter. It converts between world, map and grid coordinates and works out birth cells for
 * generals and formation soldiers. It also tracks which object holds each cell. mapGrid holds
 * persistent occupancy that changePos updates as objects move, while gridState is a per-frame mark
 * that Update clears. isUsableGridState combines both with the intent of nearby moving objects,
 * and the random, nearest and neighbourhood searches build on it. updateMapInfo must run before
 * any lookup, because it sizes the arrays and computes the usable ranges.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapStage
{
    /// <summary>
    /// 地图格子大小
    /// </summary>
    public const int MAP_GRID_SX = 128, MAP_GRID_SY = 80;
    /// <summary>
    /// 玩家出生位置偏移像素
    /// </summary>
    public const int CHAR_BIRTH_OFFSET_X = 2048;
    /// <summary>
    /// 玩家出生位置的远近程度 （0 ~ 6.4）
    /// </summary>
    public const float CHAR_BIRTH_OFFSET_WORLD_X = 6.4f;
    /// <summary>
    /// 相对屏幕1个像素点的地图单位值
    /// </summary>
    public const float POS_UNIT_Pixel = 320.0f;
    /// <summary>
    /// 地图的边框大小（格子数）
    /// </summary>
    public const int MAP_BORDER_LEFT = 8;
    public const int MAP_BORDER_RIGHT = 8;
    public const int MAP_BORDER_UP = 6;
    public const int MAP_BORDER_DOWN = 6;

    /// <summary>
    /// 大地图起始的偏移,玩家初始位置偏移
    /// </summary>
    public const int MAP_BIRTH_OFFSET_X = 2;
    public const int MAP_BIRTH_OFFSET_Y = 2;

    // 阵型算单位的阵型格子大小
    public const int formation_size_x = 5;
    public const int formation_size_y = 5;

    /// <summary>
    /// Formation slot number for each cell of the 5×5 formation, stored row by row. Slot 1 is the
    /// centre and the higher numbers spiral outward, first over the inner ring (2–9) and then the
    /// outer ring (10–25). Each number from 1 to 25 appears exactly once.
    /// </summary>
    public static int[] formation_char_index = { 17, 18, 19, 20, 21,
                                                    16, 5, 6, 7, 22,
                                                    15, 4, 1, 8, 23,
                                                    14, 3, 2, 9, 24,
                                                    13, 12, 11, 10, 25 };

    /// <summary>
    /// 地图Object名称
    /// </summary>
    public const string STAGE_NAME = "Stage001";
    public const string BACK_NAME = "2_Background";
    public const string FLOOR_NAME = "3_Floorground";

    /// <summary>
    /// With the default 10240×2528 size the grid has 80 columns and 31 rows.
    /// </summary>
    public int width = 10240;

    public int height = 2528;

    /// <summary>
    /// Pixel rectangle inside the border, which updateMapRange fills in.
    /// </summary>
    public RangePos mapRange;

    /// <summary>
    /// Inclusive range of grid cells inside the border. It is the stage area that isStageArea and
    /// the searches test against.
    /// </summary>
    public RangePos gridRange;

    public int gridNumX;
    public int gridNumY;

    /// <summary>
    /// 地图障碍物信息
    /// </summary>
    public MovableObject[,] mapGrid;
    
    /// <summary>
    /// Per-frame cell marks that Update resets to 0. Only the value 1 blocks a cell, and only when
    /// another object occupies it.
    /// </summary>
    public int[,] gridState;

    private float realminX;
    private float realminY;
    /// <summary>
    /// Together with realminX and realminY, these define the world-space box that the map's width
    /// and height are mapped onto: 32 world units across and 7.9 deep.
    /// </summary>
    private float realmaxZ = 1.5f;
    private float realsizeX = 32.0f;
    private float realsizeZ = 7.9f;

    public void updateMapInfo()
    {
        RegionalMapInfo regionalMap = BattleManager.Instance.RegionalInfo;
        // The range must be computed before the grid, and both only after width and height are
        // final.
        updateMapRange();
        updateMapGrid();
    }

    public void updateMapRange()
    {
        // With the defaults the pixel range is (1024, 480)–(9216, 2048).
        mapRange.x1 = MAP_BORDER_LEFT * MAP_GRID_SX;
        mapRange.y1 = MAP_BORDER_UP * MAP_GRID_SY;
        mapRange.x2 = width - MAP_BORDER_RIGHT * MAP_GRID_SX;
        mapRange.y2 = height - MAP_BORDER_DOWN * MAP_GRID_SY;

        gridRange.x1 = mapRange.x1 / MAP_GRID_SX;
        gridRange.y1 = mapRange.y1 / MAP_GRID_SY;
        // The subtraction makes the bounds inclusive. With the defaults, 9216/128 − 1 = 71 and
        // 2048/80 − 1 = 24, giving cells (8, 6)–(71, 24).
        gridRange.x2 = (mapRange.x2 / MAP_GRID_SX) - 1;
        gridRange.y2 = (mapRange.y2 / MAP_GRID_SY) - 1;
    }

    public void updateMapGrid()
    {
        gridNumX = width / MAP_GRID_SX;//80
        gridNumY = height / MAP_GRID_SY;//31

        // Arrays are indexed [y, x]. Rebuilding them drops every occupant, which is why
        // clearAllObj calls this method.
        mapGrid = new MovableObject[gridNumY, gridNumX];
        gridState = new int[gridNumY, gridNumX];
        for (int y = 0; y < gridNumY; y++)
        {
            for (int x= 0; x < gridNumX; x++)
            {
                mapGrid[y, x] = null;
                gridState[y, x] = 0;
            }
        }
    }

    public int getMapWidth()
    {
        return width;
    }

    public int getMapHeight()
    {
        return height;
    }

    public RangePos getMapRange()
    {
        return mapRange;
    }

    public RangePos getGridRange()
    {
        return gridRange;
    }

    public RangePos getGridPixelRange()
    {
        // Returns the pixel centres of the two corner cells, not the cell edges. Cell (8, 6)
        // becomes (1088, 520).
        Point2 p1 = new Point2(gridRange.x1, gridRange.y1);
        Point2 p2 = new Point2(gridRange.x2, gridRange.y2);

        p1 = grid2Pos(p1);
        p2 = grid2Pos(p2);

        return new RangePos(p1.x, p1.y, p2.x, p2.y);
    }

    public int gridRangeX1() { return gridRange.x1; }
    public int gridRangeX2() { return gridRange.x2; }
    public int gridRangeY1() { return gridRange.y1; }
    public int gridRangeY2() { return gridRange.y2; }

    public Vector3 mapCenterPos()
    {
        Vector3 pos = Vector3.zero;
        // Integer midpoint of the bordered area, with map y placed in z. With the defaults this is
        // (5120, 0, 1264), which is then converted to world space.
        pos.x = mapRange.x1 + (mapRange.x2 - mapRange.x1) / 2;
        pos.z = mapRange.y1 + (mapRange.y2 - mapRange.y1) / 2;
        pos.y = 0;

        return mapPos2WorldPos(pos);
    }

    public Vector3 worldPos2MapPos(Vector3 pos)
    {
        // Map x = (world x − realminX)/32 × width, map y = −world y × 320, and map z = |1.5 −
        // world z|/7.9 × height.
        return new Vector3((pos.x - realminX)
        / realsizeX * width, -(pos.y * POS_UNIT_Pixel), Mathf.Abs(realmaxZ - pos.z)
            / realsizeZ * height);
    }

    public Vector3 mapPos2WorldPos(Vector3 pos)
    {
        Vector3 out_pos = new Vector3();
        // The inverse mapping: world x = realminX + 32 × map x / width, and world z = 1.5 − 7.9 ×
        // map z / height. A map z of half the height gives 1.5 − 3.95 = −2.45.
        out_pos.x = realminX + realsizeX * pos.x / width;
        out_pos.y = pos.y / POS_UNIT_Pixel + realminY;
        out_pos.z = realmaxZ - realsizeZ * pos.z / height;
        out_pos.y = -out_pos.y;
        return out_pos;
    }

    public Rect worldRect2MapRect(Rect rc)
    {
        Rect out_rc = new Rect();

        // The rect's x and y are treated as world x and z. Both corners are converted and the size
        // is rebuilt from the converted corners.
        Vector3 p = new Vector3(rc.x, 0, rc.y);
        Vector3 p2 = new Vector3(rc.x + rc.width, 0, rc.y + rc.height);

        p = worldPos2MapPos(p);
        p2 = worldPos2MapPos(p2);

        out_rc.x = p.x;
        out_rc.y = p.z;
        out_rc.width = p2.x - p.x;
        out_rc.height = p2.z - p.z;
        return out_rc;
    }

    public Point2 getFormationOffect(Point2 gPos, bool bRight)
    {
        Point2 p = new Point2();

        p.x = gPos.x;
        p.y = gPos.y;
        // On the right side the formation's columns are counted back from gridRange.x2 and moved 2
        // more cells inward. With the defaults, gPos (0, 0) gives (65, 8) on the right and (10, 8)
        // on the left.
        if (bRight)
        {
            p.x = gridRange.x2 - p.x - (formation_size_x - 1);
            p.x -= 2;
            p.y += 2;
        }
        else
        {
            p.x = gridRange.x1 + p.x;
            p.x += 2;
            p.y += 2;
        }
        p.y = gridRange.y1 + p.y;

        return p;
    }

    public Point2 getGeneralBirthPos(Point2 gPos, bool bRight)
    {
        return grid2Pos(getGeneralBirthGrid(gPos, bRight));
    }

    private Point2 getGeneralBirthGrid(Point2 gPos, bool bRight)
    {
        Point2 p = new Point2();
        p.x = gPos.x;
        p.y = gPos.y;

        // Mirrors gPos horizontally like the formation offset but without the formation width.
        // With the defaults, gPos (0, 0) gives (69, 8) on the right and (10, 8) on the left.
        if (bRight)
        {
            p.x = gridRange.x2 - p.x;
            p.x -= 2;
            p.y += 2;
        }
        else
        {
            p.x = gridRange.x1 + p.x;
            p.x += 2;
            p.y += 2;
        }
        p.y = gridRange.y1 + p.y;
        return p;
    }

    public Point2 getSoldierBirthPos(Point2 gPos, int index, bool bRight)
    {
        return grid2Pos(getSoldierBirthGrid(gPos, index, bRight));
    }

    private Point2 getSoldierBirthGrid(Point2 gPos, int index, bool bRight)
    {
        // Looks up the slot's position in the 5×5 table and adds the formation's corner cell.
        // Index 1 sits at entry 12, so it is placed 2 cells right and 2 cells down from that
        // corner. An index not in the table leaves p at the corner itself.
        Point2 ogPos = getFormationOffect(gPos, bRight);
        Point2 p = new Point2();
        for (int i = 0; i < (formation_size_x * formation_size_y); ++i)
        {
            if (formation_char_index[i] == index)
            {
                p.x = i % formation_size_x;
                p.y = i / formation_size_y;
            }
        }
        p.x += ogPos.x;
        p.y += ogPos.y;
        return p;
    }

    public Point2 grid2Pos(Point2 grid)
    {
        // Returns the centre pixel of the cell: cell (8, 6) gives (8×128+64, 6×80+40) = (1088,
        // 520).
        return new Point2(grid.x * MAP_GRID_SX + MAP_GRID_SX / 2, grid.y * MAP_GRID_SY + MAP_GRID_SY / 2);        
    }

    public Vector3 grid2Pos(Point2 grid, float y)
    {
        return new Vector3(grid.x * MAP_GRID_SX + MAP_GRID_SX / 2, y, grid.y * MAP_GRID_SY + MAP_GRID_SY / 2);
    }

    public Point2 pos2Grid(Point2 pos)
    {
        // Integer division picks the cell. The result is clamped to the grid array bounds but not
        // to the stage range, so border cells can be returned.
        int gx = pos.x / MAP_GRID_SX;
        int gy = pos.y / MAP_GRID_SY;

        if (gx < 0) gx = 0;
        if (gy < 0) gy = 0;
        if (gx >= gridNumX) gx = gridNumX - 1;
        if (gy >= gridNumY) gy = gridNumY - 1;

        return new Point2(gx, gy);
    }

    public Point2 pos2Grid(Vector3 pos)
    {
        Point2 p = new Point2();
        // Map z is used as the grid's y axis, and fractions are truncated before dividing.
        p.x = (int)pos.x;
        p.y = (int)pos.z;

        return pos2Grid(p);
    }

    public void adjustGrid(ref Point2 grid)
    {
        // Clamps each axis separately into the inclusive stage range.
        if (grid.x < gridRange.x1)
        {
            grid.x = gridRange.x1;
        }
        else if (grid.x > gridRange.x2)
        {
            grid.x = gridRange.x2;
        }
        if (grid.y < gridRange.y1)
        {
            grid.y = gridRange.y1;
        }
        else if (grid.y > gridRange.y2)
        {
            grid.y = gridRange.y2;
        }
    }

    /****
     * 更新状态，移动-> 冲突避免，从而更新到新图块格子并且占位
     ****/
    public Point2 changePos(MovableObject obj)
    {
        // The cells are computed from the last and current positions, so the object is registered
        // in a cell only after it has moved into it.
        Point2 lastGridPos = pos2Grid(obj.getLastPosition());
        Point2 curGridPos = pos2Grid(obj.getPosition());
        Point2 destGridPos = obj.getTargetGrid();


        // The previous cell's occupant is read before any write, so the release test at the end
        // sees who held the cell before this call.
        MovableObject lastObj = mapGrid[lastGridPos.y, lastGridPos.x];
        MovableObject curObj = mapGrid[curGridPos.y, curGridPos.x];
        if (curObj != obj)
        {
            if (curObj != null)
            {
                // Another object already holds the cell. The outcome depends on whether that
                // holder is leaving (Out), and on death and general status.
                Avoid(curObj, obj);

                if (curObj.moveGridState == MoveGridState.MoveGridState_Out)
                {
                    // 走停止
                    if ((destGridPos.x == curGridPos.x && destGridPos.y == curGridPos.y))
                    {
                        obj.moveGridState = MoveGridState.MoveGridState_Enter;
                    }
                    else
                    {
                        obj.moveGridState = MoveGridState.MoveGridState_Out;
                    }

                    // A leaving holder gives up its cell to the arriving object unless the holder
                    // is a general.
                    if (!curObj.isGeneral())
                    {
                        mapGrid[curGridPos.y, curGridPos.x] = obj;
                    }                   
                }
                else
                {
                    // 走停止
                    if ((destGridPos.x == curGridPos.x && destGridPos.y == curGridPos.y))
                    {
                        obj.moveGridState = MoveGridState.MoveGridState_NULL;
                    }
                    else
                    {
                        obj.moveGridState = MoveGridState.MoveGridState_Move;
                    }

                    // A staying holder keeps its cell unless it is dead or the arriving object is
                    // a general.
                    if (curObj.isDeath())
                    {
                        // 路过死亡, 保证死亡先移动(敌方用上)
                        mapGrid[curGridPos.y, curGridPos.x] = obj;
                    }
                    else if (obj.isGeneral())
                    {
                        // 主角path
                        mapGrid[curGridPos.y, curGridPos.x] = obj;
                    }                                        
                }
            }
            else
            {
                // 走停止
                if ((destGridPos.x == curGridPos.x && destGridPos.y == curGridPos.y))
                {
                    obj.moveGridState = MoveGridState.MoveGridState_Enter;
                }
                else
                {
                    obj.moveGridState = MoveGridState.MoveGridState_Out;
                }
                // An empty cell is claimed at once, and the state shows whether the object stops
                // here (Enter) or passes through (Out).
                mapGrid[curGridPos.y, curGridPos.x] = obj;
            }
        }
        else
        {
            // 走停止
            if ((destGridPos.x == curGridPos.x && destGridPos.y == curGridPos.y))
            {
                // The object already holds this cell, and the state depends only on whether it is
                // at its target and still moving.
                if (obj.isMoving())
                {
                    obj.moveGridState = MoveGridState.MoveGridState_Enter;
                }
                else
                {
                    obj.moveGridState = MoveGridState.MoveGridState_IDEL;
                }
            }
            else
            {
                if (obj.isMoving())
                {
                    obj.moveGridState = MoveGridState.MoveGridState_Out;
                }
                else
                {
                    obj.moveGridState = MoveGridState.MoveGridState_IDEL;
                }
            }
        }

        // 保证图块开锁之前判断是否还持有
        if (lastObj == obj)
        {
            // The old cell is freed only if this object still held it and actually changed cells,
            // so a cell that another object has taken over is left alone.
            if (lastGridPos.x != curGridPos.x || lastGridPos.y != curGridPos.y)
            {
                mapGrid[lastGridPos.y, lastGridPos.x] = null;
            }
        }
        
        return curGridPos;
    }

    private void Avoid(MovableObject srcObj, MovableObject selfObj)
    {
        // Nothing happens when both objects have battle state 0. Otherwise a stationary,
        // non-general object that is in battle (state not 0) is chosen to step aside.
        if (srcObj.getBattleState() == 0 && selfObj.getBattleState() == 0)
        {
            return;
        }

        // The whole check is skipped while the moving object is still in its avoidance cooldown.
        if (selfObj.collideTime <= 0)
        {
            // 主角左右走动
            if (srcObj.isGeneral())
            {                
                if (!selfObj.isGeneral() && selfObj.getBattleState() != 0)
                {
                    if (!selfObj.isMoving() && selfObj.collideTime <= 0)
                    {
                        // A 1-second cooldown together with the OnAvoid signal asks the object to
                        // move, and the cooldown stops it being told again at once.
                        selfObj.collideTime = 1.0f;   
                        selfObj.setSignal("OnAvoid");
                    }
                }
            }
            else if (selfObj.isGeneral())
            {
                if (!srcObj.isGeneral() && srcObj.getBattleState() != 0)
                {
                    if (!srcObj.isMoving() && srcObj.collideTime <= 0)
                    {
                        srcObj.collideTime = 1.0f;
                        srcObj.setSignal("OnAvoid");
                    }
                }
            }
            else if (!srcObj.isMoving() && !selfObj.isMoving())
            {
                // When neither object is a general and both are stationary, the moving object
                // (selfObj) is asked first and the cell's holder second.
                if (selfObj.getBattleState() != 0)
                {
                    if (selfObj.collideTime <= 0)
                    {
                        selfObj.collideTime = 1.0f;
                        selfObj.setSignal("OnAvoid");
                    }
                }
                else if (srcObj.getBattleState() != 0)
                {
                    if (srcObj.collideTime <= 0)
                    {
                        srcObj.collideTime = 1.0f;
                        srcObj.setSignal("OnAvoid");
                    }
                }
            }   
        }
    }

    public void removeGridObj(MovableObject obj)
    {
        Point2 pos = pos2Grid(obj.getPosition());
        // The cell is cleared only if this object holds it, so an object that has already been
        // displaced does not wipe the new occupant.
        if (mapGrid[pos.y, pos.x] == obj)
        {
            mapGrid[pos.y, pos.x] = null;
        }
    }

    /// <summary>
    /// 清空所有占用块，场景重载唯一使用接口。
    /// (禁止 -> OccupyBlankGrid 某一阵营占用阵型块，另一阵营从外部占用.)
    /// </summary>
    public void clearAllObj()
    {
        updateMapGrid();
    }

    public MovableObject getPosObj(Point2 pos)
    {
        Point2 g = pos2Grid(pos);
        return getGridObj(g);
    }

    public MovableObject getPosObj(Vector3 pos)
    {
        Point2 g = pos2Grid(pos);
        return getGridObj(g);
    }

    public MovableObject getGridObj(Point2 g)
    {
        // Cells outside the stage range read as empty even if something is stored there.
        if (!isStageArea(g))
        {
            return null;
        }
        return mapGrid[g.y, g.x];
    }

    public bool isStageArea(Point2 g)
    {
        if (g.x < gridRange.x1 || g.x > gridRange.x2)
        {
            return false;
        }
        if (g.y < gridRange.y1 || g.y > gridRange.y2)
        {
            return false;
        }
        return true;
    }

    public void Update()
    {
        for (int y = 0; y < gridNumY; y++)
        {
            for (int x = 0; x < gridNumX; x++)
            {
                // Runs once per frame to clear the marks, so a setGridState mark lasts only until
                // the next Update.
                gridState[y, x] = 0;
            }
        }
    }

    public void setGridState(Point2 g, int value)
    {
        // Not bounds-checked: g must lie inside the grid arrays.
        gridState[g.y, g.x] = value;
    }

    public int getGridState(Point2 g)
    {
        return gridState[g.y, g.x];
    }

    public bool isUsableGridState(Point2 g, GameObj self)
    {
        if (g.x < gridRange.x1 || g.x > gridRange.x2)
        {
            return false;
        }
        if (g.y < gridRange.y1 || g.y > gridRange.y2)
        {
            return false;
        }

        // A cell is refused if another object holds it and reports that it occupies the grid.
        // Passing null for self means any occupant counts as "another".
        MovableObject srcObj = getGridObj(g);
        if (srcObj != null && srcObj != self 
            && srcObj.isOccupyGrid())
        {
            return false;
        }

        if (srcObj != null && srcObj != self)
        {
            // A held cell is also refused when it was marked 1 during this frame.
            int state = gridState[g.y, g.x];
            if (state == 1)
            {
                return false;
            }
        }

        int[,] pos = new int[,] { { 1, 0 }, { 1, -1 }, { 1, 1 }, { 0, -1 }, { 0, 1 }, 
                                  { -1, 0 }, { -1, -1 }, { -1, 1 } };
        Point2 nearPos;
        Point2 srcPos = new Point2(-1,-1);
        int len = pos.GetLength(0);

        // A cell is also refused when a moving object in any of the 8 neighbouring cells targets
        // it and is at most one cell away from it.
        for (int i = 0; i < len; ++i)
        {
            nearPos.x = g.x + pos[i, 0];
            nearPos.y = g.y + pos[i, 1];

            if (nearPos.x < gridRange.x1 || nearPos.x > gridRange.x2)
                continue;
            if (nearPos.y < gridRange.y1 || nearPos.y > gridRange.y2)
                continue;

            srcObj = getGridObj(nearPos);
            if (srcObj != null && srcObj != self 
                && srcObj.isMoving())
            {
                srcPos = srcObj.getGrid();
                Point2 dstPos = srcObj.getTargetGrid();
                if (dstPos.x == g.x && dstPos.y == g.y)
                {
                    int dx1 = Mathf.Abs(srcPos.x - g.x);
                    int dy1 = Mathf.Abs(srcPos.y - g.y);
                    if (dx1 <= 1 && dy1 <= 1)
                    {
                        return false;
                    }
                }
            }
        }

        return true;
    }

    /// <summary>
    /// 地图内随机坐标
    /// </summary>
    public Point2 mapRandomPos()
    {
        Point2 out_g = new Point2();
        bool isGood = false;
        int times = 0;
        do
        {
            // Unity's integer Random.Range excludes its upper bound, so x2 and y2 themselves are
            // never drawn.
            out_g.x = UnityEngine.Random.Range(gridRange.x1, gridRange.x2);
            out_g.y = UnityEngine.Random.Range(gridRange.y1, gridRange.y2);
            isGood = isUsableGridState(out_g, null);
            times++;
        }
        while (!isGood && times < 10);
        // After 10 failed tries the last drawn cell is returned anyway, converted to its centre
        // pixel.
        out_g = grid2Pos(out_g);
        return out_g;
    }
    /// <summary>
    /// 范围内随机技能坐标(以自己为中心) 
    /// </summary>
    /// <param name="g"></param>
    /// <returns></returns>
    public Point2 rangeRandomPos(Point2 g)
    {
        Point2 out_g = new Point2();
        bool isGood = false;
        int times = 0;
        int area = 3;
        do
        {
            // The range is exclusive of the top, so an area of 3 draws offsets from −3 to +2
            // around g.
            out_g.x = UnityEngine.Random.Range(g.x - area, g.x + area);
            out_g.y = UnityEngine.Random.Range(g.y - area, g.y + area);
            isGood = isUsableGridState(out_g, null);
            // The cell is clamped only after its usability was tested, and the last cell drawn is
            // returned even if no try succeeded.
            adjustGrid(ref out_g);
            times++;
        }
        while (!isGood && times < 10);
        out_g = grid2Pos(out_g);
        return out_g;
    }

    /// <summary>
    /// 指定坐标范围内的最近有效格子
    /// </summary>
    /// <param name="g"></param>
    /// <returns></returns>
    public Point2 rangeNearestGrid(Point2 g)
    {
        Point2 out_g = new Point2(-1, -1);
        // Checks the 8 directions at distance 1, then at distance 2, and returns the first usable
        // cell as grid coordinates, unlike the random searches, which return pixels.
        int[,] pos ={{1,0}, {1,-1} , {1,1}, {0,-1},  {0,1},   {-1,0},  {-1,-1},{-1,1}};       
        int area = 2;
        for (int i = 1; i <= area; ++i)
        {
            for (int j = 0; j < pos.GetLongLength(0); ++j)
            {
                out_g.x = g.x + pos[j, 0] * i;
                out_g.y = g.y + pos[j, 1] * i;
                if (out_g.x < gridRange.x1 || out_g.x > gridRange.x2)
                    continue;
                if (out_g.y < gridRange.y1 || out_g.y > gridRange.y2)
                    continue;
                if (isUsableGridState(out_g, null))
                    return out_g;
            }
        }
        // (−1, −1) means no usable cell was found within two steps.
        return new Point2(-1, -1);
    }

    /// <summary>
    /// 查得下一步可走区域
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public Point2 getVicinityPos(GameObj self)
    {
        Point2 g = self.getGrid();

        int[,] pos = { { 1, 0 }, { 1, -1 }, { 1, 1 }, { 0, -1 }, { 0, 1 }, 
                       { -1, 0 }, { -1, -1 }, { -1, 1 } };
        // When the direction is 0 the order is reversed so the search starts on the negative-x
        // side.
        if (self.getDirection() == 0)
        {
            pos = new int[,] { { -1, 0 }, { -1, -1 }, { -1, 1 }, { 0, -1 }, { 0, 1 }, 
                               { 1, 0 }, { 1, -1 }, { 1, 1 }, };
        }

        Point2 out_g = new Point2(-1, -1);
        // A general tries only the first direction in the order, while other objects try all 8.
        int loop = self.isGeneral() ? 1 : pos.GetLength(0);
        for (int i = 0; i < loop; ++i)
        {
            Point2 nearGrid;
            nearGrid.x = g.x + pos[i, 0];
            nearGrid.y = g.y + pos[i, 1];
            
            if (nearGrid.x < gridRange.x1 || nearGrid.x > gridRange.x2)
                continue;
            if (nearGrid.y < gridRange.y1 || nearGrid.y > gridRange.y2)
                continue;

            bool flag = isUsableGridState(nearGrid, self);
            if (flag)
            {
                // Returns the centre pixel of the first usable neighbour, or (−1, −1) if none is
                // found.
                out_g = grid2Pos(nearGrid);
                return out_g;
            }
        }

        return out_g;
    }

    public Point2 getVicinityPos(GameObj self, float angle, int moveNum)
    {
        // At least one step is always tried in each direction.
        moveNum = moveNum <= 0 ? 1 : moveNum;
        Point2 g = self.getGrid();

        if (angle < 0)
        {
            // A single +360 is added, so −30 becomes 330 and maps to sector 7.
            angle = 360 + angle;
        }

        // 8个方向
        int lastDir = 0;
        // Each sector spans 45°. A boundary value such as 22.5 falls into the lower-numbered
        // sector because the first matching test wins.
        if (angle <= 22.5 || angle >= 337.5)
        {
            lastDir = 0; 
        }
        else if (angle >= 22.5 && angle <= 67.5)
        {
            lastDir = 1; 
        }
        else if (angle >= 67.5 && angle <= 112.5)
        {
            lastDir = 2; 
        }
        else if (angle >= 112.5 && angle <= 157.5)
        {
            lastDir = 3; 
        }
        else if (angle >= 157.5 && angle <= 202.5)
        {
            lastDir = 4; 
        }
        else if (angle >= 202.5 && angle <= 247.5)
        {
            lastDir = 5; 
        }
        else if (angle >= 247.5 && angle <= 292.5)
        {
            lastDir = 6; 
        }
        else if (angle >= 292.5 && angle <= 337.5)
        {
            lastDir = 7; 
        }

        // Unit steps for sectors 0–7. For direction 0 every step is negated, which rotates the
        // table by 180°.
        int[,] pos = { { 1, 0 }, { 1, 1 }, { 0, 1 }, { -1, 1 }, 
                       { -1, 0 }, { -1, -1 }, { 0, -1 }, { 1, -1 } };

        if (self.getDirection() == 0)
        {
            pos = new int[,]{ { -1, 0 }, { -1, -1 }, { 0, -1 }, { 1, -1 }, 
                              { 1, 0 }, { 1, 1 }, { 0, 1 }, { -1, 1 } };
        }

        Point2 out_g = new Point2(-1, -1);
        int serachLen = 3; // 来回搜索长度
        int angleIndex = 0;

        for (int i = 0; i < serachLen; ++i)
        {
            // The three passes try lastDir, then lastDir − 1, then lastDir + 1. For lastDir 0 that
            // is sectors 0, 7 and 1.
            int j = i / 2 + i % 2;
            angleIndex = lastDir - j;
            if (i % 2 == 0)
            {
                angleIndex = lastDir + j;
            }
            // Wraps into 0–7: −1 becomes 7, and 8 becomes 8 − 8 = 0.
            if (angleIndex < 0)
            {
                angleIndex = pos.GetLength(0) + angleIndex;
            }
            if (angleIndex >= pos.GetLength(0))
            {
                angleIndex = pos.GetLength(0) - angleIndex;
            }

            // Steps outward 1 to moveNum cells in the chosen direction and returns the first
            // usable cell's centre pixel.
            for (int k = 1; k <= moveNum; ++k)
            {
                Point2 nearGrid;
                nearGrid.x = g.x + pos[angleIndex, 0] * k;
                nearGrid.y = g.y + pos[angleIndex, 1] * k;

                if (nearGrid.x < gridRange.x1 || nearGrid.x > gridRange.x2)
                    continue;
                if (nearGrid.y < gridRange.y1 || nearGrid.y > gridRange.y2)
                    continue;

                bool flag = isUsableGridState(nearGrid, self);
                if (flag)
                {
                    out_g = grid2Pos(nearGrid);
                    return out_g;
                }
            }            
        }

        return out_g;
    }

    /// <summary>
    /// 选取下路径
    /// </summary>
    /// <param name="beginGrid"></param>
    /// <param name="endGrid"></param>
    /// <returns></returns>
    public List<Point2> searchPaths(Point2 beginGrid, Point2 endGrid)
    {
        // An empty list means that the start or the end lies outside the stage range.
        List<Point2> paths = new List<Point2>();
        // 起始点检测
        if (beginGrid.x < gridRange.x1 || beginGrid.x > gridRange.x2)
        {
            return paths;
        }
        if (beginGrid.y < gridRange.y1 || beginGrid.y > gridRange.y2)
        {
            return paths;
        }
        // 终点检测
        if (endGrid.x < gridRange.x1 || endGrid.x > gridRange.x2)
        {
            return paths;
        }
        if (endGrid.y < gridRange.y1 || endGrid.y > gridRange.y2)
        {
            return paths;
        }

        // 起始点
        paths.Add(beginGrid);
        // The path first moves straight along the longer axis for |dx − dy| cells, then diagonally
        // for the remaining min(dx, dy) cells, so it lands on the end cell.
        int dx = System.Math.Abs(beginGrid.x - endGrid.x);
        int dy = System.Math.Abs(beginGrid.y - endGrid.y);
        int left = System.Math.Abs(dx - dy);
        Point2 lastGrid = beginGrid;
        // 斜形路线 45度
        if (left > 0 && dx > 0 && dy > 0)
        {
            for (int i = 0; i < left; ++i)
            {
                Point2 thisGrid = new Point2();
                if (dx > dy)
                {
                    thisGrid.x = (beginGrid.x > endGrid.x) ? lastGrid.x - 1 : lastGrid.x + 1;
                    thisGrid.y = lastGrid.y;
                }
                else if (dx < dy)
                {
                    thisGrid.y = (beginGrid.y > endGrid.y) ? lastGrid.y - 1 : lastGrid.y + 1;
                    thisGrid.x = lastGrid.x;
                }
                paths.Add(thisGrid);
                lastGrid = thisGrid;

                // The list is capped at 5 cells including the start. For (10, 10)→(16, 12) it
                // stops at (14, 10), while (10, 10)→(13, 12) finishes with (11, 10), (12, 11),
                // (13, 12).
                if (paths.Count >= 5)
                {
                    return paths;
                }
            }
        }

        // 终点必落
        int lastlen = System.Math.Min(dx, dy);
        // When the two points share a row or column, the second loop walks the full distance in a
        // straight line.
        if (lastlen == 0)
        {
            lastlen = System.Math.Max(dx, dy);
        }
        for (int i = 0; i < lastlen; ++i)
        {
            Point2 thisGrid = new Point2();
            if (beginGrid.x == endGrid.x)
            {
                thisGrid.x = beginGrid.x;
            }
            else
            {
                thisGrid.x = (beginGrid.x > endGrid.x) ? lastGrid.x - 1 : lastGrid.x + 1;
            }
            if (beginGrid.y == endGrid.y)
            {
                thisGrid.y = beginGrid.y;
            }
            else
            {
                thisGrid.y = (beginGrid.y > endGrid.y) ? lastGrid.y - 1 : lastGrid.y + 1;
            }
            paths.Add(thisGrid);
            lastGrid = thisGrid;

            if (paths.Count >= 5)
            {
                return paths;
            }
        }

        return paths;
    }

    /// <summary>
    /// Integer pair used both for grid cells and for pixel positions, depending on the method.
    /// </summary>
    public struct Point2
    {
        public int x, y;

        public Point2(int ix, int iy)
        {
            x = ix;
            y = iy;
        }

        static public int Distance(Point2 p1, Point2 p2)
        {
            // Manhattan distance: (1, 2) and (4, 0) are 3 + 2 = 5 apart.
            return Mathf.Abs(p1.x - p2.x) + Mathf.Abs(p1.y - p2.y);
        }

        public override bool Equals(object o)
        {
            Point2 p = (Point2)o;
            return (x == p.x && y == p.y);
        }

        public override int GetHashCode()
        {
            // XOR of the two coordinates, so (1, 2) and (2, 1) share a hash while Equals still
            // tells them apart.
            return x ^ y;
        }

        public static bool operator ==(Point2 p1, Point2 p2)
        {
            return (p1.x == p2.x && p1.y == p2.y);
        }

        public static bool operator !=(Point2 p1, Point2 p2)
        {
            return (p1.x != p2.x || p1.y != p2.y);
        }
    }

    /// <summary>
    /// Rectangle given by two corners; mapRange and gridRange both treat the second corner as
    /// bottom-right.
    /// </summary>
    public struct RangePos
    {
        public int x1, y1, x2, y2;

        public RangePos(int ix1, int iy1, int ix2, int iy2)
        {
            x1 = ix1;
            y1 = iy1;
            x2 = ix2;
            y2 = iy2;
        }
    }
}
