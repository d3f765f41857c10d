/*
 * Runs the post-battle results screen: win or loss banner, star rating, reward counters,
 * experience bar and a Next button. Awake caches each reward group's LabNumber label and hooks up
 * Next. Start shows the banner, staggers the stars and, 1.2 s later, unlocks Next and opens the
 * level-up box. The first Update, counted by BaseUI, computes the rewards and starts the count-up
 * and bar coroutines. Next works only when it is unlocked and no level-up box exists. Update
 * presses Next itself after 3.2 s of frame time during which no level-up box existed.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class BattleSettlement : BaseUI
{


	public UILabel _labMainExp;
	public UIFilledSprite _sprMainExp;
	public UILabel _labLevel;
	public UISprite _sprLevelUp;
	public UISprite[] _sprStar;
	public UISprite _sprLight;
	public NGUIExtraControl _btnNext;
	public UISprite _settlementStatusWin;
	public UISprite _settlementStatusFaild;
	public MonoBehaviour _nextUI;
	public GameObject _expParent = null;
	public GameObject _moneyParent = null;
	public GameObject _crystalParent = null;
	public GameObject _exploitParent = null;
	public GameObject _yuanbaoParent = null;
	
	UILabel mLabExp						;
	UILabel mLabMoney						;
	UILabel mLabCrystal					;
	UILabel mLabExploit					;
	UILabel mLabYuanbao                    ;
	//time line
	bool _timer							=false;
	/// <summary>
	/// Seconds counted toward the automatic Next press. The count only grows while _timer is set
	/// and no level-up box is open.
	/// </summary>
	float _cusTime						=0;
	/// <summary>
	/// Makes btnNext_clicked return early until OpenLock clears it, 1.2 s after Start.
	/// </summary>
	bool _lock							=true;

	public override void Awake()
	{
		base.Awake();
		_btnNext.clickEvents.Add(new NGUIExtraControl.ClickEvent(btnNext_clicked));
		_timer=true;
		
		
		
		if(_expParent!=null)
		{
			// Each reward group is optional. Its number label is found by the child name LabNumber
			// and stays null when the group is absent, and AdditionEffect accepts a null label.
			mLabExp						= _expParent.transform.FindChild("LabNumber").GetComponent<UILabel>();
		}
		if(_moneyParent!=null)
		{
			mLabMoney						= _moneyParent.transform.FindChild("LabNumber").GetComponent<UILabel>();
		}
		if(_crystalParent!=null)
		{
			mLabCrystal						= _crystalParent.transform.FindChild("LabNumber").GetComponent<UILabel>();
		}
		if(_exploitParent!=null)
		{
			mLabExploit						= _exploitParent.transform.FindChild("LabNumber").GetComponent<UILabel>();

		}
		if(_yuanbaoParent!=null)
		{
			mLabYuanbao						= _yuanbaoParent.transform.FindChild("LabNumber").GetComponent<UILabel>();
		}
	}
	
	public override void FirstUpdate () {
		base.FirstUpdate();
		// Runs on the first Update, after Start has already set up the banner and the stars.
		InitInfo();
	}
	
	public override void Start () {
		base.Start();

		InitBattleSettlement();
	}
	
	public override void Update()
	{
		base.Update();
		// Once the 3.2 s pass, this acts as a Next click and then stops the countdown, even if the
		// click itself returned early.
		if(_timer && InterfaceManager.Instance.levelUPBoxUI==null)
		{
			if((_cusTime+=Time.deltaTime)>3.2f)
			{
				btnNext_clicked(_btnNext);
				_timer=false;
			}

		}
	}
	
	void InitBattleSettlement()
	{
		_settlementStatusWin.enabled = false;
		_settlementStatusFaild.enabled = false;
		switch(BattleManager.Instance.getBattleRes())
		{
		case BattleResult.BattleResult_Win:
			_settlementStatusWin.enabled = true;
			break;
		case BattleResult.BattleResult_Lost:
		// Any result other than a win shows the failure banner.
		default:
			_settlementStatusFaild.enabled = true;
			break;
		}
		for(int i=0;i<_sprStar.Length;i++)
		{
			_sprStar[i].enabled=false;
		}
		int star=BattleManager.Instance.currentStar;
		// Example with 3 stars: they start at 0.3, 0.6 and 0.9 s and each shrinks from triple size
		// back to its own scale in 0.2 s. The last one lands at 1.1 s, before OpenLock unlocks
		// Next.
		for(int i=0;i<star;i++)
		{
			Vector3 scale = _sprStar[i].transform.localScale;
			_sprStar[i].transform.localScale*=3;
			// The star stays disabled until iTween's onstart calls StarOnStart with its
			// GameObject, so each star appears only when its drop begins.
			iTween.ScaleTo(_sprStar[i].transform.gameObject,iTween.Hash(
				"oncomplete"		, "StarOnComplete",
				"oncompletetarget"	, this.gameObject,
				"onstart"			, "StarOnStart",
				"onstarttarget"		, this.gameObject,
				"onstartparams"		, _sprStar[i].gameObject,
				"delay"				,0.3f * (i+1),
				"scale"				,scale,
				"islocal"			,true,
				"time"				,0.2f,
				"easetype"			,iTween.EaseType.easeInBack
				));
		}
		
		
		StartCoroutine(OpenLock());
	}
	
	public IEnumerator OpenLock()
	{
		yield return new WaitForSeconds(1.2f);
		_lock							=false;
		LevelUPBoxUI.Show_LevelUPBoxUI();
	}
	
	public void StarOnStart(GameObject obj)
	{
		UISprite sprite = obj.GetComponent<UISprite>();
		sprite.enabled = true;
	}
	
	public void StarOnComplete()
	{
		// The shake is 0.03 times the UI camera's orthographic size on x and y for 0.1 s. With no
		// camera the factor is 1.
		float camOrth = 1;
		if(GameUtility.Util.gameMain.uiCamera!=null)
		{
			camOrth = GameUtility.Util.gameMain.uiCamera.camera.orthographicSize;
		}
		iTween.ShakePosition(gameObject,new Vector3(0.03f*camOrth,0.03f*camOrth,0.0f),0.1f);
		AudioManager.Instance.PlaySound("UI_evaluate_01");
	}

	void InitInfo ()
	{
		int reward_exp = 0;
		int reward_mon = 0;
		int reward_cry = 0;
		if(BattleManager.Instance.isBattleSuccess())
		{
			reward_exp = BattleManager.Instance.RegionalInfo.RewardExp;
			reward_mon = BattleManager.Instance.RegionalInfo.Rewardmoney;
			reward_cry = BattleManager.Instance.RegionalInfo.RewardCrystal;
			_sprLight.enabled = true;
		}
		else
		{
			//重试战斗没有经验
			reward_exp = 0;
			//挑战玩法给予2.5折奖励
			if(BattleManager.Instance.getGameBattleMode()==GameBattleMode.GameBattleMode_Challenge)
			{
				// Integer division rounds down: 150 money becomes 37 in challenge mode and 75
				// otherwise.
				reward_mon = BattleManager.Instance.RegionalInfo.Rewardmoney/4;
				reward_cry = BattleManager.Instance.RegionalInfo.RewardCrystal/4;
			}
			else
			{
				reward_mon = BattleManager.Instance.RegionalInfo.Rewardmoney/2;
				reward_cry = BattleManager.Instance.RegionalInfo.RewardCrystal/2;
			}
			_sprLight.enabled = false;
		}
		// All groups are hidden first, and then only those with a positive reward are shown again.
		// The exploit and yuanbao groups are not re-enabled here.
		if(_expParent!=null)
		{
			_expParent.SetActiveRecursively(false);
		}
		if(_moneyParent!=null)
		{
			_moneyParent.SetActiveRecursively(false);
		}
		if(_crystalParent!=null)
		{
			_crystalParent.SetActiveRecursively(false);
		}
		if(_exploitParent!=null)
		{
			_exploitParent.SetActiveRecursively(false);
		}
		if(_yuanbaoParent!=null)
		{
			_yuanbaoParent.SetActiveRecursively(false);
		}
		if(reward_exp>0)
		{
			if(_expParent!=null)
			{
				_expParent.SetActiveRecursively(true);
			}
			StartCoroutine(AdditionEffect(mLabExp, reward_exp));
		}
		if(reward_mon>0)
		{
			if(_moneyParent!=null)
			{
				_moneyParent.SetActiveRecursively(true);
			}
			StartCoroutine(AdditionEffect(mLabMoney, reward_mon));
		}
		if(reward_cry>0)
		{
			if(_crystalParent!=null)
			{
				_crystalParent.SetActiveRecursively(true);
			}
			StartCoroutine(AdditionEffect(mLabCrystal, reward_cry));
		}
		if(_moneyParent!=null)
		{
			UITable table = _moneyParent.transform.parent.GetComponent<UITable>();
			if(table!=null)
			{
				// After repositioning, if the table reports a single child, that entry is moved
				// 130 units to the right.
				table.Reposition();
				List<Transform> trans = table.children;
				if(trans.Count==1)
				{
					Transform t = trans[0];
					Vector3 pos = t.transform.localPosition;
					pos.x+=130;
					t.transform.localPosition = pos;
				}
			}
		}
		int level = 0;
		// A changed level means a level-up happened. The bar then starts in the previous level
		// (level - 1), and the level-up sprite is shown.
		if(Player.Instance.prevLevel!=Player.Instance.level)
		{
			level												= Player.Instance.level-1;
			_sprLevelUp.enabled					= true;
		}
		else
		{
			level												= Player.Instance.level;
			_sprLevelUp.enabled					= false;
		}
		Debug.Log(Player.Instance.getLevelExp() + "/" + Player.Instance.getLevelMaxExp());
		//添加总战斗后经验判断，如果经验没有变化则UI不进行滚动
		if(Player.Instance.prevExp == Player.Instance.exp)
		{
			_labMainExp.text                                     = Player.Instance.getLevelExp() + " / " + Player.Instance.getLevelMaxExp();
		}
		else
		{
			// Counts the current-level experience up from 0 with the level maximum appended, for
			// example "0 / 500" rising to "320 / 500".
			StartCoroutine(AdditionEffect(_labMainExp, Player.Instance.getLevelExp(), "{0} / " + Player.Instance.getLevelMaxExp()));
		}
		
		StartCoroutine(BarEffect(_sprMainExp, level));

		_labLevel.text  = "Lv" + Player.Instance.level;
	}
	
	/// <summary>
	/// The sprite is scaled to 3 times its size and hidden for one 0.1 s wait. It then shrinks by
	/// 2/6.67 of its original scale every 0.03 s (about 7 ticks), with each axis clamped so it
	/// never drops below the original.
	/// </summary>
	public  IEnumerator HeavySmashingEffect(UISprite spr)
	{
		float scale =3;
		float second=0.2f;
		spr.enabled=true;
		Vector3 backUpScale = spr.transform.localScale;
		spr.transform.localScale = new Vector3(backUpScale.x*scale,backUpScale.y*scale,backUpScale.z*scale);
		
		Vector3 waitForScale=new Vector3((spr.transform.localScale.x-backUpScale.x)/(second/0.03f)
										,(spr.transform.localScale.y-backUpScale.y)/(second/0.03f)
										,(spr.transform.localScale.z-backUpScale.z)/(second/0.03f));
		Vector3 cusScale=spr.transform.localScale;
		bool bFirstUpdate=true;
		while(spr.transform.localScale.x > backUpScale.x
				||spr.transform.localScale.y > backUpScale.y
				||spr.transform.localScale.z > backUpScale.z)
		{
			// On the first pass, and while timeScale is 0, the sprite stays hidden and the loop
			// waits instead of shrinking it.
			if(Time.timeScale==0||bFirstUpdate)
			{
				bFirstUpdate=false;
				spr.enabled=false;
				yield return new WaitForSeconds(0.1f);
			}
			else
			{
				spr.enabled=true;
				cusScale-=waitForScale;
				cusScale.x=(cusScale.x<backUpScale.x)?backUpScale.x:cusScale.x;
				cusScale.y=(cusScale.y<backUpScale.y)?backUpScale.y:cusScale.y;
				cusScale.z=(cusScale.z<backUpScale.z)?backUpScale.z:cusScale.z;
				spr.transform.localScale=cusScale;
				yield return new WaitForSeconds(0.03f);
			}
		}
		spr.transform.localScale=backUpScale;
	}
	
	/// <summary>
	/// Counts a label up from 0 to money in about 0.5 s, adding floor(money / (0.5 / 0.03)) every
	/// 0.03 s. For 90 the step is 5, giving 18 ticks. Below 17 the step is 0, so the loop is
	/// skipped and the total is shown at once. suffix is a format string with {0} for the number;
	/// null means the bare number.
	/// </summary>
	public IEnumerator AdditionEffect(UILabel lab, int money, string suffix = null)
	{
		if (lab != null)
		{
			if(suffix==null)
			{
				suffix="{0}";
			}
			float second=0.5f;
			int waitForAddMoney=Mathf.FloorToInt(money/(second/0.03f));
			int cusMoney=0;
			if(waitForAddMoney>0)
			{
				while(cusMoney<money)
				{
					if(Time.timeScale==0)
					{
						yield return new WaitForSeconds(0.1f);
					}
					else
					{
						cusMoney+=waitForAddMoney;
						// The last step is clamped so the label never goes past money.
						if(cusMoney>=money)
						{
							cusMoney=money;
						}
						lab.text=string.Format(suffix, cusMoney.ToString());
						yield return new WaitForSeconds(0.03f);
					}
				}
			}
			// Always ends by writing the exact total, which also covers the zero-step case.
			lab.text=string.Format(suffix, money.ToString());
		}
	}
	
	/// <summary>
	/// When level is below the current level (a level-up), the bar first fills from the old
	/// fraction of that level to full in steps of 0.12. It then restarts at 0 and fills to the
	/// current fraction in steps of 0.12 times that fraction. Otherwise only the second phase runs,
	/// starting from the old fraction, with a step of the target divided by 16.67. Example, same
	/// level, old 0.4, new 0.6: the step is 0.036 and the bar takes six ticks.
	/// </summary>
	public IEnumerator BarEffect(UIFilledSprite spr,int level)
	{
		Debug.Log("level : " + level + " == " + Player.Instance.level);
		float val				=level == Player.Instance.level ? (((float)Player.Instance.getLevelExp()) / (float)Player.Instance.getLevelMaxExp()) : 1;
		float second			=level==Player.Instance.level?0.5f:0.25f;
		float waitForAdd		=val/(second/0.03f);
		// Fraction of that level already filled before the battle: experience beyond the level's
		// accumulated start, divided by the level's maximum.
		float cus				=((float)(Player.Instance.prevExp - Player.Instance.getLevelAccumExp(level))) / (float)Player.Instance.getLevelMaxExp(level);
        Debug.Log("Player.Instance.getLevelAccumExp(level) :"+Player.Instance.getLevelAccumExp(level));
        
        Debug.Log("prev:" + Player.Instance.prevExp);
        Debug.Log("cus" + (Player.Instance.prevExp - Player.Instance.getLevelAccumExp(level)) + "/" + (float)Player.Instance.getLevelMaxExp(level));
     	spr.fillAmount=cus;
		if(level!=Player.Instance.level)
		{
			while(cus<val)
			{
				// While timeScale is 0, the loop waits without moving the bar.
				if(Time.timeScale==0)
				{
					yield return new WaitForSeconds(0.1f);
				}
				else
				{
					cus+=waitForAdd;
					if(cus>=val)
					{
						cus	=val;
					}
					spr.fillAmount		=cus;
					yield return new WaitForSeconds(0.03f);
				}
			}
		}
		val	=((float)Player.Instance.getLevelExp())/(float)Player.Instance.getLevelMaxExp();
		waitForAdd			=val/(second/0.03f);
		// In the level-up case the second phase starts empty; otherwise it starts from the
		// pre-battle fraction.
		cus						=level==Player.Instance.level?(((float)(Player.Instance.prevExp-Player.Instance.getLevelAccumExp(level)))/(float)Player.Instance.getLevelMaxExp()):0;
		spr.fillAmount			=cus;
		
		while(cus<val)
		{
			if(Time.timeScale==0)
			{
				yield return new WaitForSeconds(0.1f);
			}
			else
			{
				cus+=waitForAdd;
				if(cus>=val)
				{
					cus	=val;
				}
				spr.fillAmount		=cus;
				yield return new WaitForSeconds(0.03f);	
			}
		}
		Player.Instance.exp = Player.Instance.exp;
	}
	
	void btnNext_clicked(NGUIExtraControl sender)
	{
		// Ignored until OpenLock has run, and while a level-up box is open.
		if(_lock)return;
		if(InterfaceManager.Instance.levelUPBoxUI!=null)return;
		// Stops the automatic countdown so it cannot press Next again.
		_timer=false;
		// A won non-boss battle stays on this screen and hands over to _nextUI, and
		// DontRequireReceiver means no error if _nextUI has no Show. Every other case, including a
		// won boss battle, loads a scene chosen by the battle mode, with map selection as the
		// default.
		if(BattleManager.Instance.isBattleSuccess()&&!BattleManager.Instance.isBossRegional())
		{
			sender.transform.gameObject.SetActiveRecursively(false);
			_nextUI.SendMessage("Show",SendMessageOptions.DontRequireReceiver);
		}
		else if(BattleManager.Instance.getGameBattleMode()==GameBattleMode.GameBattleMode_Challenge)
		{
			SceneManager.Instance.LoadScene(SceneDefine.Scene_Challenge,SceneEffect.SceneEffect_FadeInOut_Black_Loading);
		}
		else if(BattleManager.Instance.getGameBattleMode()==GameBattleMode.GameBattleMode_Activity_Ikkitousen)
		{
			ActivityManager.Instance.setActivityType(ActivityType.Activity_Ikkitousen);
			SceneManager.Instance.LoadScene(SceneDefine.Scene_Activity,SceneEffect.SceneEffect_FadeInOut_Black_Loading);
		}
		else
		{
			SceneManager.Instance.LoadScene(SceneDefine.Scene_SelectMap,SceneEffect.SceneEffect_FadeInOut_Black_Loading);
		}
	}
}
