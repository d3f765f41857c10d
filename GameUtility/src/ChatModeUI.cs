/*
 * Chat screen: Start registers it and draws the stored messages, NewMessage appends one entry, and
 * OnClick_Send sends the input text with 0 as the first argument and then clears the box.
 */
using UnityEngine;

public class ChatModeUI : BaseUI
{
    public UIInput _inputBox;
    public MessageInfoGrid _grid;

    public void Start()
    {
        InterfaceManager.Instance._chatModeUI = this;
        DrawMessage();
    }

    public void DrawMessage()
    {
        _grid.Init();
        foreach (ChatInfo info in ChatManager.Instance.getChatInfoList())
        {
            _grid.Add(info);
        }
    }

    public void NewMessage(ChatInfo info)
    {
        _grid.Add(info);
    }

    public void OnClick_Send()
    {
        NetMsg.SendChatRpt(0, _inputBox.text, string.Empty);
        _inputBox.text = string.Empty;
    }
}
