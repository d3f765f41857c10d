/*
 * Base UI control that passes hover, press, select, click, double-click, drag, drop, tooltip,
 * scroll, key and input-change events to public lists of delegates, with the control as sender.
 * Each dispatcher first checks the Enable flag, so a disabled control drops its events. Setting
 * Enable also repaints the control's whole transform subtree, dimming widgets to half opacity or
 * restoring them to full. Subclasses extend initialize, terminate and the virtual handlers, and
 * callers subscribe by adding delegates to the lists.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI控件的控制类。
/// </summary>
[AddComponentMenu("NGUIExtra/Control")]
public class NGUIExtraControl : NGUIExtraComponent
{
    /// <summary>
    /// <para>处理Hover事件的回调函数的定义。</para>
    /// <para>sender:事件的发送源。</para>
    /// <para>isOver:为true，就表示鼠标进入到UI上了；反之，为false。</para>
    /// </summary>
    public delegate void HoverEvent(NGUIExtraControl sender, bool isOver);

    /// <summary>
    /// <para>处理Press事件的回调函数的定义。</para>
    /// <para>sender:事件的发送源。</para>
    /// <para>isDown:为true，就表示鼠标按下了；反之，为false。</para>
    /// </summary>
    public delegate void PressEvent(NGUIExtraControl sender, bool isDown);

    /// <summary>
    /// <para>处理Select事件的回调函数的定义。</para>
    /// <para>sender:事件的发送源。</para>
    /// <para>selected:为true，就表示UI被选中了；反之，为false。</para>
    /// </summary>
    public delegate void SelectEvent(NGUIExtraControl sender, bool selected);
    /// <summary>
    /// <para>处理Click事件的回调函数的定义。</para>
    /// <para>sender:事件的发送源。</para>
    /// </summary>
    public delegate void ClickEvent(NGUIExtraControl sender);

    /// <summary>
    /// <para>处理DoubleClick事件的回调函数的定义。</para>
    /// <para>sender:事件的发送源。</para>
    /// </summary>
    public delegate void DoubleClickEvent(NGUIExtraControl sender);

    /// <summary>
    /// <para>处理Drag事件的回调函数的定义。</para>
    /// <para>sender:事件的发送源。</para>
    /// <para>delta:拖动时的偏移值</para>
    /// </summary>
    public delegate void DragEvent(NGUIExtraControl sender, Vector2 delta);

    /// <summary>
    /// <para>处理Drop事件的回调函数的定义。</para>
    /// <para>sender:事件的发送源。</para>
    /// <para>gameObject:被Drop的物体</para>
    /// </summary>
    public delegate void DropEvent(NGUIExtraControl sender, GameObject gameObject);

    /// <summary>
    /// <para>处理Input Text事件的回调函数的定义。</para>
    /// <para>sender:事件的发送源。</para>
    /// <para>text:输入文本的内容</para>
    /// </summary>
    public delegate void InputEvent(NGUIExtraControl sender, string text);

    /// <summary>
    /// <para>处理Tooltip事件的回调函数的定义。</para>
    /// <para>sender:事件的发送源。</para>
    /// <para>show:当等于true时，就显示Tooltip；否则，就关闭Tooltip。</para>
    /// </summary>
    public delegate void TooltipEvent(NGUIExtraControl sender, bool show);

    /// <summary>
    /// <para>处理Scroll事件的回调函数的定义。</para>
    /// <para>sender:事件的发送源。</para>
    /// <para>delta:滚轮滚动的数值</para>
    /// </summary>
    public delegate void ScrollEvent(NGUIExtraControl sender, float delta);

    /// <summary>
    /// <para>处理Key事件的回调函数的定义。</para>
    /// <para>sender:事件的发送源。</para>
    /// <para>key:被按的key值</para>
    /// </summary>
    public delegate void KeyEvent(NGUIExtraControl sender, KeyCode key);

    /// <summary>
    /// <para>处理Input Change事件的回调函数的定义。</para>
    /// <para>sender:事件的发送源。</para>
    /// <para>input:内容发生变化的输入框</para>
    /// </summary>
    public delegate void InputChangeEvent(NGUIExtraControl sender, UIInput input);

    /// <summary>
    /// 接受Hover事件的接口列表。
    /// </summary>
    public readonly IList<HoverEvent> hoverEvents = new List<HoverEvent>();

    /// <summary>
    /// 接受Press事件的接口列表。
    /// </summary>
    public readonly IList<PressEvent> pressEvents = new List<PressEvent>();

    /// <summary>
    /// 接受Select事件的接口列表。
    /// </summary>
    public readonly IList<SelectEvent> selectEvents = new List<SelectEvent>();

    /// <summary>
    /// 接受Click事件的接口列表。
    /// </summary>
    public readonly IList<ClickEvent> clickEvents = new List<ClickEvent>();

    /// <summary>
    /// 接受DoubleClick事件的接口列表。
    /// </summary>
    public readonly IList<DoubleClickEvent> doubleClickEvents = new List<DoubleClickEvent>();

    /// <summary>
    /// 接受Drag事件的接口列表。
    /// </summary>
    public readonly IList<DragEvent> dragEvents = new List<DragEvent>();

    /// <summary>
    /// 接受Drop事件的接口列表。
    /// </summary>
    public readonly IList<DropEvent> dropEvents = new List<DropEvent>();

    /// <summary>
    /// 接受Input Text事件的接口列表。
    /// </summary>
    public readonly IList<InputEvent> inputEvents = new List<InputEvent>();

    /// <summary>
    /// 接受Tooltip的接口列表。
    /// </summary>
    public readonly IList<TooltipEvent> tooltipEvents = new List<TooltipEvent>();

    /// <summary>
    /// 接受Scroll事件的接口列表
    /// </summary>
    public readonly IList<ScrollEvent> scrollEvents = new List<ScrollEvent>();

    /// <summary>
    /// 接受Key事件的接口列表
    /// </summary>
    public readonly IList<KeyEvent> keyEvents = new List<KeyEvent>();

    /// <summary>
    /// 接受Input Change事件的接口列表
    /// </summary>
    public readonly IList<InputChangeEvent> inputChangeEvents = new List<InputChangeEvent>();

    /// <summary>
    /// UserData属性
    /// </summary>
    public object UserData
    {
        // Free slot for caller data; nothing in this class reads or clears it.
        set;
        get;
    }

    /// <summary>
    /// Enable属性
    /// </summary>
    private bool enable = true;// 默认为true
    /// <summary>
    /// Setting the value always runs onEnable and the subtree walk, even when the value does not
    /// change. The field is assigned first because _onEnableChanged reads the field, not the
    /// argument.
    /// </summary>
    public bool Enable
    {
        get
        {
            return enable;
        }
        set
        {
            enable = value;
            onEnable(value);
        }
    }

    /// <summary>
    /// 初始化资源。继承类需要实现该方法。
    /// </summary>
    protected override void initialize()
    {
        // Only forwards to the base class; subclasses such as NGUIExtraNumber override it and call
        // this first.
        base.initialize();
    }

    /// <summary>
    /// 关闭资源。继承类需要实现该方法。
    /// </summary>
    protected override void terminate()
    {
        base.terminate();
    }

    /// <summary>
    /// 可用控件回调
    /// </summary>
    /// <param name="enable">控件是否可用</param>
    internal virtual void onEnable(bool enable)
    {
        // The argument is not passed on, because the walk reads the field the Enable setter has
        // already updated. An override that skips this base call also skips the dimming.
        _onEnableChanged();
    }

    /// <summary>
    /// Breadth-first walk over this transform and every descendant, active or not, using a queue
    /// instead of recursion.
    /// </summary>
    protected virtual void _onEnableChanged()
    {
        Queue<Transform> queue = new Queue<Transform>();
        queue.Enqueue(transform);

        while (queue.Count > 0)
        {
            Transform current = queue.Dequeue();
            UIWidget widget = current.GetComponent<UIWidget>();
            if (widget != null)
            {
                // Keeps RGB and sets alpha to 1 when enabled or 0.5 when disabled, overwriting any
                // alpha set elsewhere: a widget at 0.8 comes back at 1 after a disable and enable.
                widget.color = new Color(widget.color.r, widget.color.g, widget.color.b, (enable == true) ? 1f : 0.5f);
            }

            foreach (Transform tran in current)
            {
                queue.Enqueue(tran);
            }
        }
    }



    #region protect function

    /// <summary>
    /// 判断是否可以处理事件。
    /// </summary>
    /// <returns>返回是否可以处理事件。</returns>
    protected bool canHandleEvent()
    {
        // Only the Enable flag decides this; the component's enabled state and the GameObject's
        // active state are not checked here.
        if (this.enable == false)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Hover事件响应。
    /// </summary>
    /// <param name="isOver">isOver:为true，就表示鼠标进入到UI上了；反之，为false。</param>
    protected virtual void OnHover(bool isOver)
    {
        // Handlers run in the order they were added. Count is read on each pass, so a handler
        // added during dispatch also runs in the same pass.
        if (canHandleEvent())
        {
            for (int i = 0; i < hoverEvents.Count; i++)
            {
                hoverEvents[i](this, isOver);
            }
        }

    }

    /// <summary>
    /// Press事件响应。
    /// </summary>
    /// <param name="isDown">isDown:为true，就表示鼠标按下了；反之，为false。</param>
    protected virtual void OnPress(bool isDown)
    {
        // isDown is passed through as it is, so handlers see both the down and the up of one
        // press.
        if (canHandleEvent())
        {
            for (int i = 0; i < pressEvents.Count; i++)
            {
                pressEvents[i](this, isDown);
            }
        }
    }

    /// <summary>
    /// Select事件响应。
    /// </summary>
    /// <param name="selected">selected:为true，就表示被选中了；反之，为false。</param>
    protected virtual void OnSelect(bool selected)
    {
        if (canHandleEvent())
        {
            for (int i = 0; i < selectEvents.Count; i++)
            {
                selectEvents[i](this, selected);
            }
        }
    }

    /// <summary>
    /// Click事件响应。
    /// </summary>
    protected virtual void OnClick()
    {
        // Handlers get only the sender; while Enable is false the click is dropped and no handler
        // runs.
        if (canHandleEvent())
        {
            for (int i = 0; i < clickEvents.Count; i++)
            {
                clickEvents[i](this);
            }
        }
    }

    /// <summary>
    /// DoubleClick事件响应。
    /// </summary>
    protected virtual void OnDoubleClick()
    {
        // The control does not track clicks itself; this only relays the double-click event it
        // receives.
        if (canHandleEvent())
        {
            for (int i = 0; i < doubleClickEvents.Count; i++)
            {
                doubleClickEvents[i](this);
            }
        }
    }

    /// <summary>
    /// Drag事件响应。
    /// </summary>
    /// <param name="delta">delta:拖动时的偏移值。</param>
    protected virtual void OnDrag(Vector2 delta)
    {
        // Each call relays the offset as given; nothing is summed across calls.
        if (canHandleEvent())
        {
            for (int i = 0; i < dragEvents.Count; i++)
            {
                dragEvents[i](this, delta);
            }
        }
    }

    /// <summary>
    /// Drop事件响应。
    /// </summary>
    /// <param name="gameObject">gameObject:被拖动的物体。</param>
    protected virtual void OnDrop(GameObject gameObject)
    {
        if (canHandleEvent())
        {
            for (int i = 0; i < dropEvents.Count; i++)
            {
                dropEvents[i](this, gameObject);
            }
        }
    }

    /// <summary>
    /// Tooltip事件响应。
    /// </summary>
    /// <param name="show">show:当等于true时，就显示Tooltip；否则，就关闭Tooltip。</param>
    protected virtual void OnTooltip(bool show)
    {
        // This class only relays the flag; showing and hiding the tooltip is left to the handlers.
        if (canHandleEvent())
        {
            for (int i = 0; i < tooltipEvents.Count; i++)
            {
                tooltipEvents[i](this, show);
            }
        }
    }

    /// <summary>
    /// Scroll事件响应
    /// </summary>
    /// <param name="delta">鼠标滚轮滚动了多少值</param>
    protected virtual void OnScroll(float delta)
    {
        // The scroll amount is relayed unscaled to each handler.
        if (canHandleEvent())
        {
            for (int i = 0; i < scrollEvents.Count; i++)
            {
                scrollEvents[i](this, delta);
            }
        }
    }

    /// <summary>
    /// Key事件响应
    /// </summary>
    /// <param name="key">特定的键盘按键事件</param>
    protected virtual void OnKey(KeyCode key)
    {
        // Handlers get the single key of this event and must filter the keys they care about
        // themselves.
        if (canHandleEvent())
        {
            for (int i = 0; i < keyEvents.Count; i++)
            {
                keyEvents[i](this, key);
            }
        }
    }

    /// <summary>
    /// Input Change事件响应
    /// </summary>
    /// <param name="input">内容发生变化的输入框</param>
    protected virtual void OnInputChanged(UIInput input)
    {
        // Handlers receive both the sender control and the changed UIInput, so one handler can
        // serve several inputs.
        if (canHandleEvent())
        {
            for (int i = 0; i < inputChangeEvents.Count; i++)
            {
                inputChangeEvents[i](this, input);
            }
        }
    }

    #endregion
}
