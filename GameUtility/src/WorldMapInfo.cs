public class WorldMapInfo
{

    public int ID;
    public string Name;

    public int Difficulty;   //不同副本相同难度系数。3星获得元宝，做一次，打满3次要手动去掉

    /// <summary>
    /// Three separate image fields rather than an array, so each one is set and read by its own
    /// name.
    /// </summary>
    public int RegionalImage1; //副本城池1图片
    public int RegionalImage2; //副本城池2图片
    public int RegionalImage3; //副本城池3图片

    public int PreWorldMap;     //前置据点

    public int BossFB;    //开启据点需要的君主副本ID
    public int BossID;    //开启据点需要的君主

    public int SurrenderTalk;  //君主投降对话
    public int UnSurrenderTalk;  //君主不投降对话

    public int DecapitateTalk;   //君主伏诛
    public int ReleaseTalk;      //君主释放
};
