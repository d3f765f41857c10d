/// <summary>
/// A mission reward row: id, type, description and a variable-length parameter array.
/// </summary>
public class MissionRewardInfo
{
    public int id;
    public int type;
    public int[] arrParam;
    public string des;
};
