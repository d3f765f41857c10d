/*
 * Orders equipment items best first for a list sort. If a general is supplied, the items that
 * general reports as fate equipment come before all others. After that, higher quality wins, then
 * higher level, then higher id. Zero is returned only when quality, level and id all tie.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EquipCompare : IComparer<item_info> 
{
	private PlayerGeneral mPlayerGeneral;
	
	public EquipCompare(PlayerGeneral general = null)
	{
		mPlayerGeneral = general;
	}
	
    public int Compare(item_info a, item_info b) 
    {
		// Without a general the fate check is skipped and ordering starts at quality.
		if ( mPlayerGeneral != null )
		{
			bool is_a_fateequip = mPlayerGeneral.isFateEquip(a.id);
	        bool is_b_fateequip = mPlayerGeneral.isFateEquip(b.id);
			
			if ( is_a_fateequip && !is_b_fateequip )
			{
				return -1;
			}
			else if ( !is_a_fateequip && is_b_fateequip )
			{
				return 1;
			}
		}
		
        if (a.itemInfo.nQuality > b.itemInfo.nQuality)
        {
            return -1;
        }
        else if (a.itemInfo.nQuality < b.itemInfo.nQuality)
        {
            return 1;
        }
        
        if (a.lv > b.lv)
        {
            return -1;
        }
        else if (a.lv < b.lv)
        {
            return 1;
        }
        
        if (a.id > b.id)
        {
            return -1;
        }
        else if (a.id < b.id)
        {
            return 1;
        }
        
        return 0;
    }
}
