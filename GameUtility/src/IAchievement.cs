/*
 * Declares lookups of achievement records by ID, by group or by world map, checks for whether an
 * achievement is complete or can be completed, and progress queries that return current and
 * maximum values through out parameters.
 */
using System.Collections.Generic;

public interface IAchievement
{
    List<AchievementInfo> Get(bool useGroup);
    AchievementInfo Get(int id);
    AchievementInfo GetWithGroup(int groupID);
    List<AchievementInfo> GetWithGroupAll(int groupID);
    List<AchievementInfo> GetWithStarChest(int worldMap);
    bool IsComplete(int id);
    bool IsComplete(AchievementInfo info);
    bool CanComplete(int id);
    bool CanComplete(AchievementInfo info);
    bool AchievementScheduleWithGroup(int groupID, out int cusSchedule, out int maxSchedule);
    bool AchievementSchedule(int id, out int cusSchedule, out int maxSchedule);
}
