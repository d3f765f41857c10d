// Replaces 2D Toolkit: sprites picked by name from their definitions, and sprites animated by clips of frames.
using UnityEngine;

[System.Serializable]
public class tk2dSpriteDefinition
{
	public string name;
	public Material material;
}

public class tk2dBaseSprite : MonoBehaviour
{
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];
	public int spriteId;
	/// <summary>
	/// Only stored here and nothing is drawn, whereas 2D Toolkit recolours the sprite's mesh when
	/// its color changes.
	/// </summary>
	public Color color = Color.white;
	public int SortingOrder;

	public string spriteName
	{
		get
		{
			tk2dSpriteDefinition def = GetCurrentSpriteDef();
			return def != null ? def.name : null;
		}
	}

	public tk2dSpriteDefinition GetCurrentSpriteDef()
	{
		return spriteId >= 0 && spriteId < spriteDefinitions.Length ? spriteDefinitions[spriteId] : null;
	}

	public void SetSprite(string name)
	{
		int id = System.Array.FindIndex(spriteDefinitions, d => d.name == name);
		if (id >= 0)
			spriteId = id;
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

[System.Serializable]
public class tk2dSpriteAnimationFrame
{
	public int spriteId;
	public string eventInfo = "";
}

[System.Serializable]
public class tk2dSpriteAnimationClip
{
	public enum WrapMode
	{
		Loop, Once
	}

	public string name;
	public float fps = 30f;
	public WrapMode wrapMode;
	public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];
}

public class tk2dSpriteAnimation : MonoBehaviour
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
}

// Steps through the current clip's frames at ClipFps; a Once clip stops on its last frame and reports that.
public class tk2dAnimatedSprite : tk2dSprite
{
	public delegate void AnimationCompleteDelegate(tk2dAnimatedSprite sprite, int clipId);
	public delegate void AnimationEventDelegate(tk2dAnimatedSprite sprite, tk2dSpriteAnimationClip clip, tk2dSpriteAnimationFrame frame, int frameNum);
	public delegate void UpdateMaterialEventDelegate(tk2dAnimatedSprite sprite, Material material);

	public tk2dSpriteAnimation anim;
	public int clipId;
	public bool playAutomatically = true;
	public bool createCollider = true;
	public AnimationCompleteDelegate animationCompleteDelegate;
	public AnimationEventDelegate animationEventDelegate;
	public UpdateMaterialEventDelegate updateMaterialEventDelegate;
	tk2dSpriteAnimationClip mClip;
	float mFps;
	float mTime;
	int mFrame = -1;
	Material mMaterial;

	public float ClipFps
	{
		get { return mFps; }
		set { mFps = value; }
	}

	public tk2dSpriteAnimationClip CurrentClip
	{
		get { return mClip; }
	}

	public bool Paused { get; set; }

	public bool Playing { get; private set; }

	void Start()
	{
		if (playAutomatically && mClip == null && anim != null && clipId >= 0 && clipId < anim.clips.Length)
			Play(anim.clips[clipId]);
	}

	public void Play(string name)
	{
		tk2dSpriteAnimationClip clip = anim != null ? System.Array.Find(anim.clips, c => c.name == name) : null;
		if (clip != null)
			Play(clip);
	}

	void Play(tk2dSpriteAnimationClip clip)
	{
		mClip = clip;
		clipId = System.Array.IndexOf(anim.clips, clip);
		mFps = clip.fps;
		mTime = 0f;
		mFrame = -1;
		Playing = true;
		if (clip.frames.Length > 0)
			ShowFrame(0);
	}

	void Update()
	{
		if (!Playing || Paused || mClip.frames.Length == 0)
			return;
		int count = mClip.frames.Length;
		mTime += Time.deltaTime * mFps;
		if (mTime >= count)
		{
			if (mClip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once)
			{
				Playing = false;
				ShowFrame(count - 1);
				if (animationCompleteDelegate != null)
					animationCompleteDelegate(this, clipId);
				return;
			}
			mTime %= count;
		}
		ShowFrame((int)mTime);
	}

	void ShowFrame(int frame)
	{
		if (frame == mFrame)
			return;
		mFrame = frame;
		tk2dSpriteAnimationFrame f = mClip.frames[frame];
		spriteId = f.spriteId;
		tk2dSpriteDefinition def = GetCurrentSpriteDef();
		if (def != null && def.material != mMaterial)
		{
			mMaterial = def.material;
			if (updateMaterialEventDelegate != null)
				updateMaterialEventDelegate(this, mMaterial);
		}
		if (!string.IsNullOrEmpty(f.eventInfo) && animationEventDelegate != null)
			animationEventDelegate(this, mClip, f, frame);
	}
}
