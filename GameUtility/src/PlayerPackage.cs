/*
 * Stores the player's inventory as one list per ItemType, covering the first four enum values
 * starting at ItemType_Null. Items added locally stack by id up to the config's nLimitStack, while
 * server updates through OnUpdateItem keep one entry per uuid. Removing or using an item lowers an
 * entry's count and drops the entry at zero. The query methods read the same lists to find items
 * by uid or id, sum counts, or pick equipment that no general holds.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerPackage
{
	protected Dictionary<ItemType, List<item_info>> m_Items;
	public PlayerPackage()
	{
		m_Items = new Dictionary<ItemType, List<item_info>>();
		// The loop covers the first four ItemType values, and getItems and getItem index the
		// dictionary with these keys only.
		for(ItemType type = ItemType.ItemType_Null; (int)type < 4; type += 1)
		{
			m_Items[type] = new List<item_info>();
		}
	}

	public bool Init()
	{
		return true;
	}

	public bool addItem(int itemID, int count)
	{
		ItemInfo item = GameConfig.Instance.GetItemInfo(itemID);
		if(item == null)
		{
			return false;
		}

		// Items of type 1 are added as one entry per unit, each created with level 1: subtype 3 as
		// milibook_info, the rest as equip_info.
		if(item.nType == 1)
		{
			if(item.nSubType == 3)
			{
				for(int i = 0; i < count; i++)
				{
					addMiliBook(itemID, 1);
				}
				return true;
			}
			else
			{
				for(int i = 0; i < count; i++)
				{
					addEquip(itemID, 1);
				}
				return true;
			}
		}

		return addItem(new item_info(itemID , count));
	}

	public bool addEquip(int equipID , int level)
	{
		return addItem((item_info)new equip_info(equipID , level));
	}

	public bool addMiliBook(int miliBookID , int level)
	{
		return addItem((item_info)new milibook_info(miliBookID , level));
	}

	public bool addItem(item_info item)
	{
		if(item == null || item.itemInfo == null)
		{
			return false;
		}

		List<item_info> items = getItems((ItemType)item.itemInfo.nType);
		if(items == null)
		{
			return false;
		}

		// 堆叠
		for(int i = 0; i < items.Count; i++)
		{
			// Merges into the first entry with the same id that can absorb the added count. With
			// nLimitStack 99, an entry of 95 takes 3 more to become 98, but adding 5 would exceed
			// 99, so a new entry is appended.
			if(items[i].id == item.id && items[i].count + item.count <= item.itemInfo.nLimitStack)
			{
				items[i].count += item.count;
				return true;
			}
		}

		items.Add(item);
		return true;
	}

	public bool removeItem(uint uid)
	{
		item_info item = getItem(uid);
		if(item == null)
		{
			return false;
		}

		return removeItem(item , 1);
	}

	public bool removeItem(item_info item)
	{
		return removeItem(item , 1);
	}

	public bool removeItem(item_info item, int count)
	{
		if(item == null || item.itemInfo == null)
		{
			return false;
		}
		
		List<item_info> items = getItems((ItemType)item.itemInfo.nType);
		if(items == null)
		{
			return false;
		}
		
		// not remove item , reduct count
		for(int i = 0; i < items.Count; i++) 
		{
			// Both id and uid must match, so only that exact stack is reduced. The entry is
			// dropped once its count reaches zero or below, and false means no such entry was
			// found.
			if( items[i].id == item.id && items[i].uid == item.uid )
			{
				items[i].count -= count;
				if(items[i].count <= 0)
				{
					items.Remove(items[i]);
				}
				return true;
			}
		}
		
		return false;
	}

	public void clearItem()
	{
		// Rebuilding the dictionary replaces every list, so lists handed out earlier by getItems
		// no longer track the package.
		m_Items = new Dictionary<ItemType, List<item_info>>();
		for(ItemType type = ItemType.ItemType_Null; (int)type < 4; type += 1)
		{
			m_Items[type] = new List<item_info>();
		}
	}

	public void OnUpdateItem(torvaro.ItemSavedData itemData)
	{
		// Server data is matched by uuid. A known entry gets the new id and count, and an unknown
		// one is created through item_info.createItem.
		item_info item = getItem((uint)itemData.uuid);
		if(item == null)
		{
			item = item_info.createItem((uint)itemData.uuid , itemData.id , itemData.count);
			if(item == null)
			{
				return;
			}
			// Server items keep their own uuid, so they are stored as their own entry without stacking.
			if(item.itemInfo != null)
			{
				Player.Instance.playerPackage.getItems((ItemType)item.itemInfo.nType).Add(item);
			}
		}
		else
		{
			item.id = itemData.id;
			item.count = itemData.count;
		}
		// For equipment, the level, exp and owner general are also copied. A nonzero ownerUID
		// later hides the item from getUsableEquips.
		if(item.isEquip())
		{
			equip_info equip = (equip_info)item;
			equip.lv = itemData.level;
			equip.exp = itemData.exp;
			equip.ownerUID = (uint)itemData.general_uuid;
		}
	}

	/// <summary>
	/// Returns the live list, not a copy. A type outside the four keys makes the indexer throw
	/// KeyNotFoundException instead of returning null.
	/// </summary>
	public List<item_info> getItems(ItemType type)
	{
		return m_Items[type];
	}
	
	public List<item_info> getItems(ItemType type, ItemSubType subType)
	{
		List<item_info> items = getItems(type);
		if(items == null)
		{
			return null;
		}
		
		List<item_info> ret = new List<item_info>();
		for(int i = 0; i < items.Count; i++)
		{
			ItemInfo info = items[i].itemInfo;
			// Every entry needs a non-null itemInfo here. The result is a new list, so changing it
			// leaves the package unchanged.
			if(info.nType == (int)type && info.nSubType == (int)subType)
			{
				ret.Add(items[i]);
			}
		}
		
		return ret;
	}

	public bool isHaveUseableEquips(ItemSubType subType)
	{
		List<equip_info> items = getUsableEquips(ItemType.ItemType_Equip, subType);
		if(items == null || items.Count==0)
		{
			return false;
		}
		
		return true;
	}

	public List<equip_info> getUsableEquips(ItemType type, ItemSubType subType)
	{
		List<item_info> items = getItems(type, subType);
		if(items == null)
		{
			return null;
		}
		
		List<equip_info> ret = new List<equip_info>();
		foreach(item_info item in items)
		{
			if(item == null || !item.isEquip())
			{
				continue;
			}
			
			equip_info equip = (equip_info)item;
			// Equipment held by a general has a nonzero ownerUID and is skipped.
			if(equip.ownerUID >0)
			{
				continue;
			}

			ret.Add(equip);
		}
		return ret;
	}

	public item_info getItem(uint uid)
	{
		// Searches every type list and returns the first entry with this uid, or null.
		for(ItemType type = ItemType.ItemType_Null; (int)type < 4; type += 1)
		{
			List<item_info> items = m_Items[type];
			for(int i = 0; i < items.Count;i++)
			{
				if(items[i].uid == uid)
				{
					return items[i];
				}
			}
		}

		return null;
	}

	public item_info getItem(int id)
	{
		ItemInfo info = GameConfig.Instance.GetItemInfo(id);
		if(info == null)
		{
			return null;
		}

		List<item_info> items = getItems((ItemType)info.nType);
		if(items == null)
		{
			return null;
		}

		// Returns the first stack with this id, even when several exist.
		for(int i = 0; i < items.Count;i++)
		{
			if(items[i].id == id)
			{
				return items[i];
			}
		}
		
		return null;
	}

	public int getItemNum(int id)
	{
		ItemInfo info = GameConfig.Instance.GetItemInfo(id);
		if(info == null)
		{
			return 0;
		}
		
		List<item_info> items = getItems((ItemType)info.nType);
		if(items == null)
		{
			return 0;
		}
		
		int num = 0;
		// Counts across all stacks, so entries of 99 and 5 give 104.
		for(int i = 0; i < items.Count;i++)
		{
			if(items[i].id == id)
			{
				num += items[i].count;
			}
		}
		return num;
	}

	public bool UseItem(uint uid)
	{
		item_info item = getItem(uid);
		if(item == null)
		{
			return false;
		}

		return UseItem(item);
	}
	
	public bool UseItem(item_info item)
	{
		// The unit is removed first, and useItem runs only if removal succeeded, so an item
		// missing from the package is never used.
		if(removeItem(item , 1))
		{
			item.useItem();
			return true;
		}
		else
		{
			return false;
		}
	}
}
