/*
 * One selectable cell in the challenge map list. Init stores the map info and list index, draws
 * the first general's face and applies the unselected look. UnSelect picks the lock icon,
 * background sprite and level label from the player's unlock state. OnClick_Click re-lays the
 * parent table, raises this cell, gives it the selected background, sends UnSelect to every
 * sibling and opens the details panel.
 */
using UnityEngine;

public class ChallengeNavFrame : BaseUI
{
    public UISprite _sprGeneralFace;
    public UISprite _sprLock;
    public UISprite _sprBackground;
    public UISprite _sprLevelBackground;
    public UILabel _labLevel;

    private RegionalMapInfo _info;
    private int _index;

    public void Init(RegionalMapInfo info, int index)
    {
        _index = index;
        _info = info;
        GeneralInfo gInfo = GameConfig.Instance.GetGeneralInfo(_info.Generals[0]);
        if (_info == null)
        {
            Debug.Log("Init:挑战模式数据配置错误!");
            Destroy(this.gameObject);
            return;
        }
        UnSelect();

        if (gInfo != null)
        {
            GameUtility.Util.setUISpriteImage(_sprGeneralFace, gInfo.HeadIcon2);
        }
    }

    public void UnSelect()
    {
        if (_info == null)
        {
            transform.name = "error_obj_UnSelect";
            Debug.Log("挑战模式数据配置错误!" + transform.name);
            return;
        }

        // There are three looks. With both the level and the map unlocked, the open background
        // shows with no lock or label. With the level unlocked but the map locked, the lock shows
        // with text 8330. With the level locked, the lock shows with RequiredLv followed by text
        // 8331, so RequiredLv 20 shows "20" plus that string.
        if (Player.Instance.isUnLockRegionalMapLevel(_info.ID))
        {
            if (Player.Instance.isUnlockRegionalMap(_info.ID))
            {
                _sprLock.enabled = false;
                _sprBackground.spriteName = GameConfig.Instance.GetGloableString(8109);
                // The collider stays enabled in all three states, so locked cells can still be
                // clicked to view their details.
                collider.enabled = true;
                _sprLevelBackground.enabled = false;
                _labLevel.enabled = false;
            }
            else
            {
                _sprLock.enabled = true;
                _sprBackground.spriteName = GameConfig.Instance.GetGloableString(8110);
                collider.enabled = true;
                _sprLevelBackground.enabled = true;
                _labLevel.enabled = true;
                _labLevel.text = GameConfig.Instance.GetGloableString(8330);
            }
        }
        else
        {
            _sprLock.enabled = true;
            _sprBackground.spriteName = GameConfig.Instance.GetGloableString(8110);
            collider.enabled = true;
            _sprLevelBackground.enabled = true;
            _labLevel.enabled = true;
            _labLevel.text = _info.RequiredLv + GameConfig.Instance.GetGloableString(8331);
        }
    }

    public void OnClick_Click()
    {
        // Repositioning first resets the laid-out positions, which drops the 25-unit raise from
        // any previously selected sibling before this cell is lifted.
        transform.parent.SendMessage("Reposition", SendMessageOptions.DontRequireReceiver);
        Vector3 pos = transform.localPosition;
        pos.y += 25;
        transform.localPosition = pos;
        foreach (Transform item in transform.parent)
        {
            if (item == transform)
            {
                _sprBackground.spriteName = GameConfig.Instance.GetGloableString(8111);
            }
            else
            {
                // DontRequireReceiver lets children without an UnSelect method be skipped without
                // an error.
                item.SendMessage("UnSelect", SendMessageOptions.DontRequireReceiver);
            }
        }
        InterfaceManager.Instance._challengeUI.Show(_info, _index);
    }
}
