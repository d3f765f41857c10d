/// <summary>
/// 背包道具
/// An item of the player's package: the table entry of its id, its unique id and its count.
/// Equipment and military books are the subclasses equip_info and milibook_info.
/// </summary>
public class item_info
{
	public int id;						// 道具ID
	public uint uid;					// 道具UID
	public int count;					// 数量
	public int lv;						// 等级 (装备)

	public item_info(int _id, int _count)
	{
		uid = Counter.NEW_ITEM_UID();
		id = _id;
		count = _count;
	}

	public ItemInfo itemInfo
	{
		get { return GameConfig.Instance.GetItemInfo(id); }
	}

	/// <summary>
	/// An item the server sent, of the class its table type asks for; null for an unknown id.
	/// </summary>
	public static item_info createItem(uint _uid, int _id, int _count)
	{
		ItemInfo info = GameConfig.Instance.GetItemInfo(_id);
		if (info == null)
			return null;

		item_info item;
		if (info.nType != (int)ItemType.ItemType_Equip)
			item = new item_info(_id, _count);
		else if (info.nSubType == (int)ItemSubType.ItemSubType_MilitaryBook)
			item = new milibook_info(_id, 1);
		else
			item = new equip_info(_id, 1);

		item.uid = _uid;
		item.count = _count;
		return item;
	}

	/// <summary>
	/// An item only shown, outside the package: it takes no uid.
	/// </summary>
	public static item_info createTempItem(int _id, int _count)
	{
		if (GameConfig.Instance.GetItemInfo(_id) == null)
			return null;

		item_info item = new item_info(_id, _count);
		item.uid = 0;
		return item;
	}

	public virtual bool isEquip()
	{
		return false;
	}

	public virtual bool isMilibook()
	{
		return false;
	}

	public bool isNull()
	{
		return id <= 0 || itemInfo == null;
	}

	/// <summary>
	/// The package has already taken the unit off; runs the item's table effect (Result, num1-4result).
	/// </summary>
	public void useItem()
	{
		SkillEffect effect = new SkillEffect();
		effect.effectType = (EffectType)itemInfo.Effect_Type;
		effect.CopyParams(itemInfo.EffectParams);
		EffectManager.Instance.ExecEffect(effect);
	}
}
