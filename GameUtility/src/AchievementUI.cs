/*
 * Builds the achievement screen. A comparer orders the entries, and a MonoBehaviour splits the
 * player's achievements into four groups, shows one group at a time as rows, and keeps the tab
 * markers and rows up to date. Awake registers the screen with InterfaceManager and sorts entries
 * into lists by GroupID 1 to 4. Start sets up the top bar and the markers, then opens the first
 * tab. A tab click rebuilds the list in a coroutine that destroys the old rows, resets the camera,
 * sorts the group and appends one row per entry. A server update ends the waiting notice and
 * refreshes the matching row and the markers.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Order: nulls last, then claimable before not claimable, then unclaimed before claimed, then
/// ascending ID. For example, a claimable ID 30 sorts before an unclaimable ID 5.
/// </summary>
public class AchievementComparer : IComparer<AchievementInfo>
{
    public AchievementComparer()
    {
    }

    /// <summary>
    /// Claim state is read from Player on every comparison, so the order reflects the moment Sort
    /// runs. Rows are not re-sorted when a single entry is refreshed.
    /// </summary>
    public int Compare(AchievementInfo item1, AchievementInfo item2)
    {
        if(item1 == null && item2 == null)
        {
            return 0;
        }

        if(item1 != null && item2 == null)
        {
            return (-1);
        }
        
        if(item1 == null && item2 != null)
        {
            return 1;
        }

		bool bComplete1 = Player.Instance.PlayerAchievement.CanComplete(item1);
		bool bComplete2 = Player.Instance.PlayerAchievement.CanComplete(item2);
		bool bHavingGet1 = Player.Instance.PlayerAchievement.IsComplete(item1);
		bool bHavingGet2 = Player.Instance.PlayerAchievement.IsComplete(item2);

		if(bComplete1 != bComplete2)
		{
			if(bComplete1 && !bComplete2)
			{
				return (-1);
			}
			else if(!bComplete1 && bComplete2)
			{
				return 1;
			}
		}
		
		if(bHavingGet1 != bHavingGet2)
		{
			if(!bHavingGet1 && bHavingGet2)
			{
				return (-1);
			}
			else if(bHavingGet1 && !bHavingGet2)
			{
				return 1;
			}
		}
		
		if(item1.ID < item2.ID)
		{
			return (-1);
		}
		else if(item1.ID > item2.ID)
		{
			return 1;
		}

		return 0;
    }
}

public class AchievementUI : MonoBehaviour 
{
    public UIGrid AchievementListRoot;
    public GameObject AchievementRecordWidgetPrefab;
    public UIDraggableCamera DraggableCamera;
	public UIImageButton[] _tableButtons;

    /// <summary>
    /// Camera position captured in Awake. It is restored on every rebuild, so each tab starts from
    /// the initial scroll position.
    /// </summary>
    private Vector3 mCameraPos = Vector3.zero;

	/// <summary>
	/// TableOnClick_1 returns early when this already equals Ach_1, so the first build from Start
	/// only happens if the field's default value differs from Ach_1.
	/// </summary>
	private AchTableType mTable;

    /// <summary>
    /// Rows of the current tab in display order. The list is cleared on every rebuild, and
    /// RefreshAchievements searches it by achievement ID.
    /// </summary>
    private List<AchievementRecordUI> mAchievementRecords = new List<AchievementRecordUI>();

    /// <summary>
    /// Filled once in Awake by GroupID, so entries with any other group ID appear on no tab. Each
    /// list is sorted in place whenever its tab is shown.
    /// </summary>
    private List<AchievementInfo> infolist_1 = new List<AchievementInfo>();
    private List<AchievementInfo> infolist_2 = new List<AchievementInfo>();
    private List<AchievementInfo> infolist_3 = new List<AchievementInfo>();
    private List<AchievementInfo> infolist_4 = new List<AchievementInfo>();

    public void Awake()
    {
		InterfaceManager.Instance.achievementUI = this;

        mCameraPos = DraggableCamera.transform.localPosition;

        List<AchievementInfo> infolist = Player.Instance.PlayerAchievement.Get(false);
        AchievementInfo info = null;
		for(int i=0; i<infolist.Count; i++)
		{
            info = infolist[i];

			if(info.GroupID == 1)
			{
				this.infolist_1.Add(info);
			}
			else if(info.GroupID == 2)
			{
				this.infolist_2.Add(info);
			}
			else if(info.GroupID == 3)
			{
				this.infolist_3.Add(info);
			}
			else if(info.GroupID == 4)
			{
				this.infolist_4.Add(info);
			}
		}

    }

    public void Start()
    {
		InterfaceManager.Instance.commonTopUI.Init(new CommonTopUI.OnBtnBackClickDlg(OnBackClick), "chengjiou");
		updatemark();

        // Opens the first tab as if its button had been clicked, which builds the initial list.
        TableOnClick_1(_tableButtons[0].gameObject);
    }

    /// <summary>
    /// 更新列表
    /// </summary>
	private void updateItemList()
    {
        // The running rebuild is stopped first, so that quick tab switches never leave two
        // rebuilds adding rows at once. Both calls use the string overloads, which find the
        // coroutine by name.
        base.StopCoroutine("_updateItemList");
        base.StartCoroutine("_updateItemList");
    }
	
	private IEnumerator _updateItemList ()
	{
        List<AchievementInfo> infolist = null;

        // Maps the selected tab to its group list. An unmatched value leaves the list null, and
        // the old rows are still cleared.
        if (mTable == AchTableType.Ach_1)
		{
			infolist = this.infolist_1;
		}
        else if (mTable == AchTableType.Ach_2)
		{
			infolist = this.infolist_2;
		}
        else if (mTable == AchTableType.Ach_3)
		{
			infolist = this.infolist_3;
		}
        else if (mTable == AchTableType.Ach_4)
		{
			infolist = this.infolist_4;
		}

		// Old rows are destroyed and the record list is cleared, so RefreshAchievements only
		// searches rows of the current tab.
		foreach(Transform tran in AchievementListRoot.transform)
		{
			Destroy(tran.gameObject);
		}
        mAchievementRecords.Clear();

        DraggableCamera.Reset();
        DraggableCamera.transform.localPosition = mCameraPos;

        if (infolist != null)
		{
			infolist.Sort(new AchievementComparer());
			foreach(AchievementInfo info in infolist)
			{
				// Rows are appended one at a time in sorted order through StartCoroutine by name,
				// waiting on each before the next.
				yield return StartCoroutine("AppendRecord",(object)info);
			}
		}
	}


	/// <summary>
    /// 刷新资源消耗提示状态
    /// </summary>
	private void updatemark()
	{
		// Tab indices 0 to 3 map to group lists 1 to 4. The child sprite named SprPoint on each
		// tab button is shown whenever any entry in that group can be claimed. Missing buttons,
		// children or sprites are skipped, and any index above 3 gets a null list, which hides its
		// marker.
		for(int i=0;i<_tableButtons.Length;i++)
		{
            List<AchievementInfo> infolist = null;
			
			if(i==0)
			{
				infolist = this.infolist_1;
			}
			else if(i==1)
			{
				infolist = this.infolist_2;
			}
			else if(i==2)
			{
				infolist = this.infolist_3;
			}
			else if(i==3)
			{
				infolist = this.infolist_4;
			}
			
			UIImageButton uibtn = _tableButtons[i];

            if (uibtn != null)
            {
                Transform markTrans = uibtn.transform.FindChild("SprPoint");
                if ( markTrans != null)
                {
                    UISprite mark = markTrans.GetComponent<UISprite>();

                    if (mark != null)
                    {
                        mark.enabled = IsCanComplete(infolist);
                    }
                }
            }
		}
	}
	
	/// <summary>
	/// Returns true at the first claimable entry. A null or empty list returns false.
	/// </summary>
	private bool IsCanComplete(List<AchievementInfo> infolist ){
		if(infolist == null || infolist.Count <= 0){
			return false;
		}
		
		foreach(AchievementInfo info in infolist)
		{
			if(Player.Instance.PlayerAchievement.CanComplete(info)){
				return true;
			}
		}
		
		return false;
	}



	/// <summary>
    /// 追加记录
    /// </summary>
    private void AppendRecord(AchievementInfo info)
    {
		// Each new row gets a UIDragCamera that points at the shared camera, so dragging a row
		// scrolls the list. The grid is repositioned after every append.
		GameObject obj = Instantiate(AchievementRecordWidgetPrefab) as GameObject;
        obj.AddComponent<UIDragCamera>().draggableCamera = this.DraggableCamera;
        obj.transform.parent = AchievementListRoot.transform;
        obj.transform.localScale = Vector3.one;
        AchievementListRoot.Reposition();

        AchievementRecordUI record = obj.GetComponent<AchievementRecordUI>();
        // Runs on a fresh instance, so the row's first ShowAchievement saves the prefab's own
        // button sprites.
        record.ShowAchievement(info);
        mAchievementRecords.Add(record);
    }



    /// <summary>
    /// 更新中间的那些按钮颜色状态
    /// </summary>
    /// <param name="currentBtn"></param>
    private void updateTableButtons(UIImageButton currentBtn)
    {
        // Every tab except the current one is reset by copying its hover sprite into its normal
        // sprite. The clicked tab has already been given its pressed sprite.
        foreach (UIImageButton button in _tableButtons)
        {
            if (button != currentBtn)
            {
                button.normalSprite = button.hoverSprite;
                button.target.spriteName = button.normalSprite;
            }
        }
    }

    /// <summary>
    /// The four tab handlers differ only in the group they select. Clicking the tab that is already
    /// selected does nothing. Otherwise the clicked button keeps its pressed sprite as its normal
    /// look, the other tabs are reset, and the list is rebuilt.
    /// </summary>
    private void TableOnClick_1(GameObject sender)
    {		
		if(mTable == AchTableType.Ach_1)
		{
			return;
		}
		
        UIImageButton button = sender.GetComponent<UIImageButton>();
		
        button.normalSprite = button.pressedSprite;
        button.target.spriteName = button.normalSprite;
		
        updateTableButtons(button);
		
		this.mTable = AchTableType.Ach_1;
        updateItemList();
    }
	
    private void TableOnClick_2(GameObject sender)
    {		
		if(mTable == AchTableType.Ach_2)
		{
			return;
		}
		
        UIImageButton button = sender.GetComponent<UIImageButton>();
		
        button.normalSprite = button.pressedSprite;
        button.target.spriteName = button.normalSprite;
		
        updateTableButtons(button);
		
		this.mTable = AchTableType.Ach_2;
        updateItemList();
    }
	
    private void TableOnClick_3(GameObject sender)
    {		
		if(mTable == AchTableType.Ach_3)
		{
			return;
		}
		
        UIImageButton button = sender.GetComponent<UIImageButton>();
		
        button.normalSprite = button.pressedSprite;
        button.target.spriteName = button.normalSprite;
		
        updateTableButtons(button);
		
		this.mTable = AchTableType.Ach_3;
        updateItemList();
    }
	
    private void TableOnClick_4(GameObject sender)
    {		
		if(mTable == AchTableType.Ach_4)
		{
			return;
		}
		
        UIImageButton button = sender.GetComponent<UIImageButton>();
		
        button.normalSprite = button.pressedSprite;
        button.target.spriteName = button.normalSprite;
		
        updateTableButtons(button);
		
		this.mTable = AchTableType.Ach_4;
        updateItemList();
    }

    /// <summary>
    /// 返回
    /// </summary>
	public void OnBackClick()
    {
        // The info screen's achievement tip is updated after the scene load is requested, and only
        // when that screen is registered.
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Info);

        if (InterfaceManager.Instance.infoUI != null)
        {
            InterfaceManager.Instance.infoUI.UpdateAchievementTip();
        }
    }


    /// <summary>
    /// 当服务器发来成就更新的信息时呼叫此方法
    /// </summary>
    /// <param name="achievement_id"></param>
    public void OnAchievementUpdateNotify(int achievement_id)
    {
        // 之前弹出了一个帮助去除，等待成就刷新
        InterfaceManager.Instance.EndNoticeWaiting();

        // Only the first row with a matching ID is refreshed, and an entry on another tab changes
        // no row. The markers are still recomputed for every tab.
        RefreshAchievements(achievement_id);
		updatemark();
    }

    /// <summary>
    /// 刷新成就显示状态
    /// </summary>
    /// <param name="achievement_id"></param>
    private void RefreshAchievements(int achievement_id)
    {
        // 当前唯一的那一条
        foreach (var each in mAchievementRecords)
        {
            if (each.AchievementInfo.ID == achievement_id)
            {
                each.Refresh();

                return;
            }
        }
    }
}
