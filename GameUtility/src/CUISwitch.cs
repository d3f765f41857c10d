/*
 * Implements an NGUI slide toggle: a knob moves sideways over two overlapping filled sprites, and
 * their fill amounts, which always add up to 1, split one bar into an Off part and an On part.
 * Awake rebuilds the knob hierarchy, colliders, drag objects and event listeners, then replays
 * Init to place the knob and fills for the stored state. While dragging, OnDrag_Drag clamps the
 * knob and derives the fills from its x position, and LateUpdate keeps clamping it. A release
 * locks the control and starts MoveSwitch, which flips the state, animates to the other end, runs
 * the callback and unlocks.
 */
using System.Collections;
using UnityEngine;

public class CUISwitch : MonoBehaviour
{
    public UIFilledSprite _leftBackground;
    public UIFilledSprite _rightBackground;
    public UISprite _switchSpr;
    public Transform _switchBtn;
    public UILabel _switchText;

    private UIDragObject _dragObject;

    /// <summary>
    /// Only read in Awake, where it is copied to the knob's drag object, so changing it later has
    /// no effect.
    /// </summary>
    public float _momentumAmount = 1.0f;

    /// <summary>
    /// Defaults to On (0); Awake passes it back into Init, so a state, callback and labels given to
    /// an earlier Init call are kept.
    /// </summary>
    private SwitchStatus _switchStatu;
    /// <summary>
    /// True while MoveSwitch animates; every input handler and the LateUpdate clamp do nothing
    /// while it is set.
    /// </summary>
    private bool _lock = false;
    private bool _isDrag = false;

    private CallBack _callBack;
    //当按钮状态变化的时候才进行回调
    private bool _needCallBack = false;

    /// <summary>
    /// When false, the knob gets no drag object, so _dragObject stays null and only the
    /// background's listener takes input.
    /// </summary>
    public bool _useDrag = true;
    public string _sound = "CommonButton";

    private string _leftBtnStr = string.Empty;
    private string _rightBtnStr = string.Empty;

    public delegate void CallBack(SwitchStatus statu);
    public enum SwitchStatus
    {
        On = 0,
        Off = 1,
    }

    public void Awake()
    {
        // Both fills get the same pivot and position and differ only in fill direction, so they
        // cover the same bar from opposite ends.
        _leftBackground.invert = true;
        _leftBackground.pivot = UIWidget.Pivot.Left;
        _leftBackground.transform.parent = this.transform;
        _leftBackground.transform.localPosition = Vector3.zero;

        _rightBackground.invert = false;
        _rightBackground.pivot = UIWidget.Pivot.Left;
        _rightBackground.transform.parent = transform;
        _rightBackground.transform.localPosition = _leftBackground.transform.localPosition;

        if (_switchBtn != null)
        {
            // Every script on the knob object is removed so only the components set up below handle
            // its input; a draggable knob keeps its drag and event listener, which are reused below.
            MonoBehaviour[] scripts = _switchBtn.GetComponents<MonoBehaviour>();
            foreach (MonoBehaviour script in scripts)
            {
                if (_useDrag && (script is UIDragObject || script is UIEventListener))
                {
                    continue;
                }
                Destroy(script);
            }            

            if (_useDrag)
            {
                _dragObject = _switchBtn.GetComponent<UIDragObject>();
                if (_dragObject == null)
                {
                    _dragObject = _switchBtn.gameObject.AddComponent<UIDragObject>();                    
                }
                BoxCollider boxCollider = _switchBtn.gameObject.GetComponent<BoxCollider>();
                if (boxCollider == null)
                {
                    boxCollider = _switchBtn.gameObject.AddComponent<BoxCollider>();
                }
                boxCollider.isTrigger = true;
                // NGUI sprites store their pixel size in localScale, so the knob's collider
                // matches the sprite, with a thin depth.
                Vector3 boxColliderScale = _switchSpr.transform.localScale;
                boxColliderScale.z = 0.1f;
                boxCollider.size = boxColliderScale;
                boxCollider.center = Vector3.zero;
            }            

            _switchBtn.parent = this.transform;
            Vector3 switchBtnPos = _switchBtn.localPosition;
            // The knob sits 0.1 in front of the background on z so its collider and sprite come
            // first.
            switchBtnPos.z = _leftBackground.transform.localPosition.z - 0.1f;
            _switchBtn.localPosition = switchBtnPos;

            _switchSpr.transform.parent = _switchBtn;
            _switchText.transform.parent = _switchBtn;

            _switchSpr.transform.localPosition = Vector3.zero;
            _switchSpr.pivot = UIWidget.Pivot.Center;

            _switchText.transform.localPosition = new Vector3(0, 0, -0.1f);
            _switchText.pivot = UIWidget.Pivot.Center;            
        }

        if (_dragObject != null)
        {
            UIEventListener listener = _dragObject.GetComponent<UIEventListener>();

            if (listener == null)
            {
                listener = _dragObject.gameObject.AddComponent<UIEventListener>();
            }
            // The knob and the background route press and drag to the same two handlers, so either
            // can drive the switch.
            listener.onPress = OnPress_Drag;
            listener.onDrag = OnDrag_Drag;

            _dragObject.dragEffect = UIDragObject.DragEffect.None;
            // A scale of (1,0,0) limits dragging to the x axis.
            _dragObject.scale = new Vector3(1, 0, 0);
           
            // Dragging the knob moves the knob itself.
            _dragObject.target = _dragObject.transform;
            _dragObject.scrollWheelFactor = 0.0f;
            _dragObject.momentumAmount = _momentumAmount;
            _dragObject.scale = new Vector3(1, 0, 0);
        }

        BoxCollider collider = transform.GetComponent<BoxCollider>();
        if (collider == null)
        {
            collider = this.gameObject.AddComponent<BoxCollider>();
        }

        // The background collider takes the left fill's size; because that widget is pivoted left,
        // its center is moved right by half the width, e.g. width 100 gives size (100, h, 0.1) and
        // center (50, 0, 0).
        Vector3 scale = _leftBackground.transform.localScale;        
        scale.z = 0.1f;
        collider.size = scale;

        collider.isTrigger = true;
        scale.x = scale.x / 2;
        scale.y = 0;
        scale.z = 0;
        collider.center = scale;

        UIEventListener eventListener = transform.GetComponent<UIEventListener>();
        if (eventListener == null)
        {
            eventListener = transform.gameObject.AddComponent<UIEventListener>();
        }
        eventListener.onPress = OnPress_Drag;
        eventListener.onDrag = OnDrag_Drag;

        UIDragObject thisDragObject = transform.GetComponent<UIDragObject>();
        if (thisDragObject == null)
        {
            thisDragObject = transform.gameObject.AddComponent<UIDragObject>();
        }

        thisDragObject.dragEffect = UIDragObject.DragEffect.None;
        thisDragObject.scale = new Vector3(1, 0, 0);
        
        if (_dragObject != null)
        {
            // Dragging anywhere on the background moves the knob; with no knob drag object, the
            // target is not set here.
            thisDragObject.target = _dragObject.transform;
        }
        thisDragObject.scrollWheelFactor = 0.0f;
        thisDragObject.scale = new Vector3(1, 0, 0);

        // Draw order, back to front: right fill, left fill, knob sprite, then label.
        _switchText.depth = _switchSpr.depth + 1;
        _leftBackground.depth = _switchSpr.depth - 1;
        _rightBackground.depth = _switchSpr.depth - 2;

        _needCallBack = false;

        Init(_switchStatu, _callBack, _leftBtnStr, _rightBtnStr);
    }

    public void Init(SwitchStatus statu)
    {
        Init(statu, null, string.Empty, string.Empty);
    }

    public void Init(SwitchStatus statu, CallBack callBack)
    {
         Init(statu, callBack, string.Empty, string.Empty);
    }
    
    /// <summary>
    /// An empty label or a null callback keeps the stored value, so the shorter overloads do not
    /// wipe earlier labels or callbacks; it also clears the lock and _needCallBack, so setting the
    /// state this way never fires the callback.
    /// </summary>
    public void Init(SwitchStatus statu, CallBack callBack, string leftStr, string rightStr)
    {   
        _lock = false;

        if (leftStr != string.Empty)
        {
            _leftBtnStr = leftStr;
        }
        if (rightStr != string.Empty)
        {
            _rightBtnStr = rightStr;
        }

        _switchStatu = statu;
        if (callBack != null)
        {
            _callBack = callBack;
        }
        // The default branch handles On and any other cast value the same way.
        switch (_switchStatu)
        {
            case SwitchStatus.Off:
                {
                    _leftBackground.fillAmount = 1.0f;
                    _rightBackground.fillAmount = 0.0f;

                    // Off puts the knob's center half a knob width inside the left edge; e.g. bar
                    // at x 0, width 100, knob 30 gives x 15, and On gives 100 - 15 = 85.
                    _switchBtn.localPosition = _leftBackground.transform.localPosition
                        + new Vector3(_switchSpr.transform.localScale.x / 2, 0, 0)
                        + new Vector3(0, 0, _switchBtn.localPosition.z);

                    if (_switchText != null)
                    {
                        _switchText.text = _leftBtnStr;
                    }

                }

                break;
            case SwitchStatus.On:                
            default:
                {
                    _leftBackground.fillAmount = 0.0f;
                    _rightBackground.fillAmount = 1.0f;

                    _switchBtn.localPosition = _rightBackground.transform.localPosition
                        + new Vector3(_rightBackground.transform.localScale.x, 0, 0)
                        - new Vector3(_switchSpr.transform.localScale.x / 2, 0, 0)
                        + new Vector3(0, 0, _switchBtn.localPosition.z);

                    if (_switchText != null)
                    {
                        _switchText.text = _rightBtnStr;
                    }

                }
                break;
        }

        _needCallBack = false;
    }

    public void LateUpdate()
    {
        if (_lock == false)
        {
            // Runs after the drag objects have moved the knob this frame and pulls it back between
            // the two end positions (15 and 85 in the Init example), keeping its z.
            if (_switchBtn.localPosition.x < _leftBackground.transform.localPosition.x + ((_switchSpr.transform.localScale.x) / 2))
            {
                _switchBtn.localPosition = _leftBackground.transform.localPosition
                    + new Vector3((_switchSpr.transform.localScale.x) / 2, 0, 0)
                    + new Vector3(0, 0, _switchBtn.localPosition.z);
            }

            // The right limit comes from the right fill's position and width, the left limit from
            // the left fill's.
            if (_switchBtn.localPosition.x > (_rightBackground.transform.localPosition.x + _rightBackground.transform.localScale.x - (_switchSpr.transform.localScale.x / 2)))
            {
                _switchBtn.localPosition = _rightBackground.transform.localPosition
                    + new Vector3(_rightBackground.transform.localScale.x, 0, 0)
                    - new Vector3(_switchSpr.transform.localScale.x / 2, 0, 0)
                    + new Vector3(0, 0, _switchBtn.localPosition.z);
            }

        }
    }

    private void OnDrag_Drag(GameObject go, Vector2 delta)
    {
        if (_lock == false)
        {
            _isDrag = true;

            // Clamps before the fill is worked out, so the fill ratio below stays between 0 and 1.
            if (_switchBtn.localPosition.x < _leftBackground.transform.localPosition.x + ((_switchSpr.transform.localScale.x) / 2))
            {
                _switchBtn.localPosition = _leftBackground.transform.localPosition
                    + new Vector3((_switchSpr.transform.localScale.x) / 2, 0, 0)
                    + new Vector3(0,0, _switchBtn.localPosition.z);
            }

            if (_switchBtn.localPosition.x > (_rightBackground.transform.localPosition.x + _rightBackground.transform.localScale.x - (_switchSpr.transform.localScale.x / 2)))
            {
                _switchBtn.localPosition = _rightBackground.transform.localPosition
                    + new Vector3(_rightBackground.transform.localScale.x, 0, 0)
                    - new Vector3(_switchSpr.transform.localScale.x / 2, 0, 0)
                    + new Vector3(0, 0, _switchBtn.localPosition.z);
            }

            float leftPosX = _leftBackground.transform.localPosition.x + ((_switchSpr.transform.localScale.x) / 2);
            float rightPosX = _rightBackground.transform.localPosition.x + _rightBackground.transform.localScale.x - (_switchSpr.transform.localScale.x / 2);

            // Left fill is 1 at the left end and 0 at the right end; with ends 15 and 85 and the
            // knob at 50, fill = (85 - 50) / 70 = 0.5.
            float fill = (rightPosX - _switchBtn.localPosition.x) / (rightPosX - leftPosX);

            _leftBackground.fillAmount = fill;
            _rightBackground.fillAmount = 1.0f - fill;
        }        
    }

    private void OnPress_Drag(GameObject go, bool state)
    {
        // Acts only on release (state false); pressing down does nothing.
        if (_lock == false && state == false)
        {
            _lock = true;
            if (_dragObject != null)
            {
                // Stops the knob's drag object from moving the knob while the animation runs.
                _dragObject.enabled = false;
            }

            _needCallBack = true;

            // The animation always flips the state, whatever the distance or direction of the
            // drag.
            StartCoroutine(MoveSwitch(0.1f));

            _isDrag = false;
        }
    }     

    #region 响应按钮单击事件, 改变开关
    /// <summary>
    /// Works like a release, but leaves _isDrag unchanged.
    /// </summary>
    private void OnClick_Switch(GameObject go)
    {
        if (_lock == false)
        {
            _lock = true;
            if (_dragObject != null)
            {
                _dragObject.enabled = false;
            }

            _needCallBack = true;

            StartCoroutine(MoveSwitch(0.1f));
        }
    }
    #endregion

    /// <summary>
    /// Flips _switchStatu first, then moves from the knob's current position and the current left
    /// fill toward the new state's end, so an animation started after a partial drag continues from
    /// where the knob was released.
    /// </summary>
    private IEnumerator MoveSwitch(float runTime)
    {        
        Vector3 startPoint = Vector3.zero;
        Vector3 targetPoint = Vector3.zero;

        float startFillAmount = 0.0f;
        float targetFillAmount = 0.0f;

        startPoint = _switchBtn.localPosition;
        switch (_switchStatu)
        {
            case SwitchStatus.Off:
                {
                    _switchStatu = SwitchStatus.On;
                    targetPoint = _rightBackground.transform.localPosition
                        + new Vector3(_rightBackground.transform.localScale.x, 0, 0)
                        - new Vector3(_switchSpr.transform.localScale.x / 2, 0, 0)
                        + new Vector3(0, 0, _switchBtn.localPosition.z);

                    if (_switchText != null)
                    {
                        _switchText.text = _rightBtnStr;
                    }

                    // Both branches start from the left fill; turning On drives it to 0, turning
                    // Off drives it to 1.
                    startFillAmount = _leftBackground.fillAmount;
                    targetFillAmount = 0.0f;
                }
                break;
            case SwitchStatus.On:                
            default:
                {
                    _switchStatu = SwitchStatus.Off;
                    targetPoint = _leftBackground.transform.localPosition
                        + new Vector3((_switchSpr.transform.localScale.x) / 2, 0, 0)
                        + new Vector3(0, 0, _switchBtn.localPosition.z);

                    if (_switchText != null)
                    {
                        _switchText.text = _leftBtnStr;
                    }

                    startFillAmount = _leftBackground.fillAmount;
                    targetFillAmount = 1.0f;
                }
                break;
        }

        float time = 0.0f;
        while (time <= runTime)
        {
            _switchBtn.localPosition = Vector3.Lerp(startPoint, targetPoint, time / runTime);

            float fillAmount = Mathf.Lerp(startFillAmount, targetFillAmount, time / runTime);
            _leftBackground.fillAmount = fillAmount;
            _rightBackground.fillAmount = 1.0f - fillAmount;

            // Time advances by a fixed 0.02 each step, not by real elapsed time, so a runTime of
            // 0.1 takes about five or six waits of 0.02 s.
            time += 0.02f;

            yield return new WaitForSeconds(0.02f);
        }

        // Snaps to the exact end, because the last loop step can stop short of t = 1.
        _switchBtn.localPosition = targetPoint;
        _leftBackground.fillAmount = targetFillAmount;
        _rightBackground.fillAmount = 1.0f - targetFillAmount;

        // The callback gets the new state only when a release or click started the animation; the
        // sound plays only if a callback is set.
        if (_needCallBack == true && _callBack != null)
        {
            _callBack(_switchStatu);
            AudioManager.Instance.PlaySound(_sound);
        }

        _needCallBack = false;

        // Unlocking and re-enabling the knob drag come after the callback, so input stays blocked
        // until it returns.
        _lock = false;

        if (_dragObject != null)
        {
            _dragObject.enabled = true;
        }
    }
}
