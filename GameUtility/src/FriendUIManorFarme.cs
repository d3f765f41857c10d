/*
 * Shows one manor fight record: the opponent's name and level, the fight date, and a win or loss
 * style. On bSucceed the background sprites come from global strings 8034 to 8036 and the text
 * from 8041 with the gold amount; otherwise they come from 8030 to 8032 and 8040. The add-enemy
 * button sends a request for that opponent. When the opponent is already in FriendManager's enemy
 * list, or once the server confirms the add, the button is hidden and the enemies label is shown
 * instead.
 */
using UnityEngine;

public class FriendUIManorFarme : MonoBehaviour {

	public UIDragCamera		_dragCamera;
	public UILabel			_labName;
	public UILabel			_labInfo;
	public UILabel			_labTime;
	public UISlicedSprite	_sprBg;
	public UISlicedSprite	_sprBg2;
	public UISlicedSprite	_sprBgText;
	public UIButton			_btnAddEnemies;
	public UILabel			_labEnemies;

	private ManorFightPlayerInfo	_info;

	public void Init(ManorFightPlayerInfo info, UIDraggableCamera camera)
	{
		_info = info;
		_dragCamera.draggableCamera = camera;
		_labName.text = _info.Name + " (Lv " + _info.Level + ")";
		if(_info.bSucceed)
		{
			_sprBg.spriteName = GameConfig.Instance.GetGloableString( 8034 );
			_sprBg2.spriteName = GameConfig.Instance.GetGloableString( 8035 );
			_sprBgText.spriteName = GameConfig.Instance.GetGloableString( 8036 );
			_labInfo.text = string.Format(GameConfig.Instance.GetGloableString( 8041 ), _info.Name, _info.gold);
		}
		else
		{
			_sprBg.spriteName = GameConfig.Instance.GetGloableString( 8030 );
			_sprBg2.spriteName = GameConfig.Instance.GetGloableString( 8031 );
			_sprBgText.spriteName = GameConfig.Instance.GetGloableString( 8032 );
			_labInfo.text = string.Format(GameConfig.Instance.GetGloableString( 8040 ), _info.Name);
		}
		// fightTime is converted through its string form, and only the date part is displayed.
		_labTime.text = GameUtility.Util.GetNoralTime(_info.fightTime.ToString()).ToShortDateString();
		_labEnemies.enabled = false;
		if(FriendManager.Instance.getEnemyPlayer(info.Name) != null)
		{
			_btnAddEnemies.gameObject.SetActiveRecursively(false);
			_labEnemies.enabled = true;
		}
	}
	
	public void OnClick_Enemies()
	{
		GameUtility.Util.Log("添加封地仇敌:" + _info.Name);
		InterfaceManager.Instance.friendUIManorFarme = this;
		InterfaceManager.Instance.NoticeWaiting(0.2f);
		NetMsg.SendAddEnemyRpt(_info.Name);
	}
	
	public void OnRecvAddEnemyNtf (int Errcode, string name, int level)
	{
		InterfaceManager.Instance.EndNoticeWaiting();
		if(Errcode != 0)
		{
			InterfaceManager.Instance.NoticeErrcode(Errcode);
			return;
		}
		
		_btnAddEnemies.gameObject.SetActiveRecursively(false);
		_labEnemies.enabled = true;
		InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString( 8042 ));
	}
}
