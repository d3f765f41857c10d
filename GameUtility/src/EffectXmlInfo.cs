/// <summary>
/// Fixed prompt strings for the version check, connection, download and save failures, plus two
/// plain row types: level-to-experience with a long Exp, and upgrade cost.
/// </summary>
public class StringDefine
{
    public const string STR_VERSION_CHECK = "正在检测游戏版本与资源，请稍等";
    public const string STR_CONNECT_FAILED = "连接服务器失败,是否重试?";
    public const string STR_DOWNLOAD_FAILED = "下载文件失败!";
    public const string STR_SAVE_FAILED = "保存文件失败!";
}

public class PlayerExpInfo
{
    public int Lv;      //等级
    public long Exp;    //经验 
}

public class UpgradeCostInfo
{
    public int ID;
    public string Name;
    public int Lv;
    public int CostMoney;
    public int Exp;
}
