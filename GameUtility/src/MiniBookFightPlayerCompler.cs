/*
 * Orders MiniBookFightPlayerInfo records for sorting by fightTime, larger values first, once the
 * null checks have ranked non-null records ahead of null ones.
 */
using System.Collections.Generic;

/// <summary>
/// Newest fight first; nulls go last.
/// </summary>
public class MiniBookFightPlayerCompler : IComparer<MiniBookFightPlayerInfo>
{
    public int Compare(MiniBookFightPlayerInfo item1, MiniBookFightPlayerInfo item2)
    {
        if (item1 == null && item2 == null)
        {
            return 0;
        }
        else if (item1 != null && item2 == null)
        {
            return -1;
        }
        else if (item1 == null && item2 != null)
        {
            return 1;
        }

        // The reversed operands give descending order: item1 at 300 against item2 at 50 returns
        // -1, so 300 sorts first.
        return item2.fightTime.CompareTo(item1.fightTime);
    }
}
