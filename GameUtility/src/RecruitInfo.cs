/// <summary>
/// One recruitment rule row. The rank and star ranges are stored as raw strings, while the cost and
/// the limits are integers.
/// </summary>
public class RecruitInfo
{
	public int RecruitID;          //招募ID对应着配置某种招募规则
    
	public int RecruitType;        //招募类型：1金币招募，2元宝招募

	public string Ranksection;     //名将品阶区间

	public string Starsection;     //名将星级区间

	public  int CostCash;          //消耗的元宝数量

	public int DelayTime;          //随机显示将领的延迟时间（服务器表示某种随机将领的池子，决定向客户端提供的列表长度）

	public int LimitCount;         //招募可随机到将领数量上限 
};
