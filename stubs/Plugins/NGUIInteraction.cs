// Replaces NGUI's interaction parts: buttons, checkboxes, input, event listener, grid, table and the drag classes.
using System.Collections.Generic;
using UnityEngine;

// Colours the target widget.
public class UIButtonColor : MonoBehaviour
{
	public GameObject tweenTarget;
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
}

// A button that its collider switches on and off, greyed while off.
public class UIButton : UIButtonColor
{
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
			SetColor(value ? mNormal : Color.gray);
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
						cb.mChecked = false;
			mChecked = value;
		}
	}

	void OnClick()
	{
		if (radioButtonRoot == null || !mChecked)
			isChecked = !mChecked;
	}
}

// A text field; a change is sent as OnInputChanged.
public class UIInput : MonoBehaviour
{
	public delegate void OverMaxCharDelegate();

	public bool selected;
	public OverMaxCharDelegate mOverMaxCharDelegate;
	[SerializeField] string mText = "";

	public string text
	{
		get { return mText; }
		set
		{
			value = value ?? "";
			if (value == mText)
				return;
			mText = value;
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

// Lays out the active children in cells on one line.
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	void Start()
	{
		Reposition();
	}

	public void Reposition()
	{
		List<Transform> list = Children(transform);
		for (int i = 0; i < list.Count; i++)
			list[i].localPosition = new Vector3(cellWidth * i, 0f, list[i].localPosition.z);
	}

	internal static List<Transform> Children(Transform parent)
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform t in parent)
			if (t.gameObject.active)
				list.Add(t);
		return list;
	}
}

// Lays out the active children left to right in one row, each as wide as its widgets plus padding around.
public class UITable : MonoBehaviour
{
	public Vector2 padding;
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
		mChildren = UIGrid.Children(transform);
		float x = 0f;
		foreach (Transform t in mChildren)
		{
			float width = 0f;
			foreach (UIWidget w in t.GetComponentsInChildren<UIWidget>())
				width = Mathf.Max(width, w.relativeSize.x * w.transform.localScale.x);
			t.localPosition = new Vector3(x + padding.x, -padding.y, t.localPosition.z);
			x += width + padding.x * 2f;
		}
	}
}

// A panel moved through its contents: it coasts on its momentum in real time, its clipping staying in place.
public class UIDraggablePanel : MonoBehaviour
{
	Vector3 mMomentum;
	float mLast;

	public Vector3 currentMomentum
	{
		get { return mMomentum; }
		set { mMomentum = value; }
	}

	void OnEnable()
	{
		mLast = Time.realtimeSinceStartup;
	}

	void Update()
	{
		float delta = Time.realtimeSinceStartup - mLast;
		mLast += delta;
		if (mMomentum == Vector3.zero)
			return;
		MoveRelative(mMomentum * delta);
		mMomentum = mMomentum * Mathf.Max(0f, 1f - 10f * delta);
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
}

// A camera moved through the objects it shows: it coasts on its momentum in real time unless pressed;
// Reset brings it back where it started.
public class UIDraggableCamera : MonoBehaviour
{
	public Vector2 scale = Vector2.one;
	public float momentumAmount = 35f;
	Vector2 mMomentum;
	bool mPressed;
	Vector3 mStart;
	float mLast;

	public Vector2 currentMomentum
	{
		get { return mMomentum; }
		set { mMomentum = value; }
	}

	void Awake()
	{
		mStart = transform.localPosition;
	}

	void OnEnable()
	{
		mLast = Time.realtimeSinceStartup;
	}

	void Update()
	{
		float delta = Time.realtimeSinceStartup - mLast;
		mLast += delta;
		if (mPressed || mMomentum.magnitude == 0f)
			return;
		transform.localPosition += (Vector3)(mMomentum * delta);
		mMomentum = mMomentum * Mathf.Max(0f, 1f - 10f * delta);
	}

	public void Press(bool isPressed)
	{
		mPressed = isPressed;
		if (isPressed)
			mMomentum = Vector2.zero;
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

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;
}

public class UIDragObject : MonoBehaviour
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
}
