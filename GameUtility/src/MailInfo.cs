/*
 * One row of the mail list. Init shows the opened or new icon, greys the title for read mail and
 * shows an attachment marker when any reward field is positive. Selecting the row opens the shared
 * detail panel. ReadMail sends the read report and switches the row to its read look.
 */
using UnityEngine;

using GameUtility;
using torvaro;

public class MailInfo : MonoBehaviour
{
    public UISprite _sprIcon;
    public UILabel _labTitle;
    public UISprite _sprHxz;

    TableMailInfo _info;
    MailMode _mailMode;

    public void Init(MailMode mailMode, TableMailInfo info)
    {
        _info = info;
        _mailMode = mailMode;

        if (_info.has_read)
        {
            _sprIcon.spriteName = "icon_mail_open";
            _labTitle.color = new Color(0.67f, 0.67f, 0.67f, 1);
        }
        else
        {
            _sprIcon.spriteName = "icon_mail_new";
            _labTitle.color = Color.white;
        }

        if (_info.gold > 0 || _info.yuanbao > 0 || _info.crystal > 0 || _info.action_point > 0 || _info.item_count1 > 0
            || _info.item_count2 > 0 || _info.item_count3 > 0 || _info.item_count4 > 0 || _info.general_id1 > 0 || _info.general_id2 > 0)
        {
            _sprHxz.enabled = true;
        }
        else
        {
            _sprHxz.enabled = false;
        }

        _labTitle.text = GameConfig.Instance.FilterText(GameUtility.Util.ToUTF8(_info.title));
    }
 

    public void OnClick_Select()
    {
        // Passes this row so the detail panel can call ReadMail back on it.
        _mailMode._detailInfo.Init(this, _info);
    }

    public void ReadMail(int mailID)
    {
        NetMsg.SendReadMailRpt(mailID);
        _sprIcon.spriteName = "icon_mail_open";
        _labTitle.color = new Color(0.67f, 0.67f, 0.67f, 1);
    }
}
