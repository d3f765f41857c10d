/// <summary>
/// GameObj.moveWay values: MOVE_NORMAL (0) walks the searched path; AIGoal sets 1 for a straight move.
/// </summary>
public class HitDef
{
    public enum MOVE_WAY
    {
        MOVE_NORMAL = 0,
    }
}
