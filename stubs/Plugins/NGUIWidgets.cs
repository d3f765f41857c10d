// Replaces NGUI's widgets: sprites, labels, fonts, atlases, panels, the root, the camera, anchors, viewports and sprite animations.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight
	}

	[SerializeField] Color mColor = Color.white;
	[SerializeField] Pivot mPivot = Pivot.Center;
	[SerializeField] int mDepth;
	[SerializeField] Material mMat;
	protected internal bool mChanged = true;
	readonly BetterList<Vector3> mVerts = new BetterList<Vector3>();
	readonly BetterList<Vector2> mUVs = new BetterList<Vector2>();
	readonly BetterList<Color> mCols = new BetterList<Color>();

	public Color color
	{
		get { return mColor; }
		set { mColor = value; mChanged = true; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; mChanged = true; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; mChanged = true; }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; mChanged = true; }
	}

	public virtual Vector2 relativeSize
	{
		get { return Vector2.one; }
	}

	public virtual Texture mainTexture
	{
		get
		{
			Material mat = material;
			return mat != null ? mat.mainTexture : null;
		}
	}

	public virtual Material material
	{
		get { return mMat; }
		set { mMat = value; mChanged = true; }
	}

	public UIPanel panel
	{
		get
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				UIPanel p = t.GetComponent<UIPanel>();
				if (p != null)
					return p;
			}
			// Null when no UIPanel is on the object or above it; NGUI's widget instead adds a
			// panel to its topmost parent.
			return null;
		}
	}

	protected virtual void OnStart()
	{
	}

	public virtual bool OnUpdate()
	{
		return false;
	}

	/// <summary>
	/// No widget here overrides this, so no vertices are filled and nothing is drawn; NGUI's
	/// sprites and labels fill their quads here for their panel to draw.
	/// </summary>
	public virtual void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols)
	{
	}

	void Start()
	{
		OnStart();
	}

	// Rebuilds the widget's geometry whenever it has changed.
	void Update()
	{
		if (OnUpdate() | mChanged)
		{
			mChanged = false;
			mVerts.Clear();
			mUVs.Clear();
			mCols.Clear();
			OnFill(mVerts, mUVs, mCols);
		}
	}
}

public class UISprite : UIWidget
{
	[SerializeField] protected UIAtlas mAtlas;
	[SerializeField] string mSpriteName;
	protected UIAtlas.Sprite mSprite;
	protected Rect mOuter;
	protected Rect mOuterUV;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; mSprite = null; mChanged = true; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; mSprite = null; mChanged = true; }
	}

	public UIAtlas.Sprite sprite
	{
		get
		{
			if (mSprite == null && mAtlas != null)
				mSprite = mAtlas.GetSprite(mSpriteName);
			return mSprite;
		}
	}

	public virtual void UpdateUVs(bool force)
	{
		UIAtlas.Sprite sp = sprite;
		Texture tex = mainTexture;
		if (sp == null || tex == null || (!force && mOuter == sp.outer))
			return;
		mOuter = sp.outer;
		mOuterUV = mAtlas.coordinates == UIAtlas.Coordinates.Pixels ? NGUIMath.ConvertToTexCoords(mOuter, tex.width, tex.height) : mOuter;
		mChanged = true;
	}

	public override bool OnUpdate()
	{
		UpdateUVs(false);
		return false;
	}
}

public class UISlicedSprite : UISprite
{
}

public class UITiledSprite : UISlicedSprite
{
}

public class UIFilledSprite : UISprite
{
	[SerializeField] float mFillAmount = 1f;
	public bool invert;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp(value, 0f, 1f); mChanged = true; }
	}
}

public class UILabel : UIWidget
{
	public UIFont font;
	public bool supportEncoding = true;
	public UIFont.SymbolStyle symbolStyle;
	[SerializeField] string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; mChanged = true; }
	}

	public override Vector2 relativeSize
	{
		get { return font != null ? font.CalculatePrintedSize(mText, supportEncoding, symbolStyle) : Vector2.zero; }
	}
}

public class UIFont : MonoBehaviour
{
	public enum SymbolStyle
	{
		None, Uncolored, Colored
	}

	// Size in units of the font's height: wide (CJK) characters are one unit across, others half.
	public Vector2 CalculatePrintedSize(string text, bool encoding, SymbolStyle symbolStyle)
	{
		string[] lines = (text ?? "").Split('\n');
		float width = 0f;
		foreach (string line in lines)
		{
			float w = 0f;
			for (int i = 0; i < line.Length; i++)
			{
				int skip = encoding ? CodeLength(line, i) : 0;
				if (skip > 0)
					i += skip - 1;
				else
					w += line[i] >= 0x2E80 ? 1f : 0.5f;
			}
			width = Mathf.Max(width, w);
		}
		return new Vector2(width, lines.Length);
	}

	// Length of the colour code ([rrggbb] or [-]) that starts at i, or 0.
	internal static int CodeLength(string text, int i)
	{
		if (text[i] != '[')
			return 0;
		if (i + 2 < text.Length && text[i + 1] == '-' && text[i + 2] == ']')
			return 3;
		if (i + 7 >= text.Length || text[i + 7] != ']')
			return 0;
		for (int k = i + 1; k < i + 7; k++)
			if (!System.Uri.IsHexDigit(text[k]))
				return 0;
		return 8;
	}
}

public class UIAtlas : MonoBehaviour
{
	public enum Coordinates
	{
		Pixels, TexCoords
	}

	[System.Serializable]
	public class Sprite
	{
		public string name;
		public Rect outer;
	}

	public Coordinates coordinates;
	public List<Sprite> spriteList = new List<Sprite>();

	public Sprite GetSprite(string name)
	{
		return spriteList.Find(s => s.name == name);
	}
}

public class UIPanel : MonoBehaviour
{
	public Color color = Color.white;
	public Vector4 clipRange;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public void MarkWidgetsAsChanged()
	{
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
			w.mChanged = true;
	}
}

// Scales the UI so that manualHeight units fill the screen's height.
public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;

	void Update()
	{
		float s = 2f / manualHeight;
		transform.localScale = new Vector3(s, s, s);
	}
}

// Sends no UI events of its own: the engine stand-in's rays hit nothing, and the project sends its clicks by message.
public class UICamera : MonoBehaviour
{
}

/// <summary>
/// Empty here, so the object stays where it was placed; NGUI's UIAnchor keeps it pinned to a side
/// or corner of the screen.
/// </summary>
public class UIAnchor : MonoBehaviour
{
}

// Fits this camera's screen rectangle to two corners seen through the source camera.
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;

	void LateUpdate()
	{
		Camera cam = camera;
		if (cam == null || sourceCamera == null || topLeft == null || bottomRight == null)
			return;
		Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
		Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
		cam.pixelRect = new Rect(tl.x, br.y, br.x - tl.x, tl.y - br.y);
	}
}

// Plays its atlas's sprites once, in name order, 30 a second, and stays on the last; Reset plays them again.
public class UISpriteAnimation : MonoBehaviour
{
	const float Rate = 1f / 30f;
	UISprite mSprite;
	readonly List<string> mNames = new List<string>();
	float mDelta;
	int mIndex;
	bool mActive;

	public bool isPlaying
	{
		get { return mActive; }
	}

	void Start()
	{
		Reset();
	}

	void Update()
	{
		if (!mActive)
			return;
		mDelta += Time.deltaTime;
		for (; mActive && mDelta >= Rate; mDelta -= Rate)
			mActive = ++mIndex < mNames.Count - 1;
		mSprite.spriteName = mNames[mIndex];
	}

	public void Reset()
	{
		mSprite = GetComponent<UISprite>();
		mNames.Clear();
		// Every sprite of the atlas is taken; NGUI's UISpriteAnimation takes only names starting
		// with its prefix, and loops by default.
		if (mSprite != null && mSprite.atlas != null)
			foreach (UIAtlas.Sprite s in mSprite.atlas.spriteList)
				mNames.Add(s.name);
		mNames.Sort();
		mIndex = 0;
		mDelta = 0f;
		mActive = mNames.Count > 1;
		if (mNames.Count > 0)
			mSprite.spriteName = mNames[0];
	}
}
