/*
 * Holds one chat message: its channel type, sender name, text and VIP level.
 */
using UnityEngine;

public class ChatInfo  {
    public ChatTypes chatType;
    public string senderName;
    public string content;
    public int vipLevel;
}
