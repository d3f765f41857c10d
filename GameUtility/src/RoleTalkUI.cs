/*
 * Speech bubble that shows a general's line with a typewriter effect and then closes itself after
 * a delay. showTalkContent restarts the timer, stores a close callback, moves the frame,
 * background and text to the left or right side, sets the text and restarts the typewriter. Once
 * the typewriter reports completion, Update counts up to m_fTime and then plays the hide
 * animation, and setVisible(false) runs the stored callback. Child controls are looked up by
 * GameObject name in a dictionary built in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoleTalkUI : BaseUI {
	public delegate void CallBack();
	/// <summary>
	/// Runs every time the bubble is made invisible; it stays set until the next showTalkContent
	/// replaces it.
	/// </summary>
	public CallBack				_callBack;
	
	/// <summary>
	/// Names of child NGUIExtraControl objects used as dictionary keys; if a child with one of
	/// these names is missing, the indexer throws KeyNotFoundException.
	/// </summary>
	private const string STR_TALK_FRAME			= "frame";
	private const string STR_TALK_BG			= "bg";
	private const string STR_TALK_TEXT_PARENT	= "text_parent";
	private const string STR_TALK_TEXT			= "labTalkText";
	
	private Dictionary<string, NGUIExtraControl> m_controlList;
	/// <summary>
	/// Seconds to wait after typing finishes before hiding.
	/// </summary>
	private float m_fTime = 2.0f;
	private float m_fPassTime;
	
	private bool m_bCompletedUIAnim;
	private bool m_bTypewriteCompleted;
	
    // Use this for initialization
	public override void Awake () {
		base.Awake();
		
		// init the control list
		m_controlList = new Dictionary<string, NGUIExtraControl>();
		NGUIExtraControl[] nec = (NGUIExtraControl[])GetComponentsInChildren<NGUIExtraControl>();
		foreach(NGUIExtraControl child in nec)
		{
			// If two children share a name, the later one in the list overwrites the earlier one.
			m_controlList[child.name] = child;
		}
		
		// init UILablel
		TypewriterEffect te =  m_controlList[STR_TALK_TEXT].GetComponent<TypewriterEffect>();
		if(te != null)
		{
			// The typewriter calls back here to set m_bTypewriteCompleted.
			te.typewriteCompletedDelegate = this.typewriteCompletedDelegate;
		}
		
		// init UI animation
		TweenColor tween = GetComponent<TweenColor>();
		if(tween != null)
		{
			// The color tween is held at its start value and disabled, so the first show starts
			// from that state.
			tween.Sample(0, false);
			tween.enabled = false;
		}
		
		m_bCompletedUIAnim = false;
		m_bTypewriteCompleted = false;
		
		// tell the manager which object is it
		InterfaceManager.Instance.roleTalkUI = this;
	}
	
	public override void Start()
	{
		base.Start();
		this.Hide();
	}
	
	public override void Update()
	{
		if(!isShow())	return;

		// PlayUIAnim(false) sets m_bHideWaitUITweener, so the hide starts only once. For example,
		// 2.0 seconds after typing ends the hide plays and this block is skipped from then on.
		if(!m_bHideWaitUITweener)
		{
			if(m_bTypewriteCompleted)
			{
				m_fPassTime += Time.deltaTime;
				if(m_fPassTime >= m_fTime)
				{
					this.PlayUIAnim(false);
				}
			}
		}

		// The early return above means base.Update runs only while the bubble is shown.
		base.Update();
	}
	
	// override this method to give the exactly parameter while it is need,
	// when close call back or the others.
	protected override void setVisible(bool bValue)
	{
		base.setVisible(bValue);
		
		// The callback fires only when the bubble is hidden, never when it is shown.
		if(!bValue && _callBack != null)
		{
			_callBack();
		}
	}
	
	
	
	private void typewriteCompletedDelegate()
	{
		m_bTypewriteCompleted = true;
	}
	
	//--------------------------------------------------------------------------------------
	// Paly UI animations
	//--------------------------------------------------------------------------------------
	public override bool PlayUIAnim(bool bForward)
	{
		// Hiding marks the UI as waiting for its tweener, and the completion flag is cleared until
		// UITweenAnimEnd sets it again.
		m_bHideWaitUITweener = !bForward;
		m_bCompletedUIAnim = false;
		
		GetComponent<TweenColor>().duration = 0.3f;
		GetComponent<TweenColor>().Play(bForward);
		
		GameObject frameObj = m_controlList[STR_TALK_FRAME].gameObject;
		if(bForward)
		{
			// Showing scales the frame from 0.1 up to 1 with an ease-out-back; hiding scales it
			// from 1 down to 0.1 linearly. Both take 0.3 seconds, matching the color tween.
			frameObj.transform.localScale = new Vector3(0.1f, 0.1f, 1);
			iTween.ScaleTo(frameObj, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.3f, "isLocal", true, "easetype", iTween.EaseType.easeOutBack));
		}
		else
		{
			frameObj.transform.localScale = new Vector3(1, 1, 1);
			iTween.ScaleTo(frameObj, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 1), "time", 0.3f, "isLocal", true, "easetype", iTween.EaseType.linear));
		}
		
		return true;
	}
	
	public override bool isUIAnimCompleted()
	{
		return m_bCompletedUIAnim;
	}
	
	private void UITweenAnimEnd(TweenColor tc)
	{
		m_bCompletedUIAnim = true;
	}
	//--------------------------------------------------------------------------------------
	
	//--------------------------------------------------------------------------------------
	// API functions
	//--------------------------------------------------------------------------------------
	public void _start()
	{
		// Resets the countdown and the typewriter flag, so the auto-hide waits for the new text to
		// finish typing.
		Show();
		m_fPassTime = 0;
		m_bTypewriteCompleted = false;
	}
	
	private int getOrientation(GeneralInfo generalInfo)
	{
		// Class 1 or ID 10001 puts the bubble on the left; every other general puts it on the
		// right.
		if(generalInfo.Class == 1 || generalInfo.ID == 10001)
		{
			return (int)GOBDefine.OBJ_DIR_LEFT;
		}
		else
		{
			return (int)GOBDefine.OBJ_DIR_RIGHT;
		}
	}
	
	public void showTalkContent(GeneralInfo generalInfo, string talkText, CallBack callback)
	{
		_start();
		
		_callBack = callback;
		
		int nIsLeft = getOrientation(generalInfo);
		
		GameObject bgObj = m_controlList[STR_TALK_BG].gameObject;
		GameObject textObj = m_controlList[STR_TALK_TEXT_PARENT].gameObject;
		
		GameObject frameObj = m_controlList[STR_TALK_FRAME].gameObject;
		
		// Moves the frame to x = -420 or 420. On the right side the background is rotated 180
		// degrees around Y to mirror it, and the text is offset and tilted by +5 or -5 degrees.
		// All of this is skipped if either object is null.
		if(bgObj != null && textObj != null)
		{
			if(nIsLeft == (int)GOBDefine.OBJ_DIR_LEFT)
			{
				// 左右偏移一段距离
				frameObj.gameObject.transform.localPosition = new Vector3(-420f, -125f, -3f);
				bgObj.transform.localRotation = Quaternion.Euler(0, 0, 0);
				
				textObj.transform.localPosition = new Vector3(26, -70, 0);
				textObj.transform.localRotation = Quaternion.Euler(0, 0, 5);
			}
			else
			{
				// 左右偏移一段距离
				frameObj.gameObject.transform.localPosition = new Vector3(420f, -125f, -3f);
				bgObj.transform.localRotation = Quaternion.Euler(0, 180, 0);
				
				textObj.transform.localPosition = new Vector3(-325, -42, 0);
				textObj.transform.localRotation = Quaternion.Euler(0, 0, -5);
			}
		}

		UILabel labTalk = m_controlList[STR_TALK_TEXT].GetComponent<UILabel>();
		if(labTalk != null)
		{
			labTalk.text = talkText;
		}
		
		// the typewriter effect for NPC's talk text.
		TypewriterEffect te =  m_controlList[STR_TALK_TEXT].GetComponent<TypewriterEffect>();
		if(te != null)
		{
			// The typewriter is reset after the label gets its new text, so typing restarts on
			// this line.
			te.reset();
		}
	}
	//--------------------------------------------------------------------------------------
}
