/*
 * Scrolls queued broadcast messages one at a time from x 310 leftward past -310. Messages wait in
 * a static list that outlives any banner instance. NoticeText queues a message and loads the
 * banner when the current scene allows it. playTextAnim takes the head of the list, clones the
 * text template and tweens it left. Update starts the next message once the current one has moved
 * far enough. A banner destroyed mid-scroll puts its message back at the front.
 */
using UnityEngine;
using System.Collections.Generic;

public class NoticeBroadcastInfo
{
	public string strText;
	public Color color;
	public NoticeBroadcastInfo(string text,Color cl)
	{
		strText = text;
		color = cl;
	}
}

public class NoticeBroadcast : BaseUI 
{
	public const string STR_TEXT_NAME = "labText";

    public GameObject m_textItem;
    public GameObject m_textParent;

    GameObject m_curTextItem;
    /// <summary>
    /// Static so queued messages survive the banner being destroyed and reloaded; index 0 is the
    /// next to play.
    /// </summary>
    static List<NoticeBroadcastInfo> m_BroadcastInfoList = new List<NoticeBroadcastInfo>();

    float m_lastCheckTime;

	public override void Awake() 
	{
		base.Awake();

		Clear(m_textParent.transform);
        InterfaceManager.Instance.noticeBroadcastUI = this;
	}


    float m_fStartPosX = 310;
    float m_fEndPosX = -310;

    public override void Start()
    {
        base.Start();
        playTextAnim();
    }

	// Update is called once per frame
	public override void Update () 
	{
        if (!isShow())
            return;

        base.Update();

        if (m_fUpdateTime >= m_lastCheckTime + 0.3f)
        {
            m_lastCheckTime = m_fUpdateTime;
            if (m_curTextItem != null && m_BroadcastInfoList.Count > 0)
            {
                //检查广播是否播放完
                UILabel text = m_curTextItem.transform.FindChild(STR_TEXT_NAME).GetComponent<UILabel>();
                if (text != null)
                {
                    Vector2 relSize = text.relativeSize * text.transform.localScale.x;
                    // The next message starts once the current one is more than its width plus 120
                    // left of 310. A 200-wide label triggers below x -10, while it is still
                    // scrolling toward -526.
                    if (m_curTextItem.transform.localPosition.x < (m_fStartPosX - relSize.x - 120))
                        playTextAnim();
                }
            }
        }
    } 

    public void OnDestroy()
    {
        //保存正在播放中的广播信息
        if(m_curTextItem != null)
        {
            UILabel text = m_curTextItem.transform.FindChild(STR_TEXT_NAME).GetComponent<UILabel>();
            if (text != null)
            {
                Vector2 relSize = text.relativeSize * text.transform.localScale.x;
                // Only a message that has moved less than its width plus 30 is re-queued: a
                // 200-wide label at x 100 is kept since 100 > 80, one at x 50 is dropped. Hide
                // clears m_curTextItem first, so a banner hidden normally re-queues nothing.
                if (m_curTextItem.transform.localPosition.x > (m_fStartPosX - relSize.x - 30))
                {
                    string strNoticeText = text.text;
                    Color noticeColor = text.color;
    
                    m_BroadcastInfoList.Insert(0, new NoticeBroadcastInfo(strNoticeText, noticeColor));
                }
            }
        }
    }

    public override void Show()
    {
        base.Show();
    }
    public override void Hide()
    {
        base.Hide ();
        m_curTextItem = null;
        InterfaceManager.Instance.noticeBroadcastUI = null;
    }

    protected override void setVisible(bool bValue)
    {
        base.setVisible(bValue);

        if (!bValue)
        {
            GameObject.DestroyObject(gameObject);
            InterfaceManager.Instance.noticeBroadcastUI = null;
        }
    }

    static void LoadNoticeBroadcastUI()
    {
        if (InterfaceManager.Instance.noticeBroadcastUI == null)
            InterfaceManager.Instance.LoadRootUI("NoticeBroadcast");
    }

    public static void CheckNoticeBroadcast()
    {
        if (m_BroadcastInfoList != null && m_BroadcastInfoList.Count > 0 && InterfaceManager.Instance.noticeBroadcastUI == null)
            LoadNoticeBroadcastUI();
    }

	public static void NoticeText(string strText, Color color)
	{
		if (strText == string.Empty)
			return ;

        addNoticeText(strText, color);

        // The message is queued in every case; in these scenes the banner is not loaded, and
        // CheckNoticeBroadcast can load it later while the queue is non-empty.
        if (SceneManager.Instance.loading 
        || SceneManager.Instance.isBattleScene()
        || SceneManager.Instance.isLoadingScene()
        || SceneManager.Instance.isInScene(SceneDefine.Scene_Lobby)
        || SceneManager.Instance.isInScene(SceneDefine.Scene_ReadyContrast)
            )
        {        
            return;
        }
        
		if (InterfaceManager.Instance.noticeBroadcastUI == null)
			LoadNoticeBroadcastUI();
	}

    public static void addNoticeText(string strText, Color color)
    {
        m_BroadcastInfoList.Add(new NoticeBroadcastInfo(strText, color));
    }

    void playTextAnim()
    {
        if (m_BroadcastInfoList.Count <= 0)
        {
            Hide ();
            return;
        }
        NoticeBroadcastInfo noticeInfo = m_BroadcastInfoList[0];
        m_BroadcastInfoList.RemoveAt(0);

        Vector3 pos = m_textItem.transform.localPosition;

        GameObject item = Instantiate(m_textItem) as GameObject;
        item.transform.parent = m_textParent.transform;
        item.transform.localPosition = new Vector3(m_fStartPosX, pos.y, pos.z);
        item.transform.localScale = Vector3.one;
        item.transform.localRotation = Quaternion.identity;

        m_curTextItem = item;
        Vector2 relSize = Vector2.one;
        UILabel tempLabel = item.transform.FindChild(STR_TEXT_NAME).GetComponent<UILabel>();
        if (tempLabel != null)
        {
            tempLabel.text = noticeInfo.strText;
            tempLabel.color = noticeInfo.color;
            relSize = tempLabel.relativeSize * tempLabel.transform.localScale.x;
        }

        TweenPosition twPos = item.GetComponent<TweenPosition>();
        if (twPos != null)
        {
            Vector3 newPos = twPos.transform.localPosition;
            // The end x is past -310 by the label width plus 16, and the duration divides 620 plus
            // the width by 99: a 200-wide label moves from 310 to -526 over 820 / 99, about 8.3
            // seconds.
            newPos.x = m_fEndPosX - relSize.x - 16;
            twPos.from = twPos.transform.localPosition;
            twPos.to = newPos;
            twPos.duration = (m_fStartPosX - m_fEndPosX + relSize.x) / 99;
            twPos.eventReceiver = gameObject;
            twPos.callWhenFinished = "TextAnimEnd";
            twPos.Reset();
            twPos.Play(true);
        }
    }

    public void TextAnimEnd(TweenPosition tp)
    {
        Destroy(tp.gameObject);
        
        // Each finished item is destroyed. The banner hides only when the queue is empty and the
        // finished item is the current one, so an earlier message ending while a later one still
        // scrolls does not close it.
        if(m_BroadcastInfoList.Count <= 0 
            && m_curTextItem != null
            && m_curTextItem == tp.gameObject)
        {
            Hide ();
        }
    }
}
