/// <summary>
/// A player who fought for a military book piece (torvaro.PieceRobberSavedData): whether they won
/// and the piece.
/// </summary>
public class MiniBookFightPlayerInfo
{
    public string Name = string.Empty;
    public int Level;
    public bool bSucceed;
    public int itemID;
    public int fightTime;
}
