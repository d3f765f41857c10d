/*
 * Builds the mail list. MailMode clears its grid, sorts the manager's mail records with
 * MailComparer and instantiates one MailInfo row per record. It leaves the grid layout to the next
 * Update. MailComparer puts unread mail before read mail and newer send_time first, with nulls
 * last.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using GameUtility;
using torvaro;

public class MailComparer : IComparer<TableMailInfo>
{
    /// <summary>
    /// For example, an unread mail sent at 100 sorts before a read one sent at 200, and between two
    /// unread mails the one sent at 200 comes first.
    /// </summary>
    public int Compare(TableMailInfo item1, TableMailInfo item2)
    {
        if (item1 == null && item2 == null)
        {
            return 0;
        }
        else if (item1 != null && item2 == null)
        {
            return -1;
        }

        else if (item1 == null && item2 != null)
        {
            return 1;
        }

        else if (!item1.has_read && item2.has_read) //has_read的递后
        {
            return -1;
        }

        else if (item1.has_read && !item2.has_read) //has_read的递后
        {
            return 1;
        }

        else if (item1.send_time > item2.send_time) //越时间最近的,等级越靠进
        {
            return -1;
        }

        else if (item1.send_time < item2.send_time)
        {
            return 1;
        }

        return 0;
    }
}

public class MailMode : BaseUI
{
    public MailDetailInfo _detailInfo;
    public GameObject _mailInfo;
    public UIGrid _grid;

    /// <summary>
    /// Set by DrawMail so the grid is repositioned once in the next Update rather than during the
    /// redraw.
    /// </summary>
    public bool _refreshNext = false;

    public void Start()
    {
        DrawMail();

        InterfaceManager.Instance._mailMode = this;
    }
    public void Refresh()
    {
        DrawMail();
    }

    public void Update() 
    {
        if (_refreshNext)
        {
            _refreshNext = false;
            _grid.Reposition();
        }
    }

    private void DrawMail()
    {
        Clear(_grid.transform);
        List<TableMailInfo> list = MailManager.Instance.getMailInfoList();
        // Sorts in place the list returned by the manager.
        list.Sort(new MailComparer());
        foreach (TableMailInfo info in list)
        {
            Transform t = InterfaceManager.Instance.LoadUI(_mailInfo, _grid.gameObject).transform;
            t.GetComponent<MailInfo>().Init(this, info);
            // Position and scale are reset after parenting, so each row starts neutral before the
            // grid lays it out.
            t.localPosition = Vector3.zero;
            t.localScale = Vector3.one;
        }

        _refreshNext = true;
    }
}
