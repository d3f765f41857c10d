/*
 * Gives the game static C# entry points to a native iOS SDK linked into the app under
 * "__Internal". Each public method forwards a single call to one extern function, and Init passes
 * PlatformInterface.APP_ID as the app id.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class IOSInterface
{
    /// === 初始化 ===
    /// appid： 字符串（传的是开发者后台获取到的appid）
    [DllImport("__Internal")]
    private static extern void JGamePlusInterfaceInit(string appid);

    /// === 拉起登陆 ===
    [DllImport("__Internal")]
    private static extern void JGamePlusInterfaceStartLogin();

    /// === 拉起登出 ===
    [DllImport("__Internal")]
    private static extern void JGamePlusInterfaceStartLogout();

    /// === 设置游戏分区
    /// areaid： 字符串（分区值，取决于开发者后台设置的服务器）
    [DllImport("__Internal")]
    private static extern void JGamePlusInterfaceSetGameArea(string areaid);

    /// === 拉起支付
    /// payinfo： 字符串（该字符串是json）
    [DllImport("__Internal")]
    private static extern void JGamePlusInterfacePay(string payinfo);

    /// === 获取SDK版本号
    [DllImport("__Internal")]
    private static extern string JGamePlusInterfaceGetVersion();

    /// === 获取自由内存大小
    [DllImport("__Internal")]
    private static extern double JGamePlusInterfaceGetFreeMemory();



    public static void Init()
    {
        JGamePlusInterfaceInit(PlatformInterface.APP_ID);
    }
    
    /// <summary>
    /// The native value is a double, and the cast to long drops any fraction.
    /// </summary>
    public static long getmem_UNUSED()
    {
        return (long)JGamePlusInterfaceGetFreeMemory();
    }

    public static string GetVersion()
    {
        return JGamePlusInterfaceGetVersion();
    }

    public static void StartLogin()
    {
        JGamePlusInterfaceStartLogin();
    }

    public static void StartLogout()
    {
        JGamePlusInterfaceStartLogout();
    }

    public static void SetGameArea(string arg)
    {
        JGamePlusInterfaceSetGameArea(arg);
    }

    /// <summary>
    /// arg is passed through unchanged, as the JSON text the native pay function expects.
    /// </summary>
    public static void StartPay(string arg)
    {
        JGamePlusInterfacePay(arg);
    }

}
