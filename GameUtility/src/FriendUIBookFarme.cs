/*
 * Shows one military-book fight record: the opponent's name and level, a won or lost style with a
 * message naming the item involved, and the fight date. Its button sends an add-enemy request, and
 * the button is hidden once the player is already an enemy.
 */
using UnityEngine;
using System;

public class FriendUIBookFarme : MonoBehaviour 
{
    public UIDragCamera _dragCamera;

    public UILabel _labName;
    public UILabel _labInfo;
    public UILabel _labTime;

    public UISlicedSprite _sprBg;
    public UISlicedSprite _sprBg2;
    public UISlicedSprite _sprBgText;

    public UIButton _btnAddEnemies;
    public UILabel _labEnemies;

    private MiniBookFightPlayerInfo _info;

    public void Init(MiniBookFightPlayerInfo info, UIDraggableCamera camera)
    {
        _info = info;
        _dragCamera.draggableCamera = camera;
        // For example, "Name (Lv 12)".
        _labName.text = _info.Name + " (Lv " + _info.Level + ")";

        // A won fight uses global strings 8034 to 8037 for its sprites and text; a lost fight uses
        // 8030 to 8033.
        if (_info.bSucceed)
        {
            _sprBg.spriteName = GameConfig.Instance.GetGloableString(8034);
            _sprBg2.spriteName = GameConfig.Instance.GetGloableString(8035);
            _sprBgText.spriteName = GameConfig.Instance.GetGloableString(8036);
            _labInfo.text = string.Format(GameConfig.Instance.GetGloableString(8037), GameConfig.Instance.GetItemInfo(_info.itemID).Name);
        }
        else
        {
            _sprBg.spriteName = GameConfig.Instance.GetGloableString(8030);
            _sprBg2.spriteName = GameConfig.Instance.GetGloableString(8031);
            _sprBgText.spriteName = GameConfig.Instance.GetGloableString(8032);
            _labInfo.text = string.Format(GameConfig.Instance.GetGloableString(8033), GameConfig.Instance.GetItemInfo(_info.itemID).Name); 
        }

        // Only the short date of the fight time is shown.
        _labTime.text = GameUtility.Util.GetNoralTime(_info.fightTime.ToString()).ToShortDateString();

        // The "already an enemy" label starts hidden and appears in place of the button when the
        // manager already lists this player as an enemy.
        _labEnemies.enabled = false;
        if (FriendManager.Instance.getEnemyPlayer(info.Name) != null)
        {
            _btnAddEnemies.gameObject.SetActiveRecursively(false);
            _labEnemies.enabled = true;
        }
    }

    public void OnClick_Enemies()
    {
        GameUtility.Util.Log("添加兵书仇敌:" + _info.Name); 
        // Registers this row so the add-enemy reply can reach it; the row clicked last is the one
        // that gets the reply.
        InterfaceManager.Instance.friendUIBookFarme = this;
        InterfaceManager.Instance.NoticeWaiting(0.2f);//发送等待消息
        NetMsg.SendAddEnemyRpt(_info.Name);
    }

    /// <summary>
    /// On success, the button is swapped for the enemy label and a confirmation is shown; on
    /// failure, the button stays.
    /// </summary>
    public void OnRecvAddEnemyNtf(Int32 Errcode, string name, Int32 level)
    {
        InterfaceManager.Instance.EndNoticeWaiting();

        if (Errcode != (int)torvaro.AsClErrorCode.ERR_NO_ERROR)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
        }
        else
        {
            _btnAddEnemies.gameObject.SetActiveRecursively(false);
            _labEnemies.enabled = true;
            InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8038));
        }
    }
}
