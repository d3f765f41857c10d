/*
 * Draws one world map's regional levels. Start reads the map name, the level ids and the
 * completed/total count for wMapID, and DrawLevel then puts a level prefab on each point under
 * _pointList. Afterwards it may show the post-battle upgrade popup. wMapID must be set before
 * Start runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapRegionalMapUI : MonoBehaviour {
	// Use this for initialization
	public void Start () {

		_info = GameConfig.Instance.GetWorldMapInfo (wMapID);
		_labTitle.text = _info.Name;

		List<RegionalMapInfo> list = GameConfig.Instance.GetRegionalMapList (wMapID);
		_levelIDs = new int[list.Count];
		for (int i = 0; i < list.Count; i++) {
			_levelIDs[i] = list[i].ID;
		}
		int curComplenet = 0;
		int max = 0;
		// Fills curComplenet and max, which are shown as, for example, "3/10".
		Player.Instance.getRegionalMapStatisticsNum (wMapID, ref curComplenet, ref max);
		_labSchedule.text = curComplenet.ToString()+"/"+max.ToString();
		DrawLevel ();

		if (BattleManager.Instance.checkShowUpgradeDialog()) {
			// 播放升级弹板
			GameObject obj = Instantiate (ResourceManager.Load ("UIPerfab/Map/PostwarUpgrade")) as GameObject;
			obj.transform.parent = this.transform;
			obj.transform.localPosition = new Vector3 (0, 0, 0);
			obj.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
			obj.transform.localScale = new Vector3 (1, 1, 1);
			FirstPayDialog.CheckFirstPayShow();
		}
	}

	public int wMapID {
		get {
			return _wMapID;
		}
		set {
			_wMapID = value;
		}
	}

	private void DrawLevel() {
		// A count mismatch is only logged, and drawing goes on until the points or the ids run
		// out.
		if (_levelIDs.Length != _pointList.childCount) {
			GameUtility.Util.Log("PointList length != Level length");
		}

		//删除旧对象
		foreach (Transform child in _drawPoint) {
			Destroy(child.gameObject);
		}

		WorldMapInfo WorldMap = GameConfig.Instance.GetWorldMapInfo (wMapID);
		int idx = 0;
		// Points take ids in child order. A "boss" point always gets BossFB and does not advance
		// idx, while an ordinary point skips the BossFB id. For example, ids [A, BossFB, C] on
		// points 0, 1, boss draw A and then C, then stop: idx is already past the end when the
		// boss point comes.
		foreach (Transform point in _pointList) {
			if (idx >= _levelIDs.Length) {
				return;
			}
			string resFile = _levelIDs[idx].ToString();
			if (point.name == "boss") {
				resFile = WorldMap.BossFB.ToString();
			} else if (_levelIDs[idx].ToString() == WorldMap.BossFB.ToString()) {
				idx++;
				if (idx >= _levelIDs.Length) {
					return;
				}
				resFile = _levelIDs[idx].ToString();
			}

			GameObject gameObject = null;
			try {
				if (resFile == WorldMap.BossFB.ToString()) {
					gameObject = Instantiate((GameObject)ResourceManager.Load("UIPerfab/Map/Level/CommonBoss")) as GameObject;
				}
				else {
					gameObject = Instantiate((GameObject)ResourceManager.Load("UIPerfab/Map/Level/Common")) as GameObject;
				}
			} catch {
				GameUtility.Util.Log("Can not load level");
				continue;
			}
			if (gameObject == null) {
				GameUtility.Util.Log("Can not load level");
			} else {
				gameObject.transform.parent = _drawPoint;
				gameObject.transform.localPosition = point.localPosition;
				gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
				gameObject.transform.localScale = new Vector3(1, 1, 1);
				// The parsed level id is sent as Init. A prefab without an Init receiver raises no
				// error.
				gameObject.transform.SendMessage("Init", int.Parse(resFile), SendMessageOptions.DontRequireReceiver);
				if (point.name != "boss") {
					idx++;
				}
			}
		}
	}

	private int _wMapID;
	private int[] _levelIDs;
	public Transform _pointList;
	public Transform _drawPoint;
	public UILabel _labTitle;
	public UILabel _labSchedule;
	
	private WorldMapInfo _info;
}
