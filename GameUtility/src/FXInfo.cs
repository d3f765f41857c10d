public class FXInfo
{
    public int ID;    //ID
    public int ResType;   //0是SpriteFrame , 1 是 feA8x5....白衣... 2是全屏的 SpriteFrame (比如黑屏)
    /// <summary>
    /// How ResName is looked up depends on ResType, so change both together.
    /// </summary>
    public string ResName;   //资源名称 SpriteFrame的名字或者 assetDataPoll里面 的key
};
