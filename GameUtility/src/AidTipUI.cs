/*
 * Shows a short tip made of a sprite and a text, plays an entrance, holds it, fades it out and
 * then hides the panel. setContent puts the given info's BodyIcon into the sprite and the text
 * into the label. It then calls _start, which makes the panel visible, starts Play_UIAnim and
 * plays a sound. Play_UIAnim runs the timeline: Show_UIAnim at 0 s, Hide_UIAnim at 1.5 s and Hide
 * at 2.0 s. Awake also stores the instance in InterfaceManager's aidTip slot, and Start hides the
 * tip until content is set.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class AidTipUI : BaseUI {

	//UI
	public UILabel		_labText;
	public UIPanel		_textParent;
	public UISprite		_sprImage;
	public UISprite		_sprBG;
	GeneralInfo			_generalInfo;

	#region 继承接口
	public override void Awake()
	{
		base.Awake();
		// Runs after base.Awake has registered the panel with InterfaceManager, and also exposes
		// it through the aidTip slot.
		InterfaceManager.Instance.aidTip                           =this;
	}

	public override void Start()
	{
		base.Start();
		// PlayUIAnim is not overridden, so it returns false and Hide deactivates the object at
		// once.
		Hide();
	}
	
	// Update is called once per frame
	public override void Update() {
		// While the tip is hidden, this skips BaseUI's frame counting and its hide-wait check.
		if(!isShow())return;
		base.Update();
	}
	#endregion
	/// <summary>
	/// 显示回馈.
	/// </summary>
	IEnumerator Play_UIAnim()
	{
		// Show_UIAnim runs as its own coroutine so this one can time the hold. The entrance ends
		// about 0.35 s in, and the tip then stays fully shown until 1.5 s.
		StartCoroutine(Show_UIAnim());
		yield return new WaitForSeconds(1.5f);
		StartCoroutine(Hide_UIAnim());
		// The exit fades end about 0.3 s after they start, so the 0.5 s wait lets them finish
		// before Hide deactivates the object.
		yield return new WaitForSeconds(0.5f);
		Hide();
	}

	IEnumerator Show_UIAnim()
	{
		UISprite bg					= this._sprBG;
		UISprite image				= this._sprImage;
		UIPanel textParent			= this._textParent;
		
		// Color is a struct, so bgColor is a copy that holds the opaque target for the tween,
		// while alpha = 0 makes the live sprite start invisible. The image and the text use the
		// same pattern.
		Color bgColor				= bg.color;
		bgColor.a					= 1;
		bg.alpha					= 0;
		
		Color imgColor				= image.color;
		imgColor.a					= 1;
		image.alpha					= 0;

		Color textColor				= textParent.color;
		textColor.a					= 1;
		textParent.alpha			= 0;
	
		
		// 动画满足如下要求 
		// 1. 底部烘托要从上面落下
		// 2. 图标资源从下面挤上来
		// 3. 文字放大显示

		Vector3 bgPosition			= bg.transform.localPosition;
		// The background starts 300 units above its rest position and is tweened back to
		// bgPosition in local space over 0.2 s.
		bg.transform.localPosition	= bgPosition+ new Vector3(0,300,0);
		iTween.MoveTo(bg.gameObject						, iTween.Hash("position"						,bgPosition			
																		,"time"							,(0.2f)
																		,"isLocal"						,true
																		,"easetype"						,iTween.EaseType.easeOutExpo));
		iTween.ColorTo(bg.gameObject					, iTween.Hash("color"							,bgColor
																		,"time"							,(0.15f)
																		,"includechildren"				,false
																		,"easetype"						,iTween.EaseType.easeOutExpo));
		
		// The 0.1 s waits stagger the three parts: background at 0 s, image at 0.1 s and text at
		// 0.2 s.
		yield return new WaitForSeconds(0.1f);
		
		Vector3 imgPosition			= image.transform.localPosition;
		// The image starts 200 units below its rest position and rises back to it.
		image.transform.localPosition= imgPosition-new Vector3(0,200,0);
		iTween.MoveTo(image.gameObject					, iTween.Hash("position"						,imgPosition		
																		,"time"							,(0.2f)
																		,"isLocal"						,true
																		,"easetype"						,iTween.EaseType.easeOutExpo));
		iTween.ColorTo(image.gameObject					, iTween.Hash("color"							,imgColor
																		,"time"							,(0.15f)
																		,"includechildren"				,false
																		,"easetype"						,iTween.EaseType.easeOutExpo));
		yield return new WaitForSeconds(0.1f);

		textParent.transform.localScale				= new Vector3(0.9f,0.9f,0.9f);	//压缩10%
		iTween.ColorTo(textParent.gameObject			, iTween.Hash("color"							,textColor
																		,"time"							,(0.15f)
																		,"includechildren"				,false
																		,"easetype"						,iTween.EaseType.linear));
		iTween.ScaleTo(textParent.gameObject			, iTween.Hash("scale"							,Vector3.one
																		,"time"							,(0.15f)
																		,"isLocal"						,true
																		,"easetype"						,iTween.EaseType.linear));

	}

	IEnumerator Hide_UIAnim()
	{		
		UISprite bg					= this._sprBG;
		UISprite image				= this._sprImage;
		UIPanel textParent			= this._textParent;
		
		Color bgColor				= bg.color;
		bgColor.a					= 0;
		
		iTween.ColorTo(bg.gameObject					, iTween.Hash("color"							,bgColor
																		,"time"							,(0.15f)
																		,"includechildren"				,false
																		,"easetype"						,iTween.EaseType.linear));
		
		Color imgColor				= image.color;
		imgColor.a					= 0;

		iTween.ColorTo(image.gameObject					, iTween.Hash("color"							,imgColor
																		,"time"							,(0.15f)
																		,"includechildren"				,false
																		,"easetype"						,iTween.EaseType.linear));

		// The background and the image fade first, and the text starts 0.1 s later with a longer
		// 0.2 s fade.
		yield return new WaitForSeconds(0.1f);

		Color textColor				= textParent.color;
		textColor.a					= 0;

		iTween.ColorTo(textParent.gameObject			, iTween.Hash("color"							,textColor
																		,"time"							,(0.2f)											
																		,"includechildren"				,false
																		,"easetype"						,iTween.EaseType.linear));

	}

	public void _start()
	{
		Show();
		StartCoroutine(Play_UIAnim());
		//播放声音
		AudioManager.Instance.PlaySound("UI_Card_01");
	}
	/// <summary>
	/// 设置回馈UI : 
	/// </summary>
	/// <param name='text'>
	/// 文本
	/// </param>
	public void setContent(GeneralInfo generalInfo,string text)
	{
		_generalInfo						= generalInfo;
		UISprite _Ui_Image = _sprImage;
		// A missing sprite or label reference is skipped, but generalInfo is still read for
		// BodyIcon whenever the sprite exists.
		if(_Ui_Image != null ){
			GameUtility.Util.setUISpriteImage(_Ui_Image,generalInfo.BodyIcon);
		}
		UILabel _Ui_Text = _labText;
		if(_Ui_Text != null ){
			_Ui_Text.text = text;
		}
		// Each call restarts the whole show sequence, so setContent alone is enough to display a
		// tip.
		_start();

	}

}
