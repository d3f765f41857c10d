/*
 * Stage record within a world map: story, music, enemy generals, rewards, costs, prerequisites and
 * drop previews, plus progress that does not come from client data. Both methods look up the
 * owning world map through GameConfig and read its boss fields, and they treat a missing map as
 * having no boss.
 */
using UnityEngine;

public class RegionalMapInfo
{
    public int ID;
    public string Name;
    public string Des;
    public string StageName;
    public int StageMusic;
    public int WorldMapID;
    public int BossImage;
    public int[] Generals;
    public int RewardExp;
    public int RewardCrystal;
    public int Rewardmoney;
    public int PreFB;
    public int CostAction;
    public int DrawRewardID;
    public int TalkBegin;
    public int TalkEnd;
    public int RequiredLv;
    public int DropShow1;
    public int DropShow2;
    public bool IsPvP;

    public int Record;

    // 非客户端数据
    public int ChallengeFlag;// 是否已挑战标示（0=未挑战/未达成，1=已挑战/已达成）

    // 是否是Boss关卡
    public bool isBossRegionalMap()
    {
        WorldMapInfo WorldMapSchema = GameConfig.Instance.GetWorldMapInfo(WorldMapID);
        if (WorldMapSchema == null)
        {
            return false;
        }
        // A stage is the boss stage only when its own ID equals the world map's BossFB; for
        // example, stage 105 is the boss stage in a map whose BossFB is 105.
        if (WorldMapSchema.BossFB != ID)
        {
            return false;
        }
        return true;
    }

    // 获取BossID
    public int getBossID()
    {
        WorldMapInfo WorldMapSchema = GameConfig.Instance.GetWorldMapInfo(WorldMapID);
        if (WorldMapSchema == null)
        {
            // Returns 0 as the boss ID when the world map is not found.
            return 0;
        }
        return WorldMapSchema.BossID;
    }
}
