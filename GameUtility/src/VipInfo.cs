public class VipInfo
{
    public int Level;          //VIP等级
    /// <summary>
    /// Each amount pairs with the price field after it: Physical with PhysicalPrice, Challenge with
    /// ChallengePrice.
    /// </summary>
    public int Physical;       //体力购买获得的数量
    public int PhysicalPrice;  //体力元宝价格
    public int Challenge;      //夺宝挑战次数花费数量
    public int ChallengePrice; //夺宝元宝价格
    public int Normalnum;      //普通领域扫荡获得的奖励数量
    public int Hardnum;        //困难领域扫荡获得的奖励数量
    public int Contest;        //比武重置上限次数
    public int ContestPrice;   //元宝价格
    public int FiefTime;       //领地抢收元宝持续时间
    public int FiefIncome;     //领地抢收元宝收益
    public int FiefBattle;     //攻击领地购买数量
    public int FiefBattlePrice;//攻击领地元数价格
    public int FiefBattleRatio;//攻击领地胜率
    public int Book;           // 神将酒馆拜访上限
    public int BookPrice;      // 神将酒馆元宝价格
    public int Store;          // vip商店可购买上限
    public int Pay;            // 充值外挂可购买
    public string Describe;    // vip描述
    public int Gold;           // 奖励金币
    public int Crystal;        // 奖励水晶
    public int Yuanbao;        // 奖励元宝
    /// <summary>
    /// Item1 and Item2 each take an ID, a level and a count from the fields that share their
    /// number.
    /// </summary>
    public int Item1;          // 奖励物品id1
    public int Item1LV;        // 物品等级
    public int Item1Count;     // 物品数量
    public int Item2;          // 奖励物品id2
    public int Item2LV;        // 物品等级
    public int Item2Count;     // 物品数量
    public int Realvalue;      // 真实价值(false为廉价)
    public int Fakevalue;      // 现显示，虚假价值
    public string treasureDes; // 君主战功发送时邮件描述 
}
