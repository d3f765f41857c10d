/// <summary>
/// 兵书
/// A military book: equipment that levels like the others.
/// </summary>
public class milibook_info : equip_info
{
	public milibook_info(int _id, int _lv) : base(_id, _lv)
	{
	}

	public override bool isMilibook()
	{
		return true;
	}
}
