/// <summary>
/// A player who fought for the manor (torvaro.ManorRobberSavedData): whether they won and the gold
/// they took.
/// </summary>
public class ManorFightPlayerInfo
{
    public string Name = string.Empty;
    public int Level;
    public bool bSucceed;
    public int gold;
    public int fightTime;
}
