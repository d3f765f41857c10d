/*
 * Wraps a command number and its text content into a single-entry hashtable and passes it to
 * YBCommandManager.Query.
 */
using System.Collections;


/// <summary>
/// 服务器协议
/// </summary>
public class WNetMsg{

    static void Send(int cmd, string content)
    {
        Hashtable ha = new Hashtable();
        // The key is "Key_" followed by the command number, so cmd 3 is stored under Key_3.
        ha.Add(string.Format("Key_{0}", cmd), content);
        YBCommandManager.Query(ha);
    }

	public static void SendLogin(string userID , string password)
    {
    }


    public static void OnLoginRes(string data) {
    }
}
