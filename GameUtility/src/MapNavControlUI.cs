/*
 * Builds the world-map list for the current difficulty. It creates one _levelPre copy per world
 * map and gives each its id, the MapUI and a 1-based index; the UITable then repositions them all
 * once.
 */
using UnityEngine;
using System.Collections.Generic;
using GameUtility;

public class MapNavControlUI : MonoBehaviour {
	// Use this for initialization
	public void Start () {
		List<WorldMapInfo> list = GameConfig.Instance.GetDifficultyWorldMapList (BattleManager.Instance.getGameDifficulty());
		int idx = 1;
        foreach (var info in list)
        {
			Transform trans = Instantiate(_levelPre) as Transform;
			trans.GetComponent<MapSelectMapUI>().Init(info.ID, _mapUI, idx++);
			trans.parent = this.transform;
			trans.localScale = Vector3.one;
			trans.localPosition = new Vector3(0, -80.66335f, 0);
		}
		_uiTable.Reposition();
	}
	
	public UITable _uiTable;
	public MapUI _mapUI;
	public Transform _levelPre; 
}
