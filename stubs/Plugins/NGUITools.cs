// Replaces NGUI's helpers (NGUITools, NGUIMath, BetterList) and its example TypewriterEffect.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActiveRecursively(state);
	}

	// The engine stand-in keeps no culling masks, so this is the camera that sits on the layer.
	public static Camera FindCameraForLayer(int layer)
	{
		foreach (Camera cam in Camera.allCameras)
			if (cam.gameObject.layer == layer)
				return cam;
		return null;
	}

	// A new child of go holding a widget drawn above the widgets already under go.
	public static T AddWidget<T>(GameObject go) where T : UIWidget
	{
		int depth = 0;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>())
			depth = Mathf.Max(depth, w.depth + 1);
		GameObject child = new GameObject(typeof(T).Name);
		child.layer = go.layer;
		child.transform.parent = go.transform;
		child.transform.localPosition = Vector3.zero;
		child.transform.localRotation = Quaternion.identity;
		child.transform.localScale = Vector3.one;
		T widget = child.AddComponent<T>();
		widget.depth = depth;
		return widget;
	}
}

// Pixel rectangles count rows from the texture's top; texture coordinates from its bottom.
public static class NGUIMath
{
	public static Rect ConvertToPixels(Rect rect, int width, int height, bool round)
	{
		Rect r = new Rect(rect.x * width, (1f - rect.yMax) * height, rect.width * width, rect.height * height);
		if (round)
			r = new Rect(Round(r.x), Round(r.y), Round(r.width), Round(r.height));
		return r;
	}

	public static Rect ConvertToTexCoords(Rect rect, int width, int height)
	{
		return new Rect(rect.x / width, 1f - rect.yMax / height, rect.width / width, rect.height / height);
	}

	internal static Color Lerp(Color from, Color to, float f)
	{
		return new Color(from.r + (to.r - from.r) * f, from.g + (to.g - from.g) * f, from.b + (to.b - from.b) * f, from.a + (to.a - from.a) * f);
	}

	static float Round(float f)
	{
		return (float)System.Math.Round(f);
	}
}

public class BetterList<T>
{
	public T[] buffer = new T[8];
	public int size;

	public void Add(T item)
	{
		if (size == buffer.Length)
			System.Array.Resize(ref buffer, size * 2);
		buffer[size++] = item;
	}

	public void Clear()
	{
		size = 0;
	}
}

// Types out its label's text; reset() starts over with the label's current text.
public class TypewriterEffect : MonoBehaviour
{
	public delegate void TypewriteCompletedDelegate();

	const int CharsPerSecond = 40;
	public TypewriteCompletedDelegate typewriteCompletedDelegate;
	UILabel mLabel;
	string mText;
	int mOffset;
	float mTime;
	bool mDone;

	void Update()
	{
		if (mDone || !Capture())
			return;
		mTime += Time.deltaTime * CharsPerSecond;
		while (mTime >= 1f && mOffset < mText.Length)
		{
			mTime -= 1f;
			mOffset += Mathf.Max(1, UIFont.CodeLength(mText, mOffset));
		}
		if (mOffset >= mText.Length)
			finish();
		else
			mLabel.text = mText.Substring(0, mOffset);
	}

	bool Capture()
	{
		if (mText != null)
			return true;
		if (mLabel == null)
			mLabel = GetComponent<UILabel>();
		if (mLabel == null)
			return false;
		mText = mLabel.text;
		mOffset = 0;
		mTime = 0f;
		mLabel.text = "";
		return true;
	}

	public void finish()
	{
		if (mDone || !Capture())
			return;
		mDone = true;
		mLabel.text = mText;
		if (typewriteCompletedDelegate != null)
			typewriteCompletedDelegate();
	}

	public void reset()
	{
		mText = null;
		mDone = false;
	}
}
