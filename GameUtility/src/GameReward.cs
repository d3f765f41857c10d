/// <summary>
/// One reward row with three fixed slots, each holding a reward type, ID, count and weight.
/// </summary>
public class GameReward
{
    public int ID;
    public int RewardType1 ;
    public int RewardID1   ;
    public int RewardCount1;
    public int RewardWeight1;
    public int RewardType2 ;
    public int RewardID2   ;
    public int RewardCount2;
    public int RewardWeight2;
    public int RewardType3 ;
    public int RewardID3   ;
    public int RewardCount3;
    public int RewardWeight3;
};
