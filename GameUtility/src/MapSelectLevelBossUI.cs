/*
 * Shows a world map's boss entry and opens its boss detail panel. Init destroys the entry when the
 * regional id is unknown or still locked, then shows the world-map boss's head and name.
 * OnClick_OK takes the shared MapSelectLevelUI.canClick gate and creates BossDetailUI beside this
 * entry, passing the regional id.
 */
using UnityEngine;

public class MapSelectLevelBossUI : MonoBehaviour {
	public void Init(int regionalID) {
		_regionalInfo = GameConfig.Instance.GetRegionalMapInfo (regionalID);
		if (_regionalInfo == null) {
			GameObject.Destroy(gameObject);
			return;
		}
		_info = GameConfig.Instance.GetWorldMapInfo (_regionalInfo.WorldMapID);

		if (!Player.Instance.isUnlockRegionalMap(_regionalInfo.ID)) {
			GameObject.Destroy(gameObject);
		}
		GeneralInfo general = GameConfig.Instance.GetGeneralInfo(_info.BossID);
		GameUtility.Util.setUISpriteImage (_sprBoss, general.HeadIcon2);
		// This multiplies the current scale, so each further Init call shrinks the icon by 0.7
		// again.
		_sprBoss.transform.localScale = _sprBoss.transform.localScale * 0.7f;
		_labName.text = _regionalInfo.Name + ": " + general.Name;
	}

	public void OnClick_OK() {
        if (MapSelectLevelUI.canClick == false) {
            return;
        }
        MapSelectLevelUI.canClick = false;
		GameObject ui = null;
		ui = Instantiate((GameObject)ResourceManager.Load("UIPerfab/Map/Level/LevelDetail/BossDetailUI")) as GameObject;
		ui.transform.parent = this.transform.parent;
		ui.transform.position = new Vector3 (0, 0, 0);
		ui.transform.localRotation = Quaternion.Euler (new Vector3(0, 0, 0));
		ui.transform.localScale = new Vector3 (1, 1, 1);
		ui.transform.SendMessage ("Init", _regionalInfo.ID);
	}

	
	private RegionalMapInfo _regionalInfo;
	private WorldMapInfo _info;
	public UILabel _labName;
	public UISprite _sprBoss;
}
