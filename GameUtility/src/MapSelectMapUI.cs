using UnityEngine;

/// <summary>
/// One chapter entry of the map screen's list: the chapter's number and name; it drags the map
/// screen, and a click opens the chapter when it is unlocked.
/// </summary>
public class MapSelectMapUI : MonoBehaviour
{
    public UILabel _labIndex;
    public UILabel _labName;
    public UIDragObject _drag;
    public BoxCollider _collider;

    private int _mapID;

    public void Init(int mapID, MapUI mapUI, int index)
    {
        _mapID = mapID;
        _drag.target = mapUI.transform;
        _labIndex.text = index.ToString();

        WorldMapInfo info = GameConfig.Instance.GetWorldMapInfo(mapID);
        _labName.text = info != null ? info.Name : string.Empty;
        _collider.enabled = Player.Instance.isUnlockWorldMap(mapID);
    }

    public void OnClick_OK()
    {
        Player.Instance.currentWorldMapID = _mapID;
        Player.Instance.lastSelectedWorldMapID = _mapID;
        SceneManager.Instance.LoadScene(SceneDefine.Scene_SelectMap);
    }
}
