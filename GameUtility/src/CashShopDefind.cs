//商城商品
public class CashShopItemInfo
{
   /// <summary>
   /// One shop row. TableType and PositionIndex together give the page and the cell in that page's
   /// grid where this item is shown.
   /// </summary>
   public int ID;
   public string Name;
   public string Description;
   public int Icon;
   public int TableType;            // 商城页面ID
   public int PositionIndex;        // 商品在此页面表格内的位置
   public int EventPage;            // 若当前处于活动时间，则打开此界面
   public int PriceType;            // 价格类型（元宝，水晶，金币）
   public int OriginalPrice;        // 原价
   public int CurrentPrice;         // 促销价
   /// <summary>
   /// The bundle contents are kept as three fixed ID and count pairs rather than an array, so each
   /// slot is read by its own numbered field.
   /// </summary>
   public int ItemID1;              // 道具1
   public int ItemCount1;           // 道具1数量
   public int ItemID2;              // 道具2
   public int ItemCount2;           // 道具2数量
   public int ItemID3;              // 道具3
   public int ItemCount3;           // 道具3数量
   public int CategoryView;         // 展示哪些道具用
   public int flag;                 // 物品标志（0：普通,1：热卖,2：特惠,3：限时,4：促销,5：抢购,6:一折,7：买一赠一。）
   public int flagbit;              // flag标志绑定的一个参数
   public int viplv;                // 需求vip等级
   public int quality;              // 贴图的背景等级（白1蓝2紫3橙4红5金6）
}

/// <summary>
/// A paid top-up product row that keeps a string productId next to the integer Price and yuanbao
/// fields.
/// </summary>
public class PayItemInfo
{
	public string productId;
	public string Name;
	public string Description;
	public int Icon;
	public int Price;
	public int yuanbao;
};
