/*
 * Drives the four sprite parts under the owner's "avatar" child. Init finds them by the names in
 * GOBDefine.PART_NAME, removes their colliders and hooks part 1's animation callbacks. Update uses
 * Time.deltaTime, so it is meant to run once per frame: it counts down a timed pause, then
 * advances a fade-out that notifies a movable owner through OnAlphaEnd when it finishes. Play,
 * pause and clip speed go to every animated part, while isPlaying, shader and soldier camp
 * colouring use part 1 alone. A shader given to effect_shader is kept and reapplied whenever part
 * 1 reports a material update; without one, the camp is reapplied instead.
 */
using UnityEngine;
using System.Collections;

public class GOBAvatar{

	protected GameObj m_pOwner = null;
	/// <summary>
	/// Length in seconds of the fade from full to zero alpha that startAlpha begins.
	/// </summary>
	protected float m_fAlphaTime = 0.65f;
	
	protected GameObject m_avatar = null;
	/// <summary>
	/// Four slots indexed by GOBDefine.GOBPart; a slot stays null when its child or tk2dSprite is
	/// missing, and removeMount empties slots 0 and 3.
	/// </summary>
	protected tk2dSprite[] m_part = null;
	
	protected float m_fPassTime = 0f;
	protected bool m_bStartAlpha = false;
	
	/// <summary>
	/// Seconds of timed pause left; zero or less means no timed pause is running.
	/// </summary>
	protected float m_fPausedTime = 0f;
	
	/// <summary>
	/// Last shader and colour table given to effect_shader, kept so UpdateMaterialEventDelegate can
	/// reapply them.
	/// </summary>
	protected Shader mShader;
	protected Hashtable mArgs;
	public GOBAvatar(GameObj owner)
	{
		m_pOwner = owner;		
	}

	/// <summary>
	/// Creates m_part, so it must run before any member that indexes the parts.
	/// </summary>
	public void Init()
	{
		m_part = new tk2dSprite[4];
		
		m_avatar = m_pOwner.transform.FindChild("avatar").gameObject;
		if(m_avatar != null)
		{	
			for(int i=0; i<4; i++)
			{
				string name = GOBDefine.PART_NAME[i];
				Transform transPart = m_avatar.transform.FindChild(name);
				if(transPart != null)
				{
					m_part[i] = transPart.gameObject.GetComponent<tk2dSprite>();
					
					// Once the collider is destroyed, createCollider is cleared on animated
					// sprites so they do not build another one.
					if(m_part[i] && m_part[i].collider)
                    {
                        m_part[i].collider.enabled = false;
                        MonoBehaviour.DestroyImmediate(m_part[i].collider);
						
						tk2dAnimatedSprite spriteAni = m_part[i] as tk2dAnimatedSprite;
						if(spriteAni != null)
						{
							spriteAni.createCollider = false;
						}
                    }
				}
			}
			
			// Only part 1 gets callbacks, so clip-end, frame-event and material handling follow
			// that part alone.
			tk2dAnimatedSprite spriteAnimation = m_part[1] as tk2dAnimatedSprite;
			if(spriteAnimation != null)
			{
				spriteAnimation.animationCompleteDelegate = AnimationCompleteDelegate;
				spriteAnimation.animationEventDelegate = AnimationEventDelegate;
				spriteAnimation.updateMaterialEventDelegate = UpdateMaterialEventDelegate;
			}
		}
	}
	
	public void Update()
	{
		updatePaused();
		
		if(m_bStartAlpha)
		{
			updateAlpha();
		}
	}
	
	public void updateZOrder()
	{
		if(m_pOwner == null || m_avatar == null)
		{
			return;	
		}
		
		// Compares the rotation quaternion's y component. When it is nonzero every nonzero z
		// offset is made positive, otherwise negative: z = -0.1 becomes 0.1 when turned and stays
		// -0.1 when not. Parts at z = 0 or off OBJECT_LAYER are left alone.
		if(m_pOwner.transform.rotation.y != 0f)
		{		
			for(int i=0; i<4; i++)
			{
				tk2dSprite sprite = m_part[i];
				if(sprite != null && sprite.gameObject.layer == GameUtility.Util.OBJECT_LAYER)
				{
					Vector3 pos  = sprite.transform.localPosition;
					if(pos.z != 0)
					{						
						pos.z = Mathf.Abs(pos.z);
						
						sprite.transform.localPosition = pos;
					}
				}	
			}	
		}
		else
		{
			for(int i=0; i<4; i++)
			{
				tk2dSprite sprite = m_part[i];
				if(sprite != null && sprite.gameObject.layer == GameUtility.Util.OBJECT_LAYER)
				{
					//z轴反转
					Vector3 pos  = sprite.transform.localPosition;
					if(pos.z != 0)
					{						
						pos.z = Mathf.Abs(pos.z);
						pos.z = -pos.z;
						
						sprite.transform.localPosition = pos;
					}
				}	
			}		
		} 
	}
	
	protected void updateAlpha()
	{
		if(m_bStartAlpha == false)
		{
			return;	
		}
		
		// Example: with 0.65 s and 0.2 s elapsed, alpha = 1 - 0.2/0.65 ≈ 0.69. Once elapsed
		// reaches 0.65 the flag clears in this same step, Lerp clamps alpha to 0, and RGB is
		// always reset to white.
		m_fPassTime += Time.deltaTime;
		if(m_fPassTime >= m_fAlphaTime)
		{
			m_bStartAlpha = false;
		}
		
		float fAlpha = Mathf.Lerp(1.0f, 0.0f, m_fPassTime/m_fAlphaTime);
		for(int i=0; i<4; i++)
		{
			tk2dSprite sprite = m_part[i];
			if(sprite != null)
			{
				sprite.color = new Color(1.0f, 1.0f, 1.0f, fAlpha);	
			}
		}
		
		// Tested after painting, so the zero-alpha frame is drawn before the owner is told, and
		// only on the step that ended the fade.
		if(m_bStartAlpha == false && m_pOwner != null && m_pOwner.isMovableObject() == true)
		{
			((MovableObject)m_pOwner).OnAlphaEnd();
		}
	}
	
	/// <summary>
	/// Restarts from full alpha even if a fade is already running.
	/// </summary>
	public void startAlpha()
	{
		m_fPassTime = 0f;
		m_bStartAlpha = true;
	}
	
	public bool isPlayAlpha()
	{
		return m_bStartAlpha;
	}
	
	/// <summary>
	/// Moves the body (slot 0) and then the attachment (slot 3) under a new "mountObj" at the
	/// owner's render position, on the avatar's layer, and empties their slots so later loops skip
	/// them. If slot 0 is already empty it returns early, leaving slot 3 in place and mountObj
	/// empty.
	/// </summary>
	public void removeMount()
	{
		GameObject obj = new GameObject("mountObj");
		obj.transform.position = m_pOwner.getRenderPosition();
		obj.transform.rotation = Quaternion.identity;
		obj.transform.localScale = Vector3.one;
		
		//主体
		int index = 0;
		if(m_part[index] == null)
		{
			return;
		}
		
		m_part[index].gameObject.layer = m_avatar.layer;
		m_part[index].transform.parent = obj.transform;
		m_part[index] = null;
		
		//挂件
		index = 3;
		if(m_part[index] == null)
		{
			return;
		}
		
		m_part[index].gameObject.layer = m_avatar.layer;
		m_part[index].transform.parent = obj.transform;
		m_part[index] = null;
	}
	
	/// <summary>
	/// Fails when there is no avatar, the index is 4 or more, the slot is empty, or
	/// "SpriteAnimation/&lt;resName&gt;" does not load. It returns true even for a plain tk2dSprite
	/// part that receives nothing.
	/// </summary>
	public bool setPart(GOBDefine.GOBPart part ,string resName)
	{
		if(m_avatar == null)
		{
			return false;	
		}
		
		if((int)part >= 4)
		{
			return false;
		}
		
		int index = (int)part;
		if(m_part[index] == null)
		{
			return false;	
		}

		string path = "SpriteAnimation/" + resName;
		tk2dSpriteAnimation anim = ResourceManager.Load(path, typeof(tk2dSpriteAnimation)) as tk2dSpriteAnimation;
		if(anim == null)
		{
			return false;
		}
	
		tk2dAnimatedSprite sprite = m_part[index] as tk2dAnimatedSprite;
		if(sprite != null)
		{
			sprite.anim = anim; //系统加载资源
		}
		
		return true;
	}
	
	public void setCamp(uint camp)
	{
		// For generals, camp 1 puts part 0 behind (-10) and part 2 in front (10), and any other
		// camp swaps them. For soldiers, the camp is written as the float _Camp on part 1's
		// material. Other owners are unchanged.
		if(m_pOwner.isGeneral())
		{
			if(camp == 1)
			{
				if(m_part[0]) m_part[0].SortingOrder = -10;
				if(m_part[2]) m_part[2].SortingOrder = 10;
				
			}
			else
			{
				if(m_part[0]) m_part[0].SortingOrder = 10;
				if(m_part[2]) m_part[2].SortingOrder = -10;
				
			}
		}
		else if(m_pOwner.isSoldier())
		{
			tk2dAnimatedSprite sprite = m_part[1] as tk2dAnimatedSprite;
			if(sprite != null)
			{
				Material mtl = sprite.GetComponent<MeshRenderer>().material;
				if(mtl != null)
				{
					mtl.SetFloat("_Camp", (float)camp);	
				}	
			}	
		}
	}
	
	public void effect_shader(Shader shader, Hashtable args){		
		mShader = shader;
		mArgs = args;
		updateShader(mShader,mArgs);
		
	}
	/// <summary>
	/// Does nothing for a null shader. Every key in args must be a string and every value a Color,
	/// or the casts throw.
	/// </summary>
	private void updateShader(Shader shader, Hashtable args){
		if(shader == null)
			return;
		tk2dAnimatedSprite sprite = m_part[1] as tk2dAnimatedSprite;
		if(sprite != null)
		{
			Material mtl = sprite.GetComponent<MeshRenderer>().material;
			if(mtl != null)
			{
				// DontSave goes on the material and on the shader it held before the swap;
				// OnDestroy later resets the material and its current shader to None.
				mtl.hideFlags = HideFlags.DontSave;
				mtl.shader.hideFlags = HideFlags.DontSave;
				
				mtl.shader = shader;
				foreach( DictionaryEntry ent in args)
				{
					string name = (string)ent.Key;
					Color color = (Color)ent.Value;					
					mtl.SetColor(name, color);					
				}
			}
		}
		
	}
	
	public void OnDestroy(){
		
		tk2dAnimatedSprite sprite = m_part[1] as tk2dAnimatedSprite;
		if(sprite != null)
		{
			Material mtl = sprite.GetComponent<MeshRenderer>().material;
			if(mtl != null)
			{
				mtl.hideFlags = HideFlags.None;	
				mtl.shader.hideFlags = HideFlags.None;
			}	
		}
	}
	
	public GameObject avatarObj
	{
		get	{return m_avatar;}	
	}
	
	public void changePosition(Vector3 pos)
	{
		if(m_avatar == null)
		{
			return;	
		}
		
		// Adds the offset to the current local position; setPosition below replaces it instead.
		m_avatar.transform.localPosition += pos;
	}
	
	public void setPosition(Vector3 pos)
	{
		if(m_avatar == null)
		{
			return;	
		}
		
		m_avatar.transform.localPosition = pos;
	}
	
	public Vector3 getPosition()
	{
		if(m_avatar == null)
		{
			return Vector3.zero;	
		}
		
		return m_avatar.transform.localPosition;
	}
/////////////sprite操作////////////////////
	
	public float clipFps
	{
		get
		{
			// Reads part 1, or 1 when it is not animated; the setter writes to every animated
			// part.
			tk2dAnimatedSprite sprite = m_part[1] as tk2dAnimatedSprite;
			if(sprite != null) 
			{
				return sprite.ClipFps;	
			}
			return 1f;
		}
		set
		{
			for(int i=0; i<4; i++)
			{
				tk2dAnimatedSprite sprite = m_part[i] as tk2dAnimatedSprite;
				if(sprite != null) 
				{
					sprite.ClipFps = value;	
				}
			}
		}
	}
	
	public void Play(string name, bool bLoop)
	{
		for(int i=0; i<4; i++)
		{	
			tk2dAnimatedSprite sprite = m_part[i] as tk2dAnimatedSprite;
			if(sprite != null) 
			{
				sprite.Play(name);
				// The wrap mode matters because AnimationCompleteDelegate reacts only to Once
				// clips; looping clips never report an end.
				sprite.CurrentClip.wrapMode = bLoop ? tk2dSpriteAnimationClip.WrapMode.Loop : tk2dSpriteAnimationClip.WrapMode.Once;
			}			
		}
	}
	
	public void Paused(bool bPaused)
	{
		for(int i=0; i<4; i++)
		{	
			tk2dAnimatedSprite sprite = m_part[i] as tk2dAnimatedSprite;
			if(sprite != null) 
			{
				sprite.Paused = bPaused;
			}			
		}	
	}
	/// <summary>
	/// Example: PausedTime(0.5) pauses all parts, and updatePaused resumes them after about 30
	/// frames at 60 fps. Zero or less resumes at once.
	/// </summary>
	public void PausedTime(float fTime)
	{
		m_fPausedTime = fTime;
		if(m_fPausedTime > 0)
		{
			Paused(true);
		}
		else
		{
			Paused(false);
		}
	}
	/// <summary>
	/// Resumes only on the step that crosses zero, so Paused(true) called directly, with no time,
	/// stays in force.
	/// </summary>
	public void updatePaused()
	{
		if(m_fPausedTime <= 0.0f)
		{
			return;	
		}
		
		m_fPausedTime -= Time.deltaTime;
		if(m_fPausedTime <= 0.0f)
		{
			m_fPausedTime = 0.0f;
			Paused(false);
		}
	}
	
	public bool isPlaying()
	{	
		tk2dAnimatedSprite sprite = m_part[1] as tk2dAnimatedSprite;
		if(sprite != null) 
		{
			return sprite.Playing;
		}
		return false;
	}
	
	protected void AnimationCompleteDelegate(tk2dAnimatedSprite sprite, int clipId)
	{
		// Owners that are not movable, and looping clips, are ignored.
		if(m_pOwner != null && m_pOwner.isMovableObject() == true && sprite.CurrentClip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once)
		{
			((MovableObject)m_pOwner).OnAniEnd();
			if(((MovableObject)m_pOwner).isDeath() == true)
			{
				sprite.animationCompleteDelegate=null;  // 动画播放完毕后 执行回调函数  OnAniEnd();  OnAniEnd会删除 avatar 但是 tk2dParticleAnimationDelegate 尚未结束，其方法后 回调到AnimationCompleteDelegate方法中
			}
		}
	}
	
	protected void AnimationEventDelegate(tk2dAnimatedSprite sprite, tk2dSpriteAnimationClip clip,tk2dSpriteAnimationFrame frame, int frameNum)
	{
		if(m_pOwner != null && m_pOwner.isMovableObject() == true)
		{
			// Only frames tagged "ani_key" reach the owner; other event strings are dropped.
			if(frame.eventInfo == "ani_key")
			{
				((MovableObject)m_pOwner).OnAniKey();
			}
		}
	}
	
	/// <summary>
	/// Runs when part 1 reports a material update and restores the stored shader, or otherwise the
	/// camp, onto the material.
	/// </summary>
	protected void UpdateMaterialEventDelegate(tk2dAnimatedSprite sprite, Material material)
	{
		if(m_pOwner != null && m_pOwner.isMovableObject() == true)
		{
			MovableObject movable = (MovableObject)m_pOwner;
			if(mShader != null)
			{				
				updateShader(mShader, mArgs);
			}
			else{
				setCamp(m_pOwner.getCamp());	
			}
		}	
	}
}
