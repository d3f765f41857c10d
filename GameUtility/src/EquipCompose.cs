/*
 * Holds one composable equipment entry: required material ids and their count, how many matching
 * fragments the player owns, and those items by id; Clear resets all of it.
 */
using System.Collections.Generic;
using UnityEngine;


public class EquipCompose {	
	public int equipID;
	public int materialNum;
	public int needMaterialNum;
	public EquipComposeInfo composeInfo;
	public List<int> needItems = new List<int>();
	public Dictionary<int, item_info> items = new Dictionary<int,item_info>();		
	
	public EquipCompose() {
	}
	
	public void Clear()
	{
		equipID = 0;
		materialNum = 0;
		needMaterialNum = 0;
		
		composeInfo = null;
		needItems.Clear();
		items.Clear();
	}
}
