using System.Collections.Generic;

/// <summary>
/// Tells the player about achievements that have just become claimable. Nothing is told while
/// Player.checkAchievement is off (during login).
/// </summary>
public class AchievementCompletedBox
{
    public static void CheckCompletedAchievement()
    {
        if (!Player.Instance.checkAchievement)
            return;

        List<AchievementInfo> completed = Player.Instance.PlayerAchievement.CheckCompletedAchievement();
        foreach (AchievementInfo info in completed)
        {
            InterfaceManager.Instance.NoticeMessage(info.Desp);
        }
    }
}
