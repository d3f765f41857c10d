/*
 * Detail panel for one mail, hidden on wake and filled by Init from a list row and its table
 * record. Init shows each positive currency reward and packs item and general attachments into the
 * _item slots starting at slot 0. It hides empty sections and slots, and it chooses between the
 * get and close buttons based on read state and whether anything is attached. Mail with nothing
 * attached is reported as read as soon as it opens. Otherwise OnClick_GetReward reports the read
 * through the owning MailInfo row and closes the panel.
 */
using UnityEngine;
using GameUtility;
using torvaro;

public class MailDetailInfo : MonoBehaviour
{
    public UILabel _labTitle;
    public UILabel _labContent;
    public UILabel _labYuanBao;
    public UILabel _labAction;
    public UILabel _labGold;
    public UILabel _labCry;

    public UITable _tabData;
    public SimpleCommonControl[] _item;

    public GameObject _btnGet;
    public GameObject _btnClose;
    public UISprite _sprGot;
    public GameObject _objData;
    public GameObject _objItem;

    private TableMailInfo _info;
    private MailInfo _mailInfo;
    /// <summary>
    /// True when the last Init showed at least one currency reward or filled at least one item or
    /// general slot.
    /// </summary>
    private bool m_bHaveAttachment = false;

    public void Awake()
    {
        gameObject.SetActiveRecursively(false);
    }

    public void Init(MailInfo mailInfo, TableMailInfo info)
    {
        // Sections are re-enabled first because a previous Init may have hidden them.
        gameObject.SetActiveRecursively(true);
        if (_objData != null)
        {
            _objData.SetActiveRecursively(true);
        }
        if (_objItem != null)
        {
            _objItem.SetActiveRecursively(true);
        }

        _mailInfo = mailInfo;
        _info = info;
        _labTitle.text = GameConfig.Instance.FilterText(GameUtility.Util.ToUTF8(_info.title));
        _labContent.text = GameConfig.Instance.FilterText(GameUtility.Util.ToUTF8(_info.content));

        // count tallies the currency rewards shown, and only whether it is zero matters later.
        int count = 0;
        // Each currency row is the label's parent, and it is hidden, not just blanked, when the
        // amount is zero or less.
        if (_info.yuanbao > 0)
        {
            count++;
            ((Component)_labYuanBao.transform.parent).gameObject.SetActiveRecursively(true);
            _labYuanBao.text = _info.yuanbao.ToString();
        }
        else
        {
            ((Component)_labYuanBao.transform.parent).gameObject.SetActiveRecursively(false);
        }

        if (_info.action_point > 0)
        {
            count++;
            ((Component)_labAction.transform.parent).gameObject.SetActiveRecursively(true);
            _labAction.text = _info.action_point.ToString();
        }
        else
        {
            ((Component)_labAction.transform.parent).gameObject.SetActiveRecursively(false);
        }

        if (_info.gold > 0)
        {
            count++;
            ((Component)_labGold.transform.parent).gameObject.SetActiveRecursively(true);
            _labGold.text = _info.gold.ToString();
        }
        else
        {
            ((Component)_labGold.transform.parent).gameObject.SetActiveRecursively(false);
        }

        if (_info.crystal > 0)
        {
            count++;
            ((Component)_labCry.transform.parent).gameObject.SetActiveRecursively(true);
            _labCry.text = _info.crystal.ToString();
        }
        else
        {
            ((Component)_labCry.transform.parent).gameObject.SetActiveRecursively(false);
        }

        // The table is repositioned after the rows are toggled, so its layout reflects the rows
        // just shown or hidden.
        if (_tabData!=null) 
        {
            _tabData.Reposition ();
        }

        // index is the next free slot. Only filled attachments advance it, so attachments are
        // packed from slot 0. For example, with items 1 and 3, general 1 and six slots, item 1
        // goes to slot 0, item 3 to slot 1 and the general to slot 2, and the final loop hides
        // slots 3 to 5. The four item checks index _item without a bounds check.
        int index = 0;
        if (_info.item_id1 > 0)
        {
            _item[index].setItem(_info.item_id1, _info.item_level1, _info.item_count1);
            index++;
        }
        else
        {
            ((Component)_item[index]).gameObject.SetActiveRecursively(false);
        }

        if (_info.item_id2 > 0)
        {
            _item[index].setItem(_info.item_id2, _info.item_level2, _info.item_count2);
            index++;
        }
        else
        {
            ((Component)_item[index]).gameObject.SetActiveRecursively(false);
        }

        if (_info.item_id3 > 0)
        {
            _item[index].setItem(_info.item_id3, _info.item_level3, _info.item_count3);
            index++;
        }
        else
        {
            ((Component)_item[index]).gameObject.SetActiveRecursively(false);
        }

        if (_info.item_id4 > 0)
        {
            _item[index].setItem(_info.item_id4, _info.item_level4, _info.item_count4);
            index++;
        }
        else
        {
            ((Component)_item[index]).gameObject.SetActiveRecursively(false);
        }

        // Generals fill the slots after the items and are skipped once no slot remains.
        if (_info.general_id1 > 0 && index < _item.Length)
        {
            _item[index].setGeneral(_info.general_id1, _info.general_level1, _info.general_star1);
            index++;
        }

        if (_info.general_id2 > 0 && index < _item.Length)
        {
            _item[index].setGeneral(_info.general_id2, _info.general_level2, _info.general_star2);
            index++;
        }

        // A whole section is hidden when nothing of its kind is attached.
        if (_objData != null && count <= 0)
        {
            _objData.SetActiveRecursively(false);
        }
        if (_objItem != null && index <= 0)
        {
            _objItem.SetActiveRecursively(false);
        }

        if (index > 0 || count > 0)
        {
            m_bHaveAttachment = true;
        }
        else
        {
            m_bHaveAttachment = false;
        }

        // Read mail shows the got mark only if it has attachments, and it always offers just the
        // close button.
        if (_info.has_read)
        {
            if (m_bHaveAttachment)
            {
                _sprGot.enabled = true;
            }
            
            else
            {
                _sprGot.enabled = false;
            }
			_btnGet.SetActiveRecursively(false);
            _btnClose.SetActiveRecursively(true);
        }

        else
        {
            _sprGot.enabled = false;
            // Unread mail with attachments must be claimed through the get button. Without
            // attachments it gets the close button.
            if (m_bHaveAttachment)
            {
               _btnGet.SetActiveRecursively(true);
               _btnClose.SetActiveRecursively(false);
            }
            else
            {
                  _btnGet.SetActiveRecursively(false);
                _btnClose.SetActiveRecursively(true);
            }
        }

        // Opening a mail with no attachments counts as reading it, so the read is reported right
        // away.
        if (!m_bHaveAttachment)
        {
            ReadMial();
        }


        // Hides every slot after the last filled one.
        for (; index < _item.Length; index++)
        {
            ((Component)_item[index]).gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Only unread mail is reported through the owning row, and the get button is hidden either
    /// way. _info.has_read is not changed here.
    /// </summary>
    public void ReadMial()
    {
        if (!_info.has_read)
        {
            _mailInfo.ReadMail(_info.id);
            _btnGet.SetActiveRecursively(false);
        }
        else
        {
            _btnGet.SetActiveRecursively(false);
        }
    }

    public void OnClick_Close()
    {
        gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Claiming rewards is the read report followed by closing the panel.
    /// </summary>
    public void OnClick_GetReward()
    {
        ReadMial();
        OnClick_Close();
    }
}
