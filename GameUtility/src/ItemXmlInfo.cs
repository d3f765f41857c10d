/// <summary>
/// Two table row shapes. EffectInfo gives an effect type with its effect, its sound and a parameter
/// array of open length. ItemInfo gives item type, quality and stack limit, with the same effect
/// type and parameter array.
/// </summary>
public class EffectInfo
{
    public int ID;
    public int FX;         //特效类型(每个特效类型处理参数可能是不一样的)   
    public int Sound;      //声音
    public int Effect_Type;
    public int [] EffectParams;
};

public class ItemInfo
{
    public int ID;
    public int nType;          //物品类型(装备，道具，宝石，卷轴，旗子...)
    public int nSubType;       //装备类型
    public string Name;        //物品名称
    public string Des;         //物品描述
    public int Icon;        //物品的Icon
    public int nQuality;        //物品品质(白,绿,蓝,紫,金)
    public int nLimitStack;     //堆叠数量上限
    public int Effect_Type;
    public int [] EffectParams;
};
