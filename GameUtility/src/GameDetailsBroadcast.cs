/*
 * A pop-up that shows a title and a list of title/content entries, read from static state set by
 * SetGameDetailsBroadcastInfo. CheckGameDetailsBroadcastShow loads the pop-up at most once per
 * info set, only in scene 21 and outside tutorials, and only when the info is marked visible and
 * has a title and at least one entry. The instance draws the entries in Start, plays its scale
 * tween to show and hide, and destroys itself once hidden.
 */
using UnityEngine;

public class DetailsContent
{
	public string strTitle = string.Empty;	
	public string strContent = string.Empty;
}

public class GameDetailsInfo
{
	public DetailsContent[] content;
	public bool bShow = true;
	public string strTitle = string.Empty;
}

public class GameDetailsBroadcastUI : BaseUI {
	public GameObject	_window;
	public UILabel		_labTitle;
	public MessageInfoGrid _grid;

	//check to show this UI
	static private bool m_bCheckShow = false;
	static private GameDetailsInfo m_GameDetailsInfo = new GameDetailsInfo();
	
	public override void Start () {
		base.Start();

		DrawMessage();
		TweenScale ts = _window.GetComponent<TweenScale>();
		if(ts != null)
		{
			ts.Sample(0, false);
			ts.Reset();
		}

		TweenColor tc = _window.GetComponent<TweenColor>();
		if(tc != null)
		{
			tc.Sample(0, false);
			tc.Reset();
		}

		AudioManager.Instance.PlaySound("UI_popup_window");
	}
	
	protected override void setVisible(bool bValue)
	{
		base.setVisible(bValue);
		// Hiding destroys the window, so each showing creates a new instance.
		if(!bValue)
		{
			Destroy(gameObject);
		}
	}
	
	public override bool PlayUIAnim(bool bForward)
	{
		if(!isShow())
			return false;
		
		TweenScale ts = _window.GetComponent<TweenScale>();
		
		if(ts != null)
		{
			ts.Play(bForward);
			return true;
		}
		
		return false;
	}
	
	public override bool isUIAnimCompleted()
	{
		TweenScale ts = _window.GetComponent<TweenScale>();
		
		if(ts != null)
		{
			return !ts.enabled;
		}
		return true;
	}

	public void DrawMessage()
	{
		_grid.Init();
		if(m_GameDetailsInfo == null)
			return;

		_labTitle.text = m_GameDetailsInfo.strTitle;
		if(m_GameDetailsInfo.content != null)
		{
			foreach(DetailsContent content in m_GameDetailsInfo.content)
			{
				if(content != null)
				{
					_grid.Add(content);
				}
			}
		}
	}

	public void OnClick_Close()
	{
		Hide();
	}

	static public void CheckGameDetailsBroadcastShow()
	{
		if(SceneManager.Instance.sceneID != 21)
			return;

		if(m_bCheckShow)
			return;

		// The flag is set before the tutorial and content checks, so a check that fails after this
		// point is not retried until new info is set.
		m_bCheckShow = true;

		if(TutorialManager.Instance.isGuideing())
			return;

		if(m_GameDetailsInfo == null)
			return;

		if(!m_GameDetailsInfo.bShow)
			return;

		if(m_GameDetailsInfo.strTitle == string.Empty)
			return;

		if(m_GameDetailsInfo.content == null || m_GameDetailsInfo.content.Length <= 0)
			return;

		InterfaceManager.Instance.LoadUI("GameDetailsBroadcast", 0);
	}

	static public void SetGameDetailsBroadcastInfo( GameDetailsInfo info )
	{
		m_bCheckShow = false;
		m_GameDetailsInfo = info;
	}
}
