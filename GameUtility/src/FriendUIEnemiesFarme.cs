/*
 * Shows one enemy row (level and name) in a draggable list and sends delete or revenge requests
 * for that enemy. Each click stores this row on InterfaceManager and shows a waiting notice before
 * sending, and the matching OnRecv handler ends the wait. A successful delete asks parents to
 * refresh and destroys the row. A successful revenge lookup sets up BattleManager and loads the
 * stage scene.
 */
using UnityEngine;

public class FriendUIEnemiesFarme : MonoBehaviour {

	public UIDragCamera		_dragCamera;
	public UILabel			_labName;

	private SimpleFriendInfo	_info;

	public void Init(SimpleFriendInfo info, UIDraggableCamera camera)
	{
		_info = info;
		_dragCamera.draggableCamera = camera;
		_labName.text = "Lv " + _info.Level + " " + _info.Name;
	}

	public void OnClick_Delete()
	{
		GameUtility.Util.Log("删除仇敌:" + _info.Name);
		InterfaceManager.Instance.friendUIEnemiesFarme = this;
		InterfaceManager.Instance.NoticeWaiting(0.2f);
		NetMsg.SendDelEnemyRpt(_info.Name);
	}

	public void OnRecvDelEnemyNtf (int Errcode, string name)
	{
		InterfaceManager.Instance.EndNoticeWaiting();
		if(Errcode != 0)
		{
			InterfaceManager.Instance.NoticeErrcode(Errcode);
			return;
		}

		// The parent list only sets a flag here and repositions its grid on its next Update, by
		// which time Destroy has removed this row.
		transform.SendMessageUpwards("RefreshResponse", SendMessageOptions.DontRequireReceiver);
		Object.Destroy(gameObject);
	}

	public void OnClick_Revenge()
	{
		GameUtility.Util.Log("复仇:" + _info.Name);
		InterfaceManager.Instance.NoticeWaiting(0.2f);
		InterfaceManager.Instance.friendUIEnemiesFarme = this;
		NetMsg.SendEnemyInfoRpt(_info.Name);
	}

	public void OnRecvEnemyInfoNtf(int Errcode, SimpleManorPlayerInfo info)
	{
		InterfaceManager.Instance.EndNoticeWaiting();
		if(Errcode != 0)
		{
			InterfaceManager.Instance.NoticeErrcode(Errcode);
			return;
		}

		if(info != null)
		{
			// A failed active-general check, or an enemy with no generals, returns before any
			// battle state is changed.
			if(!CheckManager.Instance.CheckActiveGeneral())
				return;
			
			if(info == null || info.generals == null || info.generals.Count == 0)
			{
				InterfaceManager.Instance.NoticeMessage(4125);
				return;
			}
			
			BattleManager.Instance.setGameBattleMode(GameBattleMode.GameBattleMode_Enemy);
			BattleManager.Instance.setRegional(1000002);
			BattleManager.Instance.setEnemyPlayerGeneral(info.generals);
			BattleManager.Instance.enemyPlayerName = info.name;
			SceneManager.Instance.LoadScene(SceneDefine.Scene_Stage, SceneEffect.SceneEffect_FadeInOut_Black);
		}
		else
		{
			InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString( 8039 ));
		}
	}
}
