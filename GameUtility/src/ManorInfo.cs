//庄园信息
public class ManorInfo
{
    public int BuildID;    //建造ID
    public string Name;    //名称
    public int Lv;         //建筑级数
    public int LearnLv;    //解锁需求的城堡等级
    public int PreBuild;   //上一个建造前置条件
    public int CostMoney;  //金币需求
    public int CostCash;   //元宝需求
    /// <summary>
    /// Hourly rates: 120 per hour gives 2 per minute.
    /// </summary>
    public int YieldMoney; //每小时金币收入
    public int YieldFood;  //每小时粮草收入
};
