using UnityEngine;

/// <summary>
/// A list of message rows, one label each, laid out by a table: chat lines coloured by channel
/// and sender (ChatColor), or titled paragraphs.
/// </summary>
public class MessageInfoGrid : MonoBehaviour
{
    public UITable _table;
    public GameObject _info;

    /// <summary>
    /// Empties the list.
    /// </summary>
    public void Init()
    {
        foreach (Transform t in _table.transform)
        {
            Destroy(t.gameObject);
        }
    }

    public void Add(ChatInfo info)
    {
        string color = ChatColor.color_sys;
        if (info.chatType == ChatTypes.chat_public)
        {
            if (info.senderName == Player.Instance.name)
                color = ChatColor.color_my;
            else if (info.vipLevel > 0)
                color = ChatColor.color_public_vip;
            else
                color = ChatColor.color_public;
        }
        AddText(string.Format("{0}{1}:[-] {2}{3}", color, info.senderName, ChatColor.color_white, info.content));
    }

    public void Add(DetailsContent content)
    {
        AddText(content.strTitle + "\n" + content.strContent);
    }

    void AddText(string text)
    {
        GameObject row = InterfaceManager.Instance.LoadUI(_info, _table.gameObject);
        if (row == null)
            return;

        row.GetComponent<UILabel>().text = text;
        _table.Reposition();
    }
}
