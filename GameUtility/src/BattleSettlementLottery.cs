/*
 * Runs the card draw after a battle. Show slides the panel in, and when its tween ends MoveFinish
 * starts a one-second countdown and reveals the next button. Cards under _cardList spend
 * _lotteryNum through LotteryNum, flip, and then call BtnNextOnClick with themselves. Timeout runs
 * when the countdown reaches zero and opens random unopened cards until no draws remain. Once the
 * draws are spent, each BtnNextOnClick shows one queued card in _detailed, and the call after the
 * queue empties loads a scene chosen by battle mode.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using torvaro;

public class BattleSettlementLottery : MonoBehaviour 
{
	public TweenPosition _tweenUI;
	public GameObject _btnNext;
	public Transform _cardList;
	public UISprite _timerNumSpr;
	public SettlementShowDetailed _detailed;
	
	private bool _lock = false;					///能否加载界面和调用动画的标志
	private bool _timer = false;					///用于进入倒计时的标示
	private float _cusTime = 0.0f;					///计算3秒的变量
	private int _lotteryNum = 1;					///剩余抽卡机会
	public List<uint> _generalID = new List<uint>();
	
	/// <summary>
	/// Countdown value, shown as a sprite name. Starting from 9, Timeout fires about nine seconds
	/// after MoveFinish.
	/// </summary>
	private int _timeNum = 9;					///计数次数
	
	public List<GameObject> _showList = new List<GameObject>();
	
	public bool Lock
	{
		get { return _lock; }
		set { _lock = value; }
	}

	public void Awake() 
	{
		_btnNext.SetActiveRecursively(false);
		_timer = false;
		_tweenUI.enabled = false;
		
		_generalID.Clear();
	}
	
	public void Update()
	{
		if( _timer == true )
		{
			// Leftover time carries over. Frames summing to 1.02 s tick once and keep 0.02 s
			// toward the next tick.
			if ( ( _cusTime += Time.deltaTime ) > 1f )
			{
				_cusTime = _cusTime - 1f;
				_timeNum -= 1;
				_timeNum = _timeNum < 0 ? 0 : _timeNum;
				
				_timerNumSpr.spriteName = _timeNum.ToString();
				_timerNumSpr.gameObject.transform.localScale = new Vector3(_timerNumSpr.sprite.outer.width, _timerNumSpr.sprite.outer.height, 1);
			}
			// Timeout clears _timer, so this branch fires once per countdown.
			if ( _timeNum <= 0 )
			{
				Timeout();
			}
		}
	}
	
	public int LotteryNum
	{
		get { return _lotteryNum; }
		set { _lotteryNum = value; }
	}

	public void Show()
	{
		_tweenUI.enabled = true;
		_tweenUI.Play( true );
		_tweenUI.eventReceiver = this.gameObject;
		_tweenUI.callWhenFinished = "MoveFinish";
	}
	
	public void MoveFinish()
	{
		_timer = true;
		_btnNext.SetActiveRecursively(true);
	}
	/**
	 *	超时
	 *	 
	 */
	public void Timeout()
	{
		_timer = false;
		// Each SendMessage runs the card's LotteryOnClick at once, and that call lowers
		// LotteryNum, which is what ends this loop. The inner loop rerolls until it lands on a
		// card whose IsOpen is false.
		while( _lotteryNum > 0 )
		{
			int num = UnityEngine.Random.Range(0, _cardList.childCount);
			Transform temp = _cardList.GetChild(num);
			
			while( temp.GetComponent<BattleSettlementLotteryCard>().IsOpen )
			{
				num = UnityEngine.Random.Range(0, _cardList.childCount);
				temp = _cardList.GetChild(num);
			}
			temp.SendMessage( "LotteryOnClick", SendMessageOptions.DontRequireReceiver );
		}
	}
	
	/**
	 *	点击下一步后的逻辑
	 *	 
	 */
	public void BtnNextOnClick( GameObject obj )
	{
		// While Lock is set, calls are dropped entirely, so the passed card is not queued either.
		if ( _lock == true )
		{
			return;
		}
		if( obj != null )
		{
			_showList.Add(obj);
		}
		
		// Cards opened while draws remain are only queued, and detail views start once the count
		// reaches zero.
		if( LotteryNum<=0 )
		{
			if( _showList.Count>0 )
			{
				_detailed.Show(_showList[0]);
				_showList.RemoveAt(0);
			}
			else
			{
                if (BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_Challenge)
                {
                    SceneManager.Instance.LoadScene( SceneDefine.Scene_Challenge, SceneEffect.SceneEffect_FadeInOut_Black_Loading);
                }
                else if (BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_Activity_Ikkitousen)
                {
                    ActivityManager.Instance.setActivityType(ActivityType.Activity_Ikkitousen);
                    SceneManager.Instance.LoadScene( SceneDefine.Scene_Activity, SceneEffect.SceneEffect_FadeInOut_Black_Loading);
                }
                else
                {
                    SceneManager.Instance.LoadScene(SceneDefine.Scene_SelectMap, SceneEffect.SceneEffect_FadeInOut_Black_Loading);
                }
			}
		}
	}
	
	public void AddExtGeneral(uint uid)
	{
		_generalID.Add(uid);
	}
	
	
}
