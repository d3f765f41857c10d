/*
 * Spawns and tracks effects under the owner's "fx" child. PlayFx instantiates a prefab from
 * "FX/<name>" and links the effect components it carries to this holder, the owner's direction or
 * the owner's avatar. PlaySpriteAnim builds an animated tk2d sprite from
 * "SpriteAnimation/FX/<name>" and plays its "run" clip. Both parent UI-layer effects to the 2D
 * panel instead of the fx node, name each effect after its resource, and tag it with an FXObject
 * holding the given ID. OnEndFx destroys an effect and tells a bullet owner; the lookup and
 * removal methods search by name under the fx node only.
 */
using UnityEngine;

public class GOBFx{

	protected GameObj m_pOwner = null;
	protected GameObject m_fx = null;	//特效对象
	
	public GOBFx(GameObj owner)
	{
		m_pOwner = owner;
	}
	
	/// <summary>
	/// Every other member reads m_fx, so this must run first.
	/// </summary>
	public void Init()
	{
		m_fx = m_pOwner.transform.FindChild("fx").gameObject;
	}
	
	public GameObj owner
	{
		get{return m_pOwner;}
	}
	
	public GameObject fxObject
	{
		get
		{
			return m_fx;
		}
	}
	
//////// GameObject 特效////////////
	public bool PlayFx(int fxID, string name, bool bLoop)
	{
		if(m_fx == null)
		{
			return false;	
		}
		
		string path = "FX/" + name;
		GameObject pResource = ResourceManager.Load(path, typeof(GameObject)) as GameObject;
		if(pResource == null)
		{
			return false;
		}
		
		GameObject fx = MonoBehaviour.Instantiate(pResource, Vector3.zero, Quaternion.identity) as GameObject;
		// UI effects sit under panel2D rather than m_fx, so removeFx, isExistFx and isExistAnyFx
		// never see them.
		if(fx.layer == GameUtility.Util.NGUI_LAYER) //UI特效
		{
			fx.transform.parent = InterfaceManager.Instance.panel2D.transform;
		}
		else
		{
			fx.transform.parent = m_fx.transform;
		}
		fx.transform.localPosition = Vector3.zero;
		fx.transform.localScale = Vector3.one;
		fx.transform.localRotation = Quaternion.identity;
		// The resource name becomes the object name, which is how removeFx and isExistFx find the
		// effect later.
		fx.name = name;
		
		FXDestroyEvent fxEvent = fx.GetComponent<FXDestroyEvent>();
		if(fxEvent != null)
		{
			fxEvent.setGOBFx(this);
		}
		
		//抖动
		FXCameraShake shake = fx.GetComponent<FXCameraShake>();
		if(shake != null)
		{
			shake.setGOBFx(this);	
		}
		
		FXCamera cfx =fx.GetComponent<FXCamera>();
		if(cfx != null)
		{
			cfx.setDir(m_pOwner.getDirection());	
		}
		
		FXEffect effect = fx.GetComponent<FXEffect>();
		if(effect != null)
		{
			effect.appliy(m_pOwner.Avatar);
		}
		
		FXObject fxObj = fx.AddComponent<FXObject>();
		fxObj.Init(fxID);
		
		return true;
	}
/////////sprite特效///////////////
	public bool PlaySpriteAnim(int fxID, string name, bool bLoop)
	{
		if(m_fx == null)
		{
			return false;	
		}
		
		string path = "SpriteAnimation/FX/" + name;
		tk2dSpriteAnimation anim = ResourceManager.Load(path, typeof(tk2dSpriteAnimation)) as tk2dSpriteAnimation;
		if(anim == null)
		{
			return false;
		}
		
		// Creates an empty object on the holder's layer as the new sprite effect's base; bLoop decides
		// whether it ever removes itself.
		GameObject fx = new GameObject(name);
		fx.layer = m_fx.layer;
		if(fx.layer == GameUtility.Util.NGUI_LAYER)
		{
			fx.transform.parent = InterfaceManager.Instance.panel2D.transform;
		}
		else
		{
			fx.transform.parent = m_fx.transform;
		}
		fx.transform.localPosition = Vector3.zero;
		fx.transform.localScale = Vector3.one;
		fx.transform.localRotation = Quaternion.identity;
		fx.name = name;
		
		// A copy of the animation library is made and placed under the effect, so the sprite uses
		// its own copy, which goes away with the effect.
		GameObject animObj = MonoBehaviour.Instantiate(anim.gameObject) as GameObject;
		animObj.transform.parent = fx.transform;
		anim = animObj.GetComponent<tk2dSpriteAnimation>();
		tk2dAnimatedSprite spriteAni = fx.gameObject.AddComponent<tk2dAnimatedSprite>();
		spriteAni.animationCompleteDelegate = AnimationCompleteDelegate;
		spriteAni.animationEventDelegate = AnimationEventDelegate;
		spriteAni.anim = anim;
		spriteAni.Play("run");
		// Once clips remove themselves through AnimationCompleteDelegate and OnEndFx; looping ones
		// stay until removeFx or removeAllFx.
		spriteAni.CurrentClip.wrapMode = bLoop ? tk2dSpriteAnimationClip.WrapMode.Loop : tk2dSpriteAnimationClip.WrapMode.Once;
			
		FXObject fxObj = fx.AddComponent<FXObject>();
		fxObj.Init(fxID);
		
		return true;
	}
	protected void AnimationCompleteDelegate(tk2dAnimatedSprite sprite, int clipId)
	{
		if(sprite.CurrentClip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once)
		{
			OnEndFx(sprite.gameObject);	
		}	
	}
	
	protected void AnimationEventDelegate(tk2dAnimatedSprite sprite, tk2dSpriteAnimationClip clip,tk2dSpriteAnimationFrame frame, int frameNum)
	{
	}
	
	/// <summary>
	/// Bullet owners are told after the destroy call, so an effect end can drive the bullet's own
	/// ending.
	/// </summary>
	public void OnEndFx(GameObject objFX)
	{
		MonoBehaviour.Destroy(objFX);
		
		if(m_pOwner != null && m_pOwner.isBullet() == true)
		{
			((Bullet)m_pOwner).OnEndFx();
		}
	}
////特效///////		
	public bool removeFx(string name)
	{
		// Destroys only the first active object with that name, at any depth under the fx node.
		Transform[] trans = m_fx.GetComponentsInChildren<Transform>();
		for(int i=0; i< trans.Length; i++)
		{
			if(trans[i].name == name)
			{
				MonoBehaviour.Destroy(trans[i].gameObject);	
				return true;
			}
		}
		return false;	
	}
	
	public void removeAllFx()
	{
		Transform[] trans = m_fx.GetComponentsInChildren<Transform>();
		
		for(int i=0; i< trans.Length; i++)
		{
			// The fx node is part of the search result and is skipped, so only its descendants are
			// destroyed.
			if(trans[i].gameObject != m_fx)
			{
				MonoBehaviour.Destroy(trans[i].gameObject);	
			}
		}
	}
	
	public bool isExistFx(string name)
	{
		Transform[] trans = m_fx.GetComponentsInChildren<Transform>();
		
		for(int i=0; i< trans.Length; i++)
		{
			if(trans[i].name == name)
			{
				return true;
			}
		}
		
		return false;
	}
	
	public bool isExistAnyFx()
	{
		// Counts direct children, inactive ones included, unlike the name searches, which skip
		// inactive objects.
		if(m_fx.transform.childCount > 0)
		{
			return true;
		}
		return false;	
	}
}
