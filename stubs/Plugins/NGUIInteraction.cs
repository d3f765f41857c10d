// Replaces NGUI's interaction parts: buttons, checkboxes, input, event listener, grid, table and the drag classes.
using System.Collections.Generic;
using UnityEngine;

// Tints the target widget while pressed.
public class UIButtonColor : MonoBehaviour
{
	public GameObject tweenTarget;
	public Color pressed = Color.gray;
	protected Color mNormal = Color.white;

	void Awake()
	{
		if (tweenTarget == null)
			tweenTarget = gameObject;
		UIWidget w = tweenTarget.GetComponent<UIWidget>();
		if (w != null)
			mNormal = w.color;
	}

	protected void SetColor(Color c)
	{
		UIWidget w = tweenTarget != null ? tweenTarget.GetComponent<UIWidget>() : null;
		if (w != null)
			w.color = c;
	}

	void OnPress(bool isPressed)
	{
		SetColor(isPressed ? pressed : mNormal);
	}
}

// A button that its collider switches on and off, greyed while off.
public class UIButton : UIButtonColor
{
	public Color disabledColor = Color.gray;

	public bool isEnabled
	{
		get
		{
			Collider c = collider;
			return c != null && c.enabled;
		}
		set
		{
			Collider c = collider;
			if (c != null)
				c.enabled = value;
			SetColor(value ? mNormal : disabledColor);
		}
	}

	void OnClick()
	{
		if (isEnabled)
			SetColor(mNormal);
	}
}

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;

	void Awake()
	{
		if (target == null)
			target = GetComponentInChildren<UISprite>();
	}

	void OnPress(bool isPressed)
	{
		if (target != null)
			target.spriteName = isPressed ? pressedSprite : normalSprite;
	}

	void OnClick()
	{
		if (target != null)
			target.spriteName = normalSprite;
	}
}

// On a click, sends functionName with this object to target (this object when unset).
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (string.IsNullOrEmpty(functionName))
			return;
		GameObject receiver = target != null ? target : gameObject;
		receiver.transform.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

// Checkboxes under the same radioButtonRoot form a group of which one is checked.
public class UICheckbox : MonoBehaviour
{
	public UISprite checkSprite;
	public Transform radioButtonRoot;
	[SerializeField] bool mChecked;

	public bool isChecked
	{
		get { return mChecked; }
		set
		{
			if (value && radioButtonRoot != null)
				foreach (UICheckbox cb in radioButtonRoot.GetComponentsInChildren<UICheckbox>())
					if (cb != this && cb.radioButtonRoot == radioButtonRoot)
						cb.Show(false);
			Show(value);
		}
	}

	void Show(bool state)
	{
		mChecked = state;
		if (checkSprite != null)
			checkSprite.alpha = state ? 1f : 0f;
	}

	void OnClick()
	{
		if (radioButtonRoot == null || !mChecked)
			isChecked = !mChecked;
	}
}

// A text field; text longer than maxChars (when set) is cut and reported to mOverMaxCharDelegate.
public class UIInput : MonoBehaviour
{
	public delegate void OverMaxCharDelegate();

	public UILabel label;
	public int maxChars;
	public bool selected;
	public OverMaxCharDelegate mOverMaxCharDelegate;
	[SerializeField] string mText = "";

	public string text
	{
		get { return mText; }
		set
		{
			value = value ?? "";
			if (maxChars > 0 && value.Length > maxChars)
			{
				value = value.Substring(0, maxChars);
				if (mOverMaxCharDelegate != null)
					mOverMaxCharDelegate();
			}
			if (value == mText)
				return;
			mText = value;
			if (label != null)
				label.text = value;
			SendMessage("OnInputChanged", this, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);

	public BoolDelegate onPress;
	public VectorDelegate onDrag;

	void OnPress(bool isPressed)
	{
		if (onPress != null)
			onPress(gameObject, isPressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (onDrag != null)
			onDrag(gameObject, delta);
	}
}

// Lays out the active children in cells, maxPerLine to a line (0: one line).
public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal, Vertical
	}

	public Arrangement arrangement;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool sorted;

	void Start()
	{
		Reposition();
	}

	public void Reposition()
	{
		List<Transform> list = Children(transform, sorted);
		for (int i = 0; i < list.Count; i++)
		{
			int line = maxPerLine > 0 ? i / maxPerLine : 0;
			int cell = maxPerLine > 0 ? i % maxPerLine : i;
			float z = list[i].localPosition.z;
			list[i].localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * cell, -cellHeight * line, z) : new Vector3(cellWidth * line, -cellHeight * cell, z);
		}
	}

	internal static List<Transform> Children(Transform parent, bool sorted)
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform t in parent)
			if (t.gameObject.active)
				list.Add(t);
		if (sorted)
			list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		return list;
	}
}

// Lays out the active children left to right, columns to a row (0: one row), each as big as its widgets plus padding around.
public class UITable : MonoBehaviour
{
	public int columns;
	public Vector2 padding;
	public bool sorted;
	List<Transform> mChildren = new List<Transform>();

	public List<Transform> children
	{
		get { return mChildren; }
	}

	void Start()
	{
		Reposition();
	}

	public void Reposition()
	{
		mChildren = UIGrid.Children(transform, sorted);
		float x = 0f, y = 0f, rowHeight = 0f;
		for (int i = 0; i < mChildren.Count; i++)
		{
			if (columns > 0 && i > 0 && i % columns == 0)
			{
				x = 0f;
				y -= rowHeight + padding.y * 2f;
				rowHeight = 0f;
			}
			Transform t = mChildren[i];
			Vector2 size = Vector2.zero;
			foreach (UIWidget w in t.GetComponentsInChildren<UIWidget>())
			{
				Vector3 s = w.transform.localScale;
				Vector2 r = w.relativeSize;
				size = new Vector2(Mathf.Max(size.x, r.x * s.x), Mathf.Max(size.y, r.y * s.y));
			}
			t.localPosition = new Vector3(x + padding.x, y - padding.y, t.localPosition.z);
			x += size.x + padding.x * 2f;
			rowHeight = Mathf.Max(rowHeight, size.y);
		}
	}
}

// Counts real time, so that what derives from it runs whatever the time scale.
public class IgnoreTimeScale : MonoBehaviour
{
	float mLast;

	void OnEnable()
	{
		mLast = Time.realtimeSinceStartup;
	}

	protected float UpdateRealTimeDelta()
	{
		float now = Time.realtimeSinceStartup;
		float delta = now - mLast;
		mLast = now;
		return delta;
	}

	// What is left of a momentum after coasting for delta seconds.
	protected static float Damping(float delta)
	{
		return Mathf.Max(0f, 1f - 10f * delta);
	}
}

// A panel dragged through its contents; it moves while its clipping stays in place.
public class UIDraggablePanel : IgnoreTimeScale
{
	public Vector3 scale = Vector3.one;
	public float momentumAmount = 35f;
	Vector3 mMomentum;
	bool mPressed;

	public Vector3 currentMomentum
	{
		get { return mMomentum; }
		set { mMomentum = value; }
	}

	void Update()
	{
		float delta = UpdateRealTimeDelta();
		if (mPressed || mMomentum == Vector3.zero)
			return;
		MoveRelative(mMomentum * delta);
		mMomentum = mMomentum * Damping(delta);
	}

	public void Press(bool isPressed)
	{
		mPressed = isPressed;
		if (isPressed)
			mMomentum = Vector3.zero;
	}

	public void Drag(Vector2 delta)
	{
		Vector3 offset = new Vector3(delta.x * scale.x, delta.y * scale.y, 0f);
		MoveRelative(offset);
		mMomentum = offset * momentumAmount;
	}

	public void MovetoPosition(Vector3 position)
	{
		MoveRelative(position - transform.localPosition);
	}

	void MoveRelative(Vector3 offset)
	{
		transform.localPosition += offset;
		UIPanel p = GetComponent<UIPanel>();
		if (p == null)
			return;
		Vector4 clip = p.clipRange;
		clip.x -= offset.x;
		clip.y -= offset.y;
		p.clipRange = clip;
	}
}

public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;

	void OnPress(bool isPressed)
	{
		if (draggablePanel != null)
			draggablePanel.Press(isPressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (draggablePanel != null)
			draggablePanel.Drag(delta);
	}
}

// A camera dragged through the objects it shows; Reset brings it back where it started.
public class UIDraggableCamera : IgnoreTimeScale
{
	public Vector2 scale = Vector2.one;
	public float momentumAmount = 35f;
	Vector2 mMomentum;
	bool mPressed;
	Vector3 mStart;

	public Vector2 currentMomentum
	{
		get { return mMomentum; }
		set { mMomentum = value; }
	}

	void Awake()
	{
		mStart = transform.localPosition;
	}

	void Update()
	{
		float delta = UpdateRealTimeDelta();
		if (mPressed || mMomentum.magnitude == 0f)
			return;
		transform.localPosition += (Vector3)(mMomentum * delta);
		mMomentum = mMomentum * Damping(delta);
	}

	public void Press(bool isPressed)
	{
		mPressed = isPressed;
		if (isPressed)
			mMomentum = Vector2.zero;
	}

	public void Drag(Vector2 delta)
	{
		Vector2 offset = new Vector2(-delta.x * scale.x, -delta.y * scale.y);
		transform.localPosition += (Vector3)offset;
		mMomentum = offset * momentumAmount;
	}

	public void Scroll(float delta)
	{
		mMomentum = new Vector2(mMomentum.x - scale.x * delta * momentumAmount, mMomentum.y - scale.y * delta * momentumAmount);
	}

	public void Reset()
	{
		mMomentum = Vector2.zero;
		mPressed = false;
		transform.localPosition = mStart;
	}
}

public class UIDragCamera : IgnoreTimeScale
{
	public UIDraggableCamera draggableCamera;

	void OnPress(bool isPressed)
	{
		if (draggableCamera != null)
			draggableCamera.Press(isPressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (draggableCamera != null)
			draggableCamera.Drag(delta);
	}

	void OnScroll(float delta)
	{
		if (draggableCamera != null)
			draggableCamera.Scroll(delta);
	}
}

public class UIDragObject : IgnoreTimeScale
{
	public enum DragEffect
	{
		None, Momentum, MomentumAndSpring
	}

	public Transform target;
	public Vector3 scale = Vector3.one;
	public float scrollWheelFactor;
	public float momentumAmount = 35f;
	public DragEffect dragEffect = DragEffect.Momentum;
	Vector3 mMomentum;
	bool mPressed;

	void Update()
	{
		float delta = UpdateRealTimeDelta();
		if (mPressed || target == null || mMomentum == Vector3.zero)
			return;
		target.localPosition += mMomentum * delta;
		mMomentum = mMomentum * Damping(delta);
	}

	void OnPress(bool isPressed)
	{
		mPressed = isPressed;
		if (isPressed)
			mMomentum = Vector3.zero;
	}

	void OnDrag(Vector2 delta)
	{
		if (target == null)
			return;
		Vector3 offset = new Vector3(delta.x * scale.x, delta.y * scale.y, 0f);
		target.localPosition += offset;
		if (dragEffect != DragEffect.None)
			mMomentum = offset * momentumAmount;
	}

	void OnScroll(float delta)
	{
		if (target != null)
			target.localPosition += scale * (delta * scrollWheelFactor);
	}
}
