/// <summary>
/// 装备
/// A piece of equipment. exp counts all the experience from level 1; the equipexpinfo table gives,
/// for each level, subtype and quality, the experience that takes it to the next level.
/// </summary>
public class equip_info : item_info
{
	public long exp;					// 经验
	public uint ownerUID;				// 装备的武将UID

	/// <summary>
	/// The experience starts at the amount that level lv takes, so the level's own part is 0.
	/// </summary>
	public equip_info(int _id, int _lv) : base(_id, 1)
	{
		lv = _lv;
		exp = getLevelAccumExp(_lv);
	}

	public EquipInfo equipInfo
	{
		get { return GameConfig.Instance.GetEquipInfo(id); }
	}

	/// <summary>
	/// null for an id that is not in the equipment table.
	/// </summary>
	public static equip_info createEquip(int _id, int _lv)
	{
		if (GameConfig.Instance.GetEquipInfo(_id) == null)
			return null;

		ItemInfo info = GameConfig.Instance.GetItemInfo(_id);
		if (info != null && info.nSubType == (int)ItemSubType.ItemSubType_MilitaryBook)
			return new milibook_info(_id, _lv);
		return new equip_info(_id, _lv);
	}

	public override bool isEquip()
	{
		return true;
	}

	/// <summary>
	/// Raises the level while the experience covers the next step, up to the level cap or the
	/// first level the table gives no experience for.
	/// </summary>
	public void checkLvUp()
	{
		long levelExp = getLevelExp();
		while (lv < AttrDefine.MAX_EQUIP_LEVEL)
		{
			long levelMaxExp = getLevelMaxExp(lv);
			if (levelMaxExp <= 0 || levelExp < levelMaxExp)
				break;

			levelExp -= levelMaxExp;
			lv++;
		}
	}

	/// <summary>
	/// Experience gained inside the current level.
	/// </summary>
	public long getLevelExp()
	{
		return exp - getLevelAccumExp(lv);
	}

	public long getLevelMaxExp()
	{
		return getLevelMaxExp(lv);
	}

	/// <summary>
	/// Experience from level to the next; 0 where the table has no entry.
	/// </summary>
	public long getLevelMaxExp(int level)
	{
		ItemInfo info = itemInfo;
		if (info == null)
			return 0;
		return GameConfig.Instance.GetEquipExpValue(level, info.nSubType, info.nQuality);
	}

	long getLevelAccumExp(int level)
	{
		long accumExp = 0;
		for (int i = 1; i < level; i++)
		{
			accumExp += getLevelMaxExp(i);
		}
		return accumExp;
	}
}
