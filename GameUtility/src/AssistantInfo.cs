//君主，上阵人物，小助手 对应表
public class AssistantInfo
{
    /// <summary>
    /// Fixed at three assistant slots, one field each, keyed by the lord id.
    /// </summary>
    public int id;           //君主ID
    public int assistant1;   //助手1
    public int assistant2;   //助手2
    public int assistant3;   //助手3
};
