/*
 * One row in the revenge list. Init stores the fight record and links the row to the shared drag
 * camera so that dragging it scrolls the list. It then fills the name, a date and a message,
 * picking three background sprites by whether the recorded fight succeeded. Clicking sends a
 * revenge request naming that player and shows a short waiting notice until the reply arrives.
 */
using UnityEngine;
using GameUtility;

public class ManorRevengePlayer : MonoBehaviour
{
    public UIDragCamera _dragCamera;
    public UILabel _labName;
    public UILabel _labInfo;
    public UILabel _labTime;
    public UISlicedSprite _sprBg;
    public UISlicedSprite _sprBg2;
    public UISlicedSprite _sprBgText;
    private ManorFightPlayerInfo _info;

    public void Init(ManorFightPlayerInfo info, UIDraggableCamera camera)
    {
        _info = info;
        _dragCamera.draggableCamera = camera;
        _labName.text = _info.Name + " (Lv " + _info.Level + ")";
        if (_info.bSucceed)
        {
            _sprBg.spriteName = GameConfig.Instance.GetGloableString(8034);
            _sprBg2.spriteName = GameConfig.Instance.GetGloableString(8035);
            _sprBgText.spriteName = GameConfig.Instance.GetGloableString(8036);
            _labInfo.text = string.Format(GameConfig.Instance.GetGloableString(8041), _info.Name, _info.gold);
        }
        else
        {
            _sprBg.spriteName = GameConfig.Instance.GetGloableString(8030);
            _sprBg2.spriteName = GameConfig.Instance.GetGloableString(8031);
            _sprBgText.spriteName = GameConfig.Instance.GetGloableString(8032);
            _labInfo.text = string.Format(GameConfig.Instance.GetGloableString(8040), _info.Name);
        }

        // fightTime is converted to text for Util.GetNoralTime, and only the date part of the
        // result is shown.
        _labTime.text = Util.GetNoralTime(_info.fightTime.ToString()).ToShortDateString();
    }

    public void OnClick_Enemies()
    {
        // Ignores clicks that land before Init has run.
        if (_info == null)
        {
            return;
        }

        NetMsg.SendManorRevengeRpt(_info.Name);
        InterfaceManager.Instance.NoticeWaiting(1.5f);
        Util.Log("SendManorRevengeRpt");
    }
}
