/*
 * Sorts movable objects by Manhattan grid distance from a reference object, nearest first, with
 * ties broken by the smaller horizontal offset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Game object comparer.
/// </summary>
public class GameObjComparer : IComparer<MovableObject>
{
    public MovableObject m_obj = null;
    public GameObjComparer(MovableObject obj)
    {
        m_obj = obj;
    }

    public int Compare(MovableObject obj1, MovableObject obj2)
    {
        MapStage.Point2 p1 = obj1.getGrid();
        MapStage.Point2 p2 = obj2.getGrid();
        MapStage.Point2 cp = m_obj.getGrid();
        // Example, from (0,0): (1,2) and (2,1) are both 3 away, and (1,2) comes first because its
        // x offset 1 is less than 2. Remaining ties return 0.
        int iDis1 = System.Math.Abs(p1.x - cp.x) + System.Math.Abs(p1.y - cp.y);
        int iDis2 = System.Math.Abs(p2.x - cp.x) + System.Math.Abs(p2.y - cp.y);
        if (iDis1 > iDis2) { return +1; }
        if (iDis1 < iDis2) { return -1; }
        if (iDis1 == iDis2)
        {
            int iX1 = System.Math.Abs(p1.x - cp.x);
            int iX2 = System.Math.Abs(p2.x - cp.x);
            if (iX1 > iX2) { return +1; }
            if (iX1 < iX2) { return -1; }
        }

        return 0;
    }
}
