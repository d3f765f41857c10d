/*
 * Shows a stack of short coloured notice lines in a panel that hides itself and destroys its
 * object after a quiet period. NoticeText clears old lines and adds one, while addNoticeText
 * reuses or clones a line item, trims the stack to the line limit, then resizes the background and
 * tweens every line to its slot. New clones start inactive and are revealed one after another as
 * each earlier line's position tween ends through TextAnimEnd. m_textControlList, m_iShowLine and
 * m_fPassTime are shared by these paths, and the instance registers itself on InterfaceManager
 * while alive.
 */
using UnityEngine;
using System.Collections.Generic;

public class NoticeMessage : BaseUI
{
	private const string STR_TEXT_PARENT = "text_parent";
	private const string STR_TEXT_BG = "text_bg";
    private const string STR_TEXT_NAME = "labText";
	private const string STR_TEXT_ITME_1 = "text_1";
	private Dictionary<string, NGUIExtraControl> m_controlList;
	private List<NGUIExtraControl> m_textControlList;
	/// <summary>
	/// Count of lines added since the last clear; after trimming it can exceed the list length,
	/// which makes every later line a fresh clone.
	/// </summary>
	private int m_iShowLine = 0;
	/// <summary>
	/// Seconds since the last line was added; Update ends the notice once this reaches m_fShowTime.
	/// </summary>
	private float m_fPassTime = 0;
	private Vector3 m_fInitLinePosition;
	private float m_fLineHeight = 32;
    private float m_fEdgeSizeX = 240;
    private float m_fEdgeSizeY = 28;
	private int m_iMaxLine = 5;
	private float m_fShowTime = 3.0f;
	// Use this for initialization
	public override void Awake ()
	{
		base.Awake ();
		m_controlList = new Dictionary<string, NGUIExtraControl> ();
		m_textControlList = new List<NGUIExtraControl> ();
		NGUIExtraControl[] objs = GetComponentsInChildren<NGUIExtraControl> ();
		foreach (NGUIExtraControl obj in objs) {
			// Keyed by object name, so a later child with the same name replaces an earlier one; a
			// child named text_1 must exist for the lookups below.
			m_controlList [obj.name] = obj;
		}
		// The first item's position is the slot for the newest line; older lines are placed above
		// it.
		m_fInitLinePosition = m_controlList[STR_TEXT_ITME_1].transform.localPosition;
		m_textControlList.Add (m_controlList [STR_TEXT_ITME_1]);
		InterfaceManager.Instance.noticeMsgUI = this;
	}
	
	public override void Start ()
	{
		base.Start ();
		Show ();
		OpenUITween ();
	}

	// Update is called once per frame
	public override void Update ()
	{
		if (!isShow ())
			return;
		base.Update ();
		m_fPassTime += Time.deltaTime;
		// Example: with m_fShowTime at 3, three seconds without a new line clears and hides the
		// notice.
		if (m_fPassTime >= m_fShowTime)
			endShow ();
	}

	public override void Hide ()
	{
		base.Hide ();
		InterfaceManager.Instance.noticeMsgUI = null;
	}
	
	protected override void setVisible (bool bValue)
	{
		base.setVisible (bValue);

		if (!bValue)
		{
			// Hiding destroys the whole panel, so a later notice needs a new instance.
			DestroyObject(this.gameObject);
			InterfaceManager.Instance.noticeMsgUI = null;
		}
	}

	void endShow()
	{
		clearNoticeText ();
		Hide ();
	}

	void clearNoticeText()
	{
		m_iShowLine = 0;
		GameObject itemObj = null;
		//由这儿开始移除下标
		for (var i = 0; i < m_textControlList.Count - 1; i++) {
			itemObj = m_textControlList[i].gameObject;
			GameObject.Destroy(itemObj);
			m_textControlList.RemoveAt(i--);
		}
	}

	public void NoticeText(string strText, Color color)
	{
		clearNoticeText ();
		// An empty text still clears the old lines but shows nothing new.
		if (strText == string.Empty)
			return;
		if (!isShow ())
			Show ();
		addNoticeText (strText, color);
		OpenUITween ();
	}

	public void addNoticeText(string strText, Color color)
	{
		m_fPassTime = 0;
		GameObject itemObj = null;
		// Example: after a clear one item remains, so the first line reuses it (1 is not above 1),
		// and the second line, 2 above 1, clones a new item.
		m_iShowLine ++;
		if (m_iShowLine > m_textControlList.Count)
		{
			GameObject itemTemp = m_textControlList[0].gameObject;
			GameObject parentObj = m_controlList[STR_TEXT_PARENT].gameObject;
			// The clone copies the first item, including its tween and label, and starts at the
			// newest slot.
			itemObj = Instantiate (itemTemp) as GameObject;
			itemObj.name = string.Format("text_{0}", m_iShowLine);
			itemObj.transform.parent = parentObj.transform;
			itemObj.transform.localPosition = m_fInitLinePosition;
			itemObj.transform.localScale = Vector3.one;
			itemObj.transform.localRotation = Quaternion.identity;
			m_textControlList.Add (itemObj.GetComponent<NGUIExtraControl>());
			//在这之前调用激活会造成DynamicLoadPanel出错
			NGUITools.SetActive(itemObj.gameObject, false);
		}
		else
		{
			itemObj = m_textControlList[m_iShowLine - 1].gameObject;
			//在这之前创建和激活会造成DynamicLoadPanel出错
			NGUITools.SetActive(itemObj.gameObject, true);
		}

		//超过最大行数
		if (m_textControlList.Count > m_iMaxLine) {
			GameObject item = m_textControlList[0].gameObject;
			ActiveNextItem(item.gameObject);
			GameObject.Destroy(item);
			m_textControlList.RemoveAt(0);
		}

		UILabel label = itemObj.transform.FindChild(STR_TEXT_NAME).GetComponent<UILabel>();
		if (label != null) {
            label.text = strText;
			label.color = color;
		}
        updateBGSize();

		playTextAnim ();
	}

	void playTextAnim()
	{
		//展开内容上移动动画
		GameObject obj = null;
		for (int i = 0; i < m_textControlList.Count; ++ i) {
			obj = m_textControlList[i].gameObject;
			TweenPosition comp = obj.GetComponent<TweenPosition>();
			if (comp != null)
			{
				Vector3 pos = obj.transform.localPosition;
				// Example: with three items and a line height of 32, item 0 moves 64 above the
				// base slot, item 1 moves 32 above it, and item 2, the newest, sits on it.
				pos.y = m_fInitLinePosition.y + (m_textControlList.Count - 1 - i) * m_fLineHeight;
				comp.from = obj.transform.localPosition;
				comp.to = pos;
				comp.Reset();
				comp.Play(true);
			}
		}
	}
	
	//TweenPosition播放结束后由回调函数调用
	public void TextAnimEnd(TweenPosition tp)
	{
		//当前播放完成的动画 的 下一个设置激活
		//例如 A 和 B, A 播放完了 激活 B
		//若只有一个则返回
		ActiveNextItem (tp.gameObject);
	}

	void ActiveNextItem(GameObject item)
	{
		GameObject obj = null;
		// Only the item right after the matching one is activated; the last item has no successor,
		// so nothing changes.
		for (int i = 0; i < m_textControlList.Count; ++ i) {
			obj = m_textControlList[i].gameObject;
			TweenPosition comp = obj.GetComponent<TweenPosition>();
			if (obj == item) {
				int index = i + 1;
				if (index < m_textControlList.Count)
				{
					NGUITools.SetActive(m_textControlList[index].gameObject, true);
					break;
				}
			}
		}
	}

	void updateBGSize()
	{
		float width = 0;
		// Example: two lines give 2 * 32 + 28 = 92.
		float height = m_textControlList.Count * m_fLineHeight + m_fEdgeSizeY;
		GameObject obj = null;
		for (int i = 0; i < m_textControlList.Count; i++) {
			obj = m_textControlList[i].gameObject;
			UILabel label = obj.transform.FindChild(STR_TEXT_NAME).GetComponent<UILabel>();
			if (label != null)
			{
				Vector2 sizeRect = label.font.CalculatePrintedSize(label.text, label.supportEncoding, label.symbolStyle);
				// Width becomes the widest printed label times its x scale, and m_fEdgeSizeX is
				// added below.
				width = System.Math.Max(width, sizeRect.x * label.transform.localScale.x);
			}
		}
        GameObject bgObj = m_controlList[STR_TEXT_BG].gameObject;

        width += m_fEdgeSizeX;
        Vector3 endScale = Vector3.one;
		endScale.x = width;
		endScale.y = bgObj.transform.localScale.y;
		// A background taller than needed shrinks at once, while a shorter one keeps its height
		// and tweens up to the target height.
		if (endScale.y > height)
		{
			endScale.y = height;
		}
		bgObj.transform.localScale = endScale;

		TweenScale comp = bgObj.GetComponent<TweenScale>();
		if (comp != null)
		{
			comp.from = endScale;
			endScale.y = height;
			comp.to = endScale;
			comp.Reset();
			comp.Play(true);
		}
	}

	/// <summary>
	/// Runs only while a single item exists: it hides that item, centres the background at a height
	/// of (32 + 28) / 2 = 30 and grows it from a y scale of 12.
	/// </summary>
	void OpenUITween()
	{
		//否则播放一排item
		if (m_textControlList.Count > 1)
				return;
		//将item隐藏
		NGUITools.SetActive (m_textControlList[0].gameObject, false);
		//设置栏位的缩放动画
		GameObject bgObj = m_controlList[STR_TEXT_BG].gameObject;
		UISlicedSprite slicedSprite = bgObj.GetComponent<UISlicedSprite>();
		if (slicedSprite != null)
		{
			slicedSprite.pivot = UIWidget.Pivot.Center;
			slicedSprite.transform.localPosition = new Vector3(0, (m_fLineHeight + m_fEdgeSizeY) / 2, 0);
		}
		TweenScale comp = bgObj.GetComponent<TweenScale>();
		if (comp != null)
		{
			Vector3 pos = comp.from;
			pos.y = 12;
			comp.from = pos;
			comp.Sample(0.0f, false);
			comp.Reset();
			comp.Play(true);
		}
	}
	/// <summary>
	/// Reverses the opening setup by showing the first item and moving the background pivot back to
	/// the bottom at the origin, so later height tweens in updateBGSize grow upward from there.
	/// </summary>
	void OpenUITweenEnd()
	{
		if (m_textControlList.Count >= 1)
			NGUITools.SetActive(m_textControlList[0].gameObject, true);
		GameObject bgObj = m_controlList[STR_TEXT_BG].gameObject;
		UISlicedSprite slicedSprite = bgObj.GetComponent<UISlicedSprite>();
		if (slicedSprite != null)
		{
			slicedSprite.pivot = UIWidget.Pivot.Bottom;
			slicedSprite.transform.localPosition = new Vector3(0, 0, 0);
		}
	}
}
