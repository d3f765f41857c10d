  using UnityEngine;
using System.Collections;
using System.Timers;

/// <summary>
/// Base panel: tracks visibility, waits for a subclass hide animation before deactivating, and
/// wraps iTween slide moves.
/// </summary>
public class BaseUI : MonoBehaviour 
{
	/// <summary>
	/// HideWaitUITweener.
	/// </summary>
	protected bool					m_bHideWaitUITweener;
	
	/// <summary>
	/// Panels count as shown until the first Show or Hide.
	/// </summary>
	protected bool m_bShow			= true;
	
	protected UIMoveType				m_eMoveType;
	
	/// <summary>
	/// BaseUI累计更新时间
	/// </summary>
	protected float m_fUpdateTime;
	
	/// <summary>
	/// BaseUI更新次数
	/// </summary>
	protected int m_iUpdateCount;

	#region impl Monobahevior

	public virtual void Awake()
	{
		InterfaceManager.Instance.registerUI(this);
	}

	// Use this for initialization
	public virtual void Start () 
	{
		// 更新次数
		m_iUpdateCount=0;
	}
	
	public virtual void Update()
	{
		m_fUpdateTime+=Time.deltaTime;
		m_iUpdateCount++;
		
		// FirstUpdate and SecondUpdate run on the first two counted frames, after every Awake and
		// Start has run.
		if(m_iUpdateCount==1)
		{
			FirstUpdate();
		}
		else if(m_iUpdateCount==2)
		{
			SecondUpdate();
		}
		
		// A pending hide ends only once the subclass reports its animation done; with the default
		// isUIAnimCompleted that is the next Update.
		if(m_bShow && m_bHideWaitUITweener && isUIAnimCompleted())
		{
			m_bHideWaitUITweener=false;
			setVisible(false);
		}
	}
	
	public virtual void FirstUpdate()
	{
		
	}
	
	public virtual void SecondUpdate()
	{
		
	}
	#endregion
	#region 公有方法
	/// <summary>
	/// UIPanel是否显示.
	/// </summary>
	public bool isShow()
	{
		return m_bShow;
	}
	/// <summary>
	/// 显示BaseUI.
	/// </summary>
	public virtual void Show()
	{
		m_bHideWaitUITweener=false;
		setVisible(true);
		PlayUIAnim(true);
	}
	/// <summary>
	/// 隐藏面板.
	/// </summary>
	public virtual void Hide()
	{
		// PlayUIAnim returning true means a hide animation is playing, so deactivation is left to
		// Update; false hides right away.
		m_bHideWaitUITweener=PlayUIAnim(false);
		if(!m_bHideWaitUITweener)
		{
			setVisible(false);
		}
	}
	/// <summary>
	/// UIPanel是否处于正在播放隐藏动画的中.
	/// </summary>
	public bool isHiding()
	{
		return m_bHideWaitUITweener;
	}	
	
	/// <summary>
	/// Sets the visible.
	/// </summary>
	protected virtual void setVisible(bool bValue)
	{
		m_bShow=bValue;
		// Deactivates or activates the whole child tree, which also stops this object's coroutines
		// and Update when hidden.
		gameObject.SetActiveRecursively(bValue);
	}

	/// <summary>
	/// 播放动画,true显示，false隐藏.
	/// </summary>
	public virtual bool PlayUIAnim(bool bForward)
	{
		// Overrides return true only when they start a hide animation that Update must wait on.
		return false;
	}
	
	/// <summary>
	/// 判断动画是否已经播放完成.
	/// </summary>
	/// <returns>
	/// The UI anim completed.
	/// </returns>
	public virtual bool isUIAnimCompleted()
	{
		return true;
	}

	/// <summary>
	/// 代理UI控件UIMoveTo的回调MoveToCompleted.
	/// </summary>
	public virtual void onMoveToCompleted()
	{
		
	}
	
	/// <summary>
	/// 代理UI控件UIMoveBy的回调MoveByCompleted.
	/// </summary>
	public virtual void onMoveByCompleted()
	{
		
	}

	/// <summary>
	/// UI控件UIMoveTo,动画方式moveIn，不带回调方法.
	/// </summary>
	/// <param name='target'>
	/// Target.
	/// </param>
	/// <param name='pos'>
	/// Position.
	/// </param>
	/// <param name='time'>
	/// Time.
	/// </param>
	/// <param name='delay'>
	/// Delay.
	/// </param>
	public void UIMoveTo(GameObject target,Vector3 pos,float time,float delay)
	{
		UIMoveTo(target,pos,time,delay,UIMoveType.moveIn,false);
	}

	/// <summary>
	/// 坐标进入，不带回调方法.
	/// </summary>
	/// <param name='target'>
	/// Target.
	/// </param>
	/// <param name='pos'>
	/// Position.
	/// </param>
	/// <param name='time'>
	/// Time.
	/// </param>
	/// <param name='delay'>
	/// Delay.
	/// </param>
	public void UIMoveIn(GameObject target,Vector3 pos,float time,float delay)
	{
		UIMoveIn(target,pos,time,delay,false);
	}
	
	/// <summary>
	/// 坐标进入，可带回调方法.
	/// </summary>
	/// <param name='target'>
	/// Target.
	/// </param>
	/// <param name='pos'>
	/// Position.
	/// </param>
	/// <param name='time'>
	/// Time.
	/// </param>
	/// <param name='delay'>
	/// Delay.
	/// </param>
	/// <param name='backCall'>
	/// 是否回调.
	/// </param>
	public void UIMoveIn(GameObject target,Vector3 pos,float time,float delay,bool backCall)
	{
		UIMoveTo(target,pos,time,delay,UIMoveType.moveIn,backCall);
	}

	/// <summary>
	/// 坐标离开.
	/// </summary>
	/// <param name='target'>
	/// Target.
	/// </param>
	/// <param name='pos'>
	/// Position.
	/// </param>
	/// <param name='time'>
	/// Time.
	/// </param>
	/// <param name='delay'>
	/// Delay.
	/// </param>
	public void UIMoveOut(GameObject target,Vector3 pos,float time,float delay)
	{
		UIMoveOut(target,pos,time,delay,false);
	}

	/// <summary>
	/// 坐标离开,可带回调方法.
	/// </summary>
	/// <param name='target'>
	/// Target.
	/// </param>
	/// <param name='pos'>
	/// Position.
	/// </param>
	/// <param name='time'>
	/// Time.
	/// </param>
	/// <param name='delay'>
	/// Delay.
	/// </param>
	/// <param name='backCall'>
	/// Back call.
	/// </param>
	public void UIMoveOut(GameObject target,Vector3 pos,float time,float delay,bool backCall)
	{
		UIMoveTo(target,pos,time,delay,UIMoveType.moveOut,backCall);
	}


	/// <summary>
	/// 移动UI控件，附加回调相关参数: 
	/// 如果设置了回调，本对象的 void 方法 onMoveToCompleted 将会被调用.
	/// </summary>
	/// <param name="target">
	/// UI控件.
	/// </param>
	/// <param name="pos">
	/// 坐标.
	/// </param>
	/// <param name="time">
	/// 动画时间.
	/// </param>
	/// <param name="delay">
	/// 延迟时间.
	/// </param>
	/// <param name="type">
	/// 类型 moveIn,moveOut,moveNor.
	/// </param>
	/// <param name="backCall">
	/// 回调: onMoveToCompleted.
	/// </param>
	public void UIMoveTo(GameObject target,Vector3 pos,float time,float delay,UIMoveType type,bool backCall)
	{
		// moveType is shared by the panel, so starting a second move overwrites the type of one
		// still running.
		moveType=type;
		Hashtable hashtable	= iTween.Hash(	"position"					, pos
												,"time"				,time
												,"delay"			,delay
												,"isLocal"					, true);
		if(backCall==true)
		{
			// iTween calls this method by name on this object, so overrides of onMoveToCompleted
			// receive it.
			hashtable.Add("oncomplete"			, "onMoveToCompleted");
			hashtable.Add("oncompletetarget"	, this.gameObject);	
		}
		// 开始移动UI控件
		iTween.MoveTo(target,hashtable);

	}	
		
	/// <summary>
	/// UI控件移动的类型:
	/// 类型 moveIn,moveOut.
	/// </summary>
	public UIMoveType moveType
	{
		get
		{
			return m_eMoveType;
		}
		set
		{
			m_eMoveType=value;
		}
	}

	/// <summary>
	/// 坐标离开，不带回调方法.
	/// </summary>
	/// <param name='target'>
	/// Target.
	/// </param>
	/// <param name='pos'>
	/// Position.
	/// </param>
	/// <param name='time'>
	/// Time.
	/// </param>
	/// <param name='delay'>
	/// Delay.
	/// </param>
	public void UIMoveBy(GameObject target,Vector3 pos,float time,float delay)
	{
		// Goes through UIMoveOut and so uses MoveTo: pos is an absolute local position, not an
		// offset.
		UIMoveOut(target,pos,time,delay,false);
	}
	
	/// <summary>
	/// 坐标离开，可带回调方法.
	/// </summary>
	/// <param name='target'>
	/// Target.
	/// </param>
	/// <param name='pos'>
	/// Position.
	/// </param>
	/// <param name='time'>
	/// Time.
	/// </param>
	/// <param name='delay'>
	/// Delay.
	/// </param>
	/// <param name='backCall'>
	/// 是否回调.
	/// </param>
	public void UIMoveBy(GameObject target,Vector3 pos,float time,float delay,bool backCall)
	{
		UIMoveTo(target,pos,time,delay,UIMoveType.moveOut,backCall);
	}

	/// <summary>
	/// 坐标累加移动，可带回调方法.
	/// </summary>
	/// <param name='target'>
	/// Target.
	/// </param>
	/// <param name='pos'>
	/// Position.
	/// </param>
	/// <param name='time'>
	/// Time.
	/// </param>
	/// <param name='delay'>
	/// Delay.
	/// </param>
	/// <param name='backCall'>
	/// Back call.
	/// </param>
	public void UIMoveBy(GameObject target,Vector3 pos,float time,float delay,UIMoveType type,bool backCall)
	{
		moveType=type;
		Hashtable hashtable	= iTween.Hash(	"position"					, pos
												,"time"				,time
												,"delay"			,delay
												,"isLocal"					, true);
		if(backCall==true)
		{
			hashtable.Add("oncomplete"			, "onMoveByCompleted");
			hashtable.Add("oncompletetarget"	, this.gameObject);	
		}
		// Here pos is an offset added to the current position, unlike the UIMoveBy overloads
		// above.
		iTween.MoveBy(target,hashtable);
	}
	#endregion
	
	#region 私有方法

	/// <summary>
	/// 清除组件
	/// </summary>
	protected void Clear(Transform tran)
	{
		// Objects are removed at the end of the frame, so the children still count on this frame.
		foreach(Transform tmp in tran)
		{
			GameObject.Destroy(tmp.gameObject);
		}
	}

	#endregion
}
