/*
 * Shows one line of battle dialogue: a general's portrait and name on the left or right side, and
 * text typed out by a TypewriterEffect. showTalkContent fills and shows the panel. After the show
 * animation ends, the first click finishes the typing; the next click, or 1.5 s after typing ends,
 * plays the hide animation. When the panel becomes invisible, the stored callback runs. Children
 * are looked up by GameObject name through m_controlList, which is built once in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleTalkUI : BaseUI	//战斗中的对话
{
	const string STR_FRAME			= "frame";
	const string STR_LEFT_PARENT		= "left_parent";
	const string STR_RIGHT_PARENT		= "right_parent";
	const string STR_GENERAL_IMAGE	= "image";
	const string STR_GENERAL_IMAGE2	= "image_right";
	const string STR_GENERAL_NAME	= "labName";
	const string STR_GENERAL_NAME2	= "labNameRight";
    const string STR_REINFORCEMENTS = "labYuanJun";
	const string STR_TALK_TEXT	  	= "labTalkText";
	const string STR_BACKGROUND	  	= "Background";
	
	/// <summary>
	/// Keyed by GameObject name. A duplicate name keeps the last control found, and any constant
	/// name that is missing throws on lookup.
	/// </summary>
	Dictionary< string, NGUIExtraControl > m_controlList;
	
	float m_fPassTime = 0.0f;
	/// <summary>
	/// Seconds the finished text stays up before the panel hides on its own.
	/// </summary>
	float m_fTime = 1.5f;
	bool m_bCompletedUIAnim = false;
	bool m_bTypewriteCompleted = false;
	public CallBack _callBack;
	
	#region public method
	public delegate void CallBack();
	
	public override void Awake()
	{
		base.Awake();
		
		m_controlList = new Dictionary< string, NGUIExtraControl >();
		NGUIExtraControl[] temp = GetComponentsInChildren<NGUIExtraControl>();
		foreach( NGUIExtraControl control in temp )
		{
			m_controlList[control.name] = control;
		}
		//-- 添加触笔点击事件
		m_controlList[STR_FRAME].clickEvents.Add( new NGUIExtraControl.ClickEvent( on_frame_clicked ) );
		m_controlList[STR_BACKGROUND].clickEvents.Add( new NGUIExtraControl.ClickEvent( on_frame_clicked ) );
		
		//-- 播放文本刷屏 
		TypewriterEffect tempWriter = m_controlList[STR_TALK_TEXT].GetComponent<TypewriterEffect>();
		if ( tempWriter != null )	tempWriter.typewriteCompletedDelegate = typewriteCompletedDelegate;
		//-- 隐藏将领
		TweenColor tempColor = m_controlList[STR_GENERAL_IMAGE].GetComponent<TweenColor>();
		// Sampling at factor 0 sets the portrait to the tween's start colour, and disabling the
		// tween keeps it there until PlayUIAnim runs.
		if ( tempColor != null ) { tempColor.Sample(0.0f, false); tempColor.enabled = false; }
		tempColor = m_controlList[STR_GENERAL_IMAGE2].GetComponent<TweenColor>();
		if ( tempColor != null ) { tempColor.Sample(0.0f, false); tempColor.enabled = false; }
		
		m_bCompletedUIAnim = false;
		m_bTypewriteCompleted = false;
		
		// Registers this instance so other code can reach it through InterfaceManager.
		InterfaceManager.Instance.battleTalkUI = this;
	}
	
	// Use this for initialization
	public override void Start ()
	{
		base.Start();
		
		// The panel starts hidden and appears only through _start.
		Hide();
	}
	
	// Update is called once per frame
	public override void Update ()
	{
		if ( isShow() == false )				return;
		
		//-- 显示完成 UI 渐变动画
		if ( m_bHideWaitUITweener == false && m_bTypewriteCompleted )
		{
			// Time counts only while no hide animation is pending. PlayUIAnim(false) sets
			// m_bHideWaitUITweener, so the timer stops after one hide request.
			m_fPassTime += Time.deltaTime;
			if ( m_fPassTime >= m_fTime )	PlayUIAnim(false);
		}
		
		
		base.Update();
	}
	
	protected override void setVisible(bool bValue)
	{
		base.setVisible(bValue);
		
		// The callback is kept after it runs, so it fires on every later hide until
		// showTalkContent replaces it.
		if ( bValue == false && _callBack != null )
		{
			_callBack();
		}
	}
	#endregion
	
	#region private method
	void on_frame_clicked(NGUIExtraControl sender)
	{
        // Clicks are ignored while the battle state value is below 4 and while the show or hide
        // tween is still running.
        if ((int)BattleManager.Instance.currBattleState < 4)
            return;

		if ( isUIAnimCompleted() == false )		return;
		
        AudioManager.Instance.PlaySound( "CommonButton" );
		
		// The first click completes the typing at once. The typewriter's own delegate sets the
		// same flag when typing ends by itself.
		if ( m_bTypewriteCompleted == false )
		{
			m_bTypewriteCompleted = true;
			TypewriterEffect tempWriter = m_controlList[STR_TALK_TEXT].GetComponent<TypewriterEffect>();
			if ( tempWriter != null )	tempWriter.finish();
		}
		else if (isHiding() == false )
		{
			Hide();
		}
	}
	
	void typewriteCompletedDelegate()
	{
		m_bTypewriteCompleted = true;
	}
	
	//-- 开始播放 UI 动画 		bForward:ture 显示动画 false 隐藏动画
	public override bool PlayUIAnim(bool bForward)
	{
		m_bHideWaitUITweener = !bForward;
		// Clearing the flag blocks frame clicks until UITweenAnimEnd reports that the tween
		// finished.
		m_bCompletedUIAnim = false;
		
		//-- 播放UI动画
		m_controlList[STR_FRAME].GetComponent<TweenPosition>().Play(bForward);
		m_controlList[STR_GENERAL_IMAGE].GetComponent<TweenColor>().Play(bForward);
		m_controlList[STR_GENERAL_IMAGE2].GetComponent<TweenColor>().Play(bForward);
		
		return true;
	}
	
	//-- UI 动画是否播放结束
	public override bool isUIAnimCompleted()
	{
		return m_bCompletedUIAnim;
	}
	
	/// <summary>
	/// Marks the current tween as done, which re-enables frame clicks.
	/// </summary>
	void UITweenAnimEnd( TweenPosition tweenerPos )
	{
		m_bCompletedUIAnim = true;
	}

	#endregion
	
	public void _start()
	{
		Show();
		// Resets the auto-hide timer and the typing flag for the new line.
		m_fPassTime = 0.0f;
		m_bTypewriteCompleted = false;
	}
	
	/// <summary>
	/// Returns 1, which selects the left side, for class 1 or general ID 10001; otherwise returns
	/// 2, which selects the right side.
	/// </summary>
	int getOrientation( GeneralInfo generalInfo )
	{
		//-- 主角左边
		if ( generalInfo.Class == 1 || generalInfo.ID == 10001 ) return 1;
		
		return 2;
	}
    /// <summary>
    /// 支援剧情
    /// </summary>
    public void showReinTalkContent(GeneralInfo generalInfo, string talkText, CallBack callback)
    {
        // showTalkContent hides the reinforcement label, so it must run before the label is shown
        // here.
        showTalkContent(generalInfo, talkText, callback);
        GameObject reinLabel = m_controlList[STR_REINFORCEMENTS].gameObject;
        if (reinLabel != null)
        {
            reinLabel.SetActiveRecursively(true);
        }
    }
	
	public void showTalkContent( GeneralInfo generalInfo, string talkText, CallBack callback = null )
	{
		_start();
		//-- 设置 Callback 
		_callBack = callback;
		
		int isZuoYou = getOrientation( generalInfo );
		//-- 设置 image 动画
		NGUITools.SetActive(m_controlList[STR_LEFT_PARENT].gameObject, false);
		NGUITools.SetActive(m_controlList[STR_RIGHT_PARENT].gameObject, false);
		string tempName = isZuoYou == 1 ? STR_LEFT_PARENT : STR_RIGHT_PARENT;
		NGUITools.SetActive(m_controlList[tempName].gameObject, true);
		
		tempName = isZuoYou == 1 ? STR_GENERAL_IMAGE : STR_GENERAL_IMAGE2;
		UISprite tempSprite = m_controlList[tempName].GetComponent<UISprite>();
		if ( tempSprite != null )
		{
			GameUtility.Util.setUISpriteImage( tempSprite, generalInfo.HeadIcon2 );
		}
		
		tempName = isZuoYou == 1 ? STR_GENERAL_NAME : STR_GENERAL_NAME2;
		UILabel tempLabel = m_controlList[tempName].GetComponent<UILabel>();
		if ( tempLabel != null )
		{
			tempLabel.text = generalInfo.Name;
		}
		
        GameObject reinLabel = m_controlList[STR_REINFORCEMENTS].gameObject;
        if (reinLabel != null)
        {
            reinLabel.SetActiveRecursively(false);
        }
        
		tempLabel = m_controlList[STR_TALK_TEXT].GetComponent<UILabel>();
		if ( tempLabel != null )
		{
			tempLabel.text = talkText;
		}
		
		TypewriterEffect tempWriter = m_controlList[STR_TALK_TEXT].GetComponent<TypewriterEffect>();
		// Restarts typing for the new text.
		if ( tempWriter != null )	tempWriter.reset();
	}
}
