/*
 * Routes game requests such as login, logout, payment, app update, memory queries and extension
 * commands to AndroidInterface or IOSInterface, chosen by Application.platform. On other platforms
 * most calls do nothing, return a default, or act locally. The MonoBehaviour instance provides
 * handlers that each take one string. Most of them parse that string as a JSON object with a
 * numeric "code" field. The handlers end the waiting notice that StartLogin and StartLogout show,
 * update NetworkManager's user info, reload the login scene, or quit the application.
 */
using UnityEngine;
using System;
using GameUtility;

/// <summary>
/// Identifies the distribution channel. APP_ChannelICP holds the current value, and ICP_FL changes
/// login and logout behavior.
/// </summary>
public enum ChannelICP
{
    ICP_NONE = 0,
	ICP_UC = 1,
	ICP_360 = 2,
	ICP_WDJ = 3,
	ICP_DK = 4,
	ICP_MI = 5,
	ICP_FL = 6,
}

public class ChannelICPName
{
    /// <summary>
    /// Maps each channel to a short lowercase tag. ICP_NONE and any value outside the enum both
    /// give "test".
    /// </summary>
    public static string getChannelName(ChannelICP icp)
    {
        switch (icp)
        {
            case ChannelICP.ICP_NONE:
                return "test";
            case ChannelICP.ICP_UC:
                return "uc";
            case ChannelICP.ICP_360:
                return "360";
            case ChannelICP.ICP_WDJ:
                return "wdj";
            case ChannelICP.ICP_DK:
                return "dk";
            case ChannelICP.ICP_MI:
                return "mi";
            case ChannelICP.ICP_FL:
                return "fl";
        }
        return "test";
    }
}

public class PlatformInterface : MonoBehaviour
{
    public static string APP_ID = "YOUR_APP_ID";
    public static string APP_KEY = "YOUR_APP_KEY";

    /// <summary>
    /// Read by StartLogin and StartLogout. Any value except ICP_FL makes them show a waiting notice
    /// after starting the native call.
    /// </summary>
    public static ChannelICP APP_ChannelICP = ChannelICP.ICP_NONE;

    /// <summary>
    /// Unity calls this once on the attached object; the native layer is initialized only on
    /// Android and iOS.
    /// </summary>
    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidInterface.Init();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IOSInterface.Init();
        }
    }


	/// <summary>
	/// On platforms other than Android and iOS this falls back to SystemInfo.systemMemorySize,
	/// which Unity reports in megabytes. ResCacheManager compares this result against fixed
	/// thresholds.
	/// </summary>
	public static long getmem_UNUSED()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			return AndroidInterface.getmem_UNUSED ();
		} 
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return IOSInterface.getmem_UNUSED ();
		} 
		return SystemInfo.systemMemorySize;
	}

	public static string GetAppVersion()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return AndroidInterface.GetApkVersion();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return IOSInterface.GetVersion();
        }
        return string.Empty;
    }

    /// <summary>
    /// Only Android can check for an update; iOS and every other platform report false.
    /// </summary>
    public static bool CheckAppUpdate(int newApkVersionCode)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return AndroidInterface.CheckApkUpdate(newApkVersionCode);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return false;
        }
        return false;
    }

    public static bool StartUpdateApp(string newApkUrl)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return AndroidInterface.StartUpdateApk(newApkUrl);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return false;
        }
        return false;
    }

    public static bool StartUpdateApp_MIROVIA()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return AndroidInterface.StartUpdateApp_SDG();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return false;
        }
        return false;
    }

    /// <summary>
    /// On Android and iOS the login result arrives later through OnLoginCallback, which calls
    /// EndNoticeWaiting. Elsewhere the native step is skipped and the quick login screen is told at
    /// once that login succeeded.
    /// </summary>
    public static void StartLogin()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidInterface.StartLogin();
            if (PlatformInterface.APP_ChannelICP != ChannelICP.ICP_FL)
            {
                InterfaceManager.Instance.NoticeWaiting(13);
            }
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IOSInterface.StartLogin();
            if (PlatformInterface.APP_ChannelICP != ChannelICP.ICP_FL)
            {
                InterfaceManager.Instance.NoticeWaiting(13);
            }
        }
        else
        {
            if (InterfaceManager.Instance.quickLoginUI != null)
            {
                InterfaceManager.Instance.quickLoginUI.OnLoginSucceed();
            }
        }
    }

    /// <summary>
    /// On platforms other than Android and iOS this disconnects and loads the login scene directly.
    /// On mobile, that work waits for OnLogoutCallback.
    /// </summary>
    public static void StartLogout()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidInterface.StartLogout();
            if (PlatformInterface.APP_ChannelICP != ChannelICP.ICP_FL)
            {
                InterfaceManager.Instance.NoticeWaiting(14);
            }
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IOSInterface.StartLogout();
            if (PlatformInterface.APP_ChannelICP != ChannelICP.ICP_FL)
            {
                InterfaceManager.Instance.NoticeWaiting(14);
            }
        }
        else
        {
            NetworkManager.Instance.Disconnect();

            SceneManager.Instance.LoadScene(SceneDefine.Scene_Login, SceneEffect.SceneEffect_FadeInOut_Black);
        }
    }

    public static void SetGameArea(string arg)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidInterface.SetGameArea(arg);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IOSInterface.SetGameArea(arg);
        }
        else
        {
        }
    }

    public static void SetUserInfo(string arg)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidInterface.SetUserInfo(arg);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }            
    }

    /// <summary>
    /// Does nothing outside Android and iOS.
    /// </summary>
    public static void StartPay(string arg)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidInterface.StartPay(arg);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IOSInterface.StartPay(arg);
        }
        else
        {
        }
    }

    /// <summary>
    /// Packs the arguments into one string, so show true with position 3 gives "1,3"; only Android
    /// receives it.
    /// </summary>
    public static void ShowFloatIcon(bool show, int position)
    {
        string strParam = string.Empty;
        strParam = (show ? 1 : 0).ToString() + "," + position.ToString();

        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidInterface.ShowFloatIcon(strParam);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
    }

    /// <summary>
    /// Joins the command and parameter with a semicolon, so command 5 with "abc" gives "5;abc";
    /// only Android receives it.
    /// </summary>
    public static void DoExtend(int command, string param)
    {
        string cmdParam = string.Empty;
        cmdParam = command.ToString() + ";" + param;

        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidInterface.DoExtend(cmdParam);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
    }

    public static void SendMDSEvent(string arg)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidInterface.SendMDSEvent(arg);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
    }

    public void Log(string arg)
    {
        Util.Log(arg);
    }

    public void OnUpdateAppCallback(string arg)
    {
        Util.Log("OnUpdateAppCallback. arg=" + arg);

        // Split always returns at least one element, and the first field must be an integer,
        // otherwise Convert.ToInt32 throws.
        string[] args = arg.Split(',');
        
        if (args.Length <= 0)
        {
            return;
        }

        int opCode = Convert.ToInt32(args[0]);

        // Code 0 finishes the update flow and code 1 only logs. Codes 2, 3, 4 and 6 quit at once,
        // and 5 or any unlisted code is ignored.
        if (opCode == 0)
        {
            Util.Log("UpdateApp code == 0.");
            UpdateData.OnUpdateAppCompleted();
        }
        else if (opCode == 1)
        {
            Util.Log("UpdateApp Start.");
        }
        else if (opCode == 2)
        {
            Util.Log("UpdateApp InsertApp.");
            Application.Quit();
        }
        else if (opCode == 3)
        {
            Util.Log("UpdateApp No Update.");
            Application.Quit();
        }
        else if (opCode == 4)
        {
            Util.Log("UpdateApp Cancel.");
            Application.Quit();    
        }
        else if (opCode == 6)
        {
            Util.Log("UpdateApp Install Cancel.");
            Application.Quit();
        }
        else if (opCode == 7)
        {
            Util.Log("UpdateApp Error.");
            // Blocks the calling thread for 3 seconds before quitting.
            System.Threading.Thread.Sleep(3000);
            Application.Quit();
        }
    }

    /// <summary>
    /// Only logs whether the native SDK initialized; a non-object JSON payload makes the cast
    /// throw.
    /// </summary>
    public void OnInitCallback(string arg)
    {
        Util.Log("OnInitCallback. arg=" + arg);

        Newtonsoft.Json.Linq.JObject args_data = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(arg);
        int code = args_data["code"].ToObject<int>();

        if (code == 0)
        {
            Util.Log("GHome Init Succeed.");
        }
        else
        {
            Util.Log("GHome Init Failed.");
        }
    }

    /// <summary>
    /// Ends the waiting notice first, whatever the result. Code 0 requires data.userid and
    /// data.ticket, while data.phone may be absent and then stays empty. Any other code clears the
    /// stored user info.
    /// </summary>
    public void OnLoginCallback(string arg)
    {
        Util.Log("OnLoginCallback.");

        InterfaceManager.Instance.EndNoticeWaiting();

        Newtonsoft.Json.Linq.JObject args_data = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(arg);
        int code = args_data["code"].ToObject<int>();
        string message = args_data["message"].ToString();

        if (code == 0)
        {
            Util.Log("Login Succeed.");
            string userid = args_data["data"]["userid"].ToString();
            string phone = string.Empty;
            if (args_data["data"]["phone"] != null)
            {
                phone = args_data["data"]["phone"].ToString();
            }
            string ticket = args_data["data"]["ticket"].ToString();
            NetworkManager.Instance.SetUserInfo(userid, phone, ticket);

            if (InterfaceManager.Instance.quickLoginUI != null)
            {
                InterfaceManager.Instance.quickLoginUI.OnLoginSucceed();
            }
        }
        else
        {
            NetworkManager.Instance.SetUserInfo(string.Empty, string.Empty, string.Empty);
            Util.Log("Login Failed. code = " + code + " message = " + message);
        }
    }

    /// <summary>
    /// Only code 0 acts: the session is dropped, the login scene reloads, and the quick login
    /// screen opens and starts a new login.
    /// </summary>
    public void OnLogoutCallback(string arg)
    {
        Util.Log("OnLogoutCallback. arg=" + arg);

        InterfaceManager.Instance.EndNoticeWaiting();

        Newtonsoft.Json.Linq.JObject args_data = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(arg);
        int code = args_data["code"].ToObject<int>();
        if (code == 0)
        {
            NetworkManager.Instance.Disconnect();
            NetworkManager.Instance.SetUserInfo(string.Empty, string.Empty, string.Empty);
            SceneManager.Instance.LoadScene(SceneDefine.Scene_Login, SceneEffect.SceneEffect_FadeInOut_Black);

            if (InterfaceManager.Instance.quickLoginUI != null)
            {
                InterfaceManager.Instance.quickLoginUI.Open();
                InterfaceManager.Instance.quickLoginUI.Login();
            }
        }
    }

    /// <summary>
    /// Code 1 resets the session the same way a successful logout does; other codes are only
    /// logged.
    /// </summary>
    public void OnEventCallback(string arg)
    {
        Util.Log("OnEventCallback. arg=" + arg);

        Newtonsoft.Json.Linq.JObject args_data = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(arg);
        int code = args_data["code"].ToObject<int>();

        if(code == 1)
        {
            NetworkManager.Instance.Disconnect();
            NetworkManager.Instance.SetUserInfo(string.Empty, string.Empty, string.Empty);
            SceneManager.Instance.LoadScene(SceneDefine.Scene_Login, SceneEffect.SceneEffect_FadeInOut_Black);
            if (InterfaceManager.Instance.quickLoginUI != null)
            {
                InterfaceManager.Instance.quickLoginUI.Open();
                InterfaceManager.Instance.quickLoginUI.Login();
            }
        }
    }

    public void OnPayCallback(string arg)
    {
        Util.Log("OnPayCallback. arg=" + arg);
    }

    public void OnConfigurationCallback(string arg)
    {
        Util.Log("OnConfigurationCallback. arg=" + arg);
    }
}
