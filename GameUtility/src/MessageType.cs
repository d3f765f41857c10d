/// <summary>
/// stringinfo ids of the notices GameMain.OnError shows for a lost connection.
/// </summary>
public static class MessageType
{
    public const int Disconnect = 8710;
    public const int UserCommand_PutOnIdNot = 8711;
}
