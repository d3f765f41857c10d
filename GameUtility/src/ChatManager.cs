using System.Collections.Generic;

/// <summary>
/// The chat lines received since Init, oldest first, for the chat screen to draw when it opens.
/// </summary>
public class ChatManager
{
    static ChatManager instance = null;
    public static ChatManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ChatManager();
            }
            return instance;
        }
    }

    List<ChatInfo> m_chatInfoList;

    public bool Init()
    {
        m_chatInfoList = new List<ChatInfo>();
        return true;
    }

    public void AddChatInfo(ChatInfo info)
    {
        m_chatInfoList.Add(info);
    }

    public List<ChatInfo> getChatInfoList()
    {
        return m_chatInfoList;
    }
}
