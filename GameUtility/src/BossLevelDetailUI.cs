/*
 * Popup for a boss stage on the regional map. Init fills the title, description, costs, rewards
 * and boss art from config, then either plays the stage's opening talk first or calls ShowUI
 * directly. ShowUI fetches the child tweens, points the position tween at the boss icon, and plays
 * both forward. The go button checks action points and sends a challenge request;
 * OnRecvChallengeRegionalNtf then loads the ready scene, or opens the reinforcements panel when
 * the stage uses it and the reply names any. _isClose keeps the close animation from starting
 * twice.
 */
using UnityEngine;
using System.Collections;

using torvaro;
using GameUtility;

public class BossLevelDetailUI : MonoBehaviour
{
	public UILabel _labTitle;
	public UILabel _labContent;
	public UILabel _labExp;
	public UILabel _labMoney;
	public GameObject[] _hidenInTalk;
	public Transform _obj;
	
	public GeneralFrame _frame;
	public UISprite _sprBossIcon;
        public GameObject _reinforcements;
	public UILabel _labActionPoint;
	
	private int _levelID;
	private RegionalMapInfo _info;
	private bool _isClose;
	
	// 自定义特效
	private TweenPosition tweenPos;
	private TweenScale tweenScale;
	Vector3 posIcon;
	
	public void Init( int id )
	{
		string diff = GameConfig.Instance.GetGloableString(8187);
		_levelID = id;
		_info = GameConfig.Instance.GetRegionalMapInfo( _levelID );
		_labTitle.text = _info.Name; 
		// Strips the difficulty marker from the stage name first so it is never appended twice.
		// Elite difficulty then re-adds it in red NGUI colour markup.
		_labTitle.text = _labTitle.text.Replace(diff,string.Empty);
		
		if( BattleManager.Instance.getGameDifficulty() == GameDifficulty.GameDifficulty_Elite )
		{
			_labTitle.text += "[FF0000]" + diff + "[-]";
		}
		
		_labContent.text = _info.Des;
		_labActionPoint.text = _info.CostAction.ToString();
		_labExp.text = GameConfig.Instance.GetGloableString(8010) + _info.RewardExp;
		_labMoney.text = GameConfig.Instance.GetGloableString(8011) + _info.RewardCrystal;
		
		// The boss comes from the stage's world map, not from the stage entry itself.
		GeneralInfo boss = GameConfig.Instance.GetGeneralInfo( GameConfig.Instance.GetWorldMapInfo(_info.WorldMapID).BossID );
		_frame.Show( boss.ID );
		Util.setUISpriteImage( _sprBossIcon, _info.BossImage );
		
		
		if ( BattleManager.Instance.checkPlayNewRegionalStartTalk ( _info.ID ) ) 
		{
			GameObject talkObj = InterfaceManager.Instance.LoadUI("TalkUI", 0);
			CTalkUI ctlk = talkObj.GetComponent<CTalkUI>();
			// The talk panel is reparented four levels up so it sits outside this popup. The
			// widgets in _hidenInTalk stay hidden until ShowUI runs as the talk's callback.
			talkObj.transform.parent = transform.parent.parent.parent.parent;//UI-TalkUI
			talkObj.transform.localPosition = new Vector3(0, 0, -220);
			talkObj.transform.localScale = new Vector3(1, 1, 1);
			foreach(GameObject obj in _hidenInTalk)
			{
				obj.SetActiveRecursively(false);
			}
			ctlk.Init ( _info.TalkBegin, new CTalkUI.CallBack ( ShowUI ), false );
		}
		else
		{
			ShowUI();
		}
		
		InterfaceManager.Instance.bossLevelDetailUI = this;
		
		AudioManager.Instance.PlaySound( "UI_screen_01" );
	}

	public void ShowUI()
	{
		// Parks _obj far away at 1% scale before the tweens start playing.
		_obj.localPosition = new Vector3(99999, 99999, 99999);
		_obj.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		
		foreach(GameObject obj in _hidenInTalk)
		{
			obj.SetActiveRecursively(true);
		}
			
		// The tweens must be fetched before setPos writes tweenPos.from.
		initializeUIFX();
		setPos(_levelID);
		
		show();
	}
	

	public void BtnBack()
	{
		// Always re-enables map clicks, but the close animation starts only on the first call.
		MapSelectLevelUI.canClick = true;
		if ( _isClose == false ) 
		{
			_isClose = true;
			StartCoroutine(hide());
		}
	}

	public void BtnBackOnClick()
	{
		Player.Instance.currentWorldMapID = 0;
		SceneManager.Instance.LoadScene( SceneDefine.Scene_Info );
	}
	
	void Close()
	{
		// Destroys only once closing has been requested; map clicks are re-enabled either way.
		if( _isClose )
		{
			Destroy(gameObject);
		}
		MapSelectLevelUI.canClick = true;
	}
	
	public void BtnGoOnClick()
	{
		MapSelectLevelUI.canClick = true;
		if( _isClose == false )
		{
			RegionalMapInfo regionalInfo = GameConfig.Instance.GetRegionalMapInfo( _levelID );
			if( regionalInfo == null )
			{
				return;
			}
			// Too few action points opens the quick-buy dialog instead of sending the request.
			if( Player.Instance.actionPoint < regionalInfo.CostAction )
			{
				InterfaceManager.Instance.QuickCommonBuy(QuickCommonBuyDialog.QuickCommonBuyType.ActionPoint,null);
			}
			else
			{
				NetMsg.SendChallengeRegionalRpt( _levelID );
			}
		}
	}
	
	public void OnRecvChallengeRegionalNtf( CaChallengeRegionalNtf data )
	{
		if( data.errcode != 0 )
		{
			InterfaceManager.Instance.NoticeErrcode( data.errcode );
		}
		else
		{
                        // Destroy takes effect at the end of the frame, so the code below still
                        // runs.
                        Destroy(gameObject);
			BattleManager.Instance.setRegional( data.regional_id );
			
			// When this stage has no reinforcement UI, any reinforcements are cleared and the
			// ready scene loads. The same happens when all three slots have a null name.
			if ( !CheckManager.Instance.checkShowReinUI( data.regional_id ) )
			{
				FriendManager.Instance.removeReinforcements();
				SceneManager.Instance.LoadScene( SceneDefine.Scene_Ready );
			}
			else
			{
				if ( data.reinforcements1.name == null && 
					data.reinforcements2.name == null &&  
					data.reinforcements3.name == null )
				{
					FriendManager.Instance.removeReinforcements();	
					SceneManager.Instance.LoadScene( SceneDefine.Scene_Ready );
				}
				else 
				{
					// The panel is placed three levels up. After the old list is cleared, only
					// slots with a name are converted and added.
					Transform obj = (Instantiate( _reinforcements ) as GameObject).transform;
					obj.parent = transform.parent.parent.parent;
					obj.localPosition = new Vector3(0, 0, -60);
					obj.localScale = new Vector3(1, 1, 1);
          			ReinforcementsUIModels	sectionModels = obj.GetComponentInChildren< ReinforcementsUIModels >();
					if ( sectionModels != null )
					{
						sectionModels.clearReinforcements();
						if ( data.reinforcements1.name != null )
						{
							sectionModels.addReinforcements( Util.ConvertReinforcements( data.reinforcements1 ) );
						}
						if ( data.reinforcements2.name != null )
						{
							sectionModels.addReinforcements( Util.ConvertReinforcements( data.reinforcements2 ) );
						}
						if ( data.reinforcements3.name != null )
						{
							sectionModels.addReinforcements( Util.ConvertReinforcements( data.reinforcements3 ) );
						}
					}//if( sectionModels != null )
				}//if ( data.reinforcements1.name == null && data.reinforcements2.name == null && data.reinforcements3.name == null )
			}
		}
	}
	
	void initializeUIFX()
	{
		tweenPos = GetComponentInChildren<TweenPosition>();
		tweenScale = GetComponentInChildren<TweenScale>();
	}
	
	void setPos(int id)
	{
		// The position tween starts from the boss icon at z −35 when PointList has a boss child,
		// and from the origin when it has none. When PointList itself is missing, the tween keeps
		// its old start.
		Transform pointList = transform.parent.parent.FindChild("PointList");
		if(pointList != null)
		{
			if(pointList.FindChild("boss") != null)
			{
				posIcon = pointList.FindChild("boss").localPosition;
				tweenPos.from = new Vector3(posIcon.x,posIcon.y,-35);
			}
			else{
				tweenPos.from = Vector3.zero;
			}
		}
	}
	
	void show()
	{
		tweenPos.Play(true);
		tweenScale.Play(true);
	}
	
	IEnumerator hide()
	{
		// Plays both tweens in reverse, then destroys the popup 0.3 s later.
		tweenPos.Play(false);
		tweenScale.Play(false);
		yield return new WaitForSeconds(0.3f); 
		Destroy(gameObject);
	}
}
