/*
 * Bridges the game to Android Java code through Unity's JNI wrappers. Init must run first: it
 * picks an interface class name from the app's channel, caches the Unity player class, the
 * channel's interface class and the current activity, and then calls InitGamePlus. Each public
 * method forwards to one of the private Call helpers, which invoke a named Java method. While the
 * cached object is still null, these helpers do nothing or return the type's default.
 */
using UnityEngine;

public class AndroidInterface
{
    /// <summary>
    /// Unity's player class; it is read once in Init to fetch the current activity.
    /// </summary>
    private static AndroidJavaClass mUnityPlayerJC = null;
    /// <summary>
    /// The channel-specific interface class; only the Call_Interface helpers use it.
    /// </summary>
    private static AndroidJavaClass mUnityInterfaceJC = null;
    #region char
    private static AndroidJavaObject mCurrentActivity = null;

    public static void Init()
    {
        // Base package name. The channel branches below append a suffix, and any other channel
        // keeps the base, so the class loaded is base plus suffix plus .UnityInterface.
        string strClassName = "com.vallevio.sanguo";
        if (PlatformInterface.APP_ChannelICP == ChannelICP.ICP_360)
        {// 360
            strClassName += ".qihoo";
        }
        else if (PlatformInterface.APP_ChannelICP == ChannelICP.ICP_MI)
        {// 小米
            strClassName += ".mi";
        }
        else if (PlatformInterface.APP_ChannelICP == ChannelICP.ICP_UC)
        {// uc  
            strClassName += ".uc";
        }
        else if (PlatformInterface.APP_ChannelICP == ChannelICP.ICP_WDJ)
        {// 豌豆荚  
            strClassName += ".wdj";
        }
        else if (PlatformInterface.APP_ChannelICP == ChannelICP.ICP_DK)
        {// 百度多酷 
            strClassName += ".bd";
        }
        else if (PlatformInterface.APP_ChannelICP == ChannelICP.ICP_FL)
        {// 飞流 
            strClassName += ".fl";
        }

		mUnityPlayerJC = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mUnityInterfaceJC = new AndroidJavaClass(strClassName + ".UnityInterface");
        // Every Call helper targets this activity, so it must be set before any public method has
        // an effect.
        mCurrentActivity = mUnityPlayerJC.GetStatic<AndroidJavaObject>("currentActivity");
        InitGamePlus();
    }

    #region androidjavaobject

    /// <summary>
    /// Calls a void Java method on the activity and passes the string only when it is non-null, so
    /// a null arg selects the no-argument Java method.
    /// </summary>
    private static void Call(string method, string arg = null)
    {
        if (null != mCurrentActivity)
        {
            if (arg != null)
                mCurrentActivity.Call(method, arg);
            else
                mCurrentActivity.Call(method);
        }
    }
    /// <summary>
    /// Typed variant; before Init it returns default(T), for example 0 for int or null for string.
    /// </summary>
    private static T Call<T>(string method, string arg = null)
    {
        if (null != mCurrentActivity)
        {
            if (arg != null)
                return mCurrentActivity.Call<T>(method, arg);
            else
                return mCurrentActivity.Call<T>(method);
        }

        return default(T);
    }

    /// <summary>
    /// Same pattern as Call, but invokes a static method on the channel interface class.
    /// </summary>
    private static void Call_Interface(string method, string arg = null)
    {
        if (null != mUnityInterfaceJC)
        {
            if (arg != null)
                mUnityInterfaceJC.CallStatic(method, arg);
            else
                mUnityInterfaceJC.CallStatic(method);
        }
    }
    private static T Call_Interface<T>(string method, string arg = null)
    {
        if (null != mUnityInterfaceJC)
        {
            if (arg != null)
                return mUnityInterfaceJC.CallStatic<T>(method, arg);
            else
                return mUnityInterfaceJC.CallStatic<T>(method);
        }

        return default(T);
    }

    #endregion

    //初始化GamePlus，需要 APPID
    public static void InitGamePlus()
    {
        // Sends the app ID as the single string argument.
        Call("InitGamePlus", PlatformInterface.APP_ID);
    }

    // 获取ram
    public static long getmem_UNUSED()
    {
        long val = Call<long>("getmem_UNUSED");
        return val / 1024;
    }

    // 获取apk版本信息
    public static string GetApkVersion()
    {
        return Call<string>("GetApkVersion");
    }

    // 检测apk升级
    public static bool CheckApkUpdate(int newApkVersionCode)
    {
        // Compares the installed version code with the given one: with 12 installed, 13 returns
        // true, while 12 or lower returns false.
        int oldApkVersionCode = Call<int>("GetApkVersionCode");
        if (oldApkVersionCode >= newApkVersionCode)
        {
            return false;
        }
        return true;
    }

    // 开始升级apk
    public static bool StartUpdateApk(string newApkUrl)
    {
        int ret = Call<int>("StartUpdateActivity", newApkUrl);
        // The Java side reports success as 1; any other value, including the default 0 before
        // Init, counts as failure.
        return ret == 1;
    }

    // 开始升级apk--杀掉再更新
    public static bool StartUpdateApp_SDG()
    {
        int ret = Call<int>("StartUpdateApp_SDG");
        return ret == 1;
    }

    // 开始登录
    public static void StartLogin()
    {
        Call("StartLogin");
    }
    // 开始账号注销
    public static void StartLogout()
    {
        Call("StartLogout");
    }

    // 设置当前的游戏区
    public static void SetGameArea(string arg)
    {
        Call("SetGameArea", arg);
    }

    // 设置用户信息
    public static void SetUserInfo(string arg)
    {
        Call("SetUserInfo", arg);
    }
    // 开始支付
    public static void StartPay(string arg)
    {
        Call("StartPay", arg);
    }
    // 打开关闭浮动icon
    public static void ShowFloatIcon(string arg)
    {
        Call("ShowFloatIcon", arg);
    }

    public static void DoExtend(string arg)
    {
        Call("DoExtend", arg);
    }
    // 发送MDS事件报告
    public static void SendMDSEvent(string arg)
    {
        Call("SendMDSEvent", arg);
    }
    #endregion
}
