public class BuffInfo
{
    public int ID;                 //BUFFID
    public string Name;            //Buff的名字 暂时没有
    public string Des;             //Buff的描述 暂时没有
    public int FX;                //Buff的特效 ID
    public int EndFX;             //Buff 结束时的特效 ID 
    public int Sound;             //Buff的声音特效
    public int EndSound;          //Buff 结束时的声音ID
    public int TriggerType;                //Buff的触发类型 人为指定 1 战前 2 战中开始 3 战中 4战中结束 5 战后 6 永久
    /// <summary>
    /// Milliseconds, like iIntervalTime: 3000 is three seconds.
    /// </summary>
    public int iLeftTime;                                 //BUFF的持续时间 单位是  （毫秒）
    public int ExecCount;                                 //Buff 触发的次数 如果在 战斗结束之前 士兵死掉 剩下的次数 直接不触发了
    public int iIntervalTime;                             //两次触发之间的时间间隔 单位 毫秒
    /// <summary>
    /// Holds a whole EffectInfo rather than an ID, and stays null until assigned.
    /// </summary>
    public EffectInfo Effect;
};
