/*
 * Runs the startup update check. It loads a JSON start file, either from local streaming assets
 * or, when GameMain.UseGamePlusLogin is set, by download followed by a plain-text list of file
 * versions, and reports the outcome to UpdateData.OnDownloadUpdateInfoCompleted. The start file
 * supplies the app package info, the data base URL and naming mode, an optional notice and a
 * server list. The downloaded version list is compared with the local version.ini to choose files
 * to fetch, and that file is rewritten as downloads finish. The area-info web request replaces the
 * server list, from which the current game area is chosen and handed to NetworkManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Package data read from the "app" section of the start file; each field keeps its empty default
/// when the section or an optional key is absent.
/// </summary>
public class app_info
{
    public int versionCode;
    public string name = string.Empty;
    public string version = string.Empty;
    public string appurl = string.Empty;
    public string payNotifyUrl = string.Empty;

    /// <summary>
    /// Joins a base and the package name: with appurl "dir/" and name "g.apk" the result is
    /// "dir/g.apk". A null or empty appurl falls back to DOWNLOAD_PATH as the base.
    /// </summary>
    public string url
    {
        get
        {
            if (appurl == null || appurl == string.Empty)
            {
                return AutoUpdateManager.DOWNLOAD_PATH + name;
            }

            return appurl + name;
        }
    }
}

/// <summary>
/// One entry of a version list: a relative data file name and its version text, both trimmed by the
/// parser before they reach this constructor.
/// </summary>
public class update_file_info
{
    public string fileName;
    public string fileVersion;

    public update_file_info(string _name, string _version)
    {
        fileName = _name;
        fileVersion = _version;
    }

    /// <summary>
    /// Download address of the file under DataUrl. When the start file set md5filename, the version
    /// is spliced into the name: the TrimFileExt text, then "_" and fileVersion, then "." and the
    /// GetFileExt text. Otherwise the plain name is appended.
    /// </summary>
    public string url
    {
        get
        {
            if (AutoUpdateManager.Instance.IsMd5FileName)
            {
                string name = GameUtility.Util.TrimFileExt(fileName);
                string ext = GameUtility.Util.GetFileExt(fileName);
                name = name + "_" + fileVersion + "." + ext;

                return AutoUpdateManager.Instance.DataUrl + name;
            }

            return AutoUpdateManager.Instance.DataUrl + fileName;
        }
    }
}

// 服务器信息
public class server_info
{
    /// <summary>
    /// For start-file servers this is the 1-based position in the file; for area-info servers it is
    /// server_order. ServerComparer sorts on it.
    /// </summary>
    public int order;
    public int serverNo;
    public string serverName;
    public string serverIP;
    public int serverPort;
    public SERVER_STATE state;
    public SERVER_LABEL label;
    public bool selected;		// 是否选中()是否推荐 
}

/// <summary>
/// Sorts servers by ascending order, with null entries after all non-null ones. Equal orders
/// compare as 0, and List.Sort is not stable, so such servers may swap places.
/// </summary>
public class ServerComparer : IComparer<server_info>
{
    public int Compare(server_info item1, server_info item2)
    {
        if (item1 == null && item2 == null)
        {
            return 0;
        }

        //空值排后面
        if (item1 != null && item2 == null)
        {
            return -1;
        }
        if (item1 == null && item2 != null)
        {
            return 1;
        }

        if (item1.order < item2.order)
        {
            return -1;
        }
        else if (item1.order > item2.order)
        {
            return 1;
        }


        return 0;
    }
}

public class AutoUpdateManager
{ 
    /// <summary>
    /// Created when the class is first used. update_file_info.url reads DataUrl and IsMd5FileName
    /// through Instance, so those values come from whatever start file this instance last parsed.
    /// </summary>
    private static AutoUpdateManager instance = new AutoUpdateManager();
    public static AutoUpdateManager Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Base for the start file, the default version file, data files, and the app package when no
    /// url is given. It is static and writable, so a change affects every URL built afterwards.
    /// </summary>
    public static string DOWNLOAD_PATH = @"http://update.example/demo/999/";
    public static string AREA_INFO_URL = @"http://area.example/merchant/queryAreaInfo";

    public const string START_FILE_NAME = @"start.ini";
    public const string VERSION_FILE_NAME = @"version.ini";

    /// <summary>
    /// These stay empty until parseStartText reads the "data" section; the DataUrl and VersionFile
    /// properties fall back to defaults while they are empty.
    /// </summary>
    private string mDataUrl = string.Empty;
    private string mVersionFile = string.Empty;
    private bool mIsMd5FileName = false;

    private app_info mAppInfo = new app_info();

    private string mStartText;
    private string mVersionText;

    /// <summary>
    /// File name to version maps: m_localFileList mirrors version.ini in the data folder, and
    /// m_updateFileList holds the downloaded list. Both are null until Init runs.
    /// </summary>
    private Dictionary<string, update_file_info> m_localFileList;
    private Dictionary<string, update_file_info> m_updateFileList;

    /// <summary>
    /// Start-file servers are appended to this list without clearing it; area-info replies clear it
    /// first. Every lookup by area id scans it in order.
    /// </summary>
    private List<server_info> m_serverList = new List<server_info>();
    private int m_GameAreaID;

    /// <summary>
    /// Must run before parseVersionText, getDownloadFileList, CheckDataUpdate or
    /// UpdateDataFileCompleted, which all index these dictionaries. Calling it again discards both
    /// lists.
    /// </summary>
    public void Init()
    {
        m_localFileList = new Dictionary<string, update_file_info>();
        m_updateFileList = new Dictionary<string, update_file_info>();
    }

    //-------------------------------------------------------------------------

    public string START_URL
    {
        get
        {
            return DOWNLOAD_PATH + START_FILE_NAME;
        }
    }

    /// <summary>
    /// parseStartText may replace the version file name, so read this only after the start file has
    /// been parsed.
    /// </summary>
    public string VERSION_URL
    {
        get
        {
            return DOWNLOAD_PATH + this.VersionFile;
        }
    }

    public string DataUrl
    {
        get
        {
            if (mDataUrl == null || mDataUrl == string.Empty)
            {
                return DOWNLOAD_PATH;
            }
            return mDataUrl;
        }
    }

    public string VersionFile
    {
        get
        {
            if (mVersionFile == null || mVersionFile == string.Empty)
            {
                return VERSION_FILE_NAME;
            }

            return mVersionFile;
        }
    }

    public bool IsMd5FileName
    {
        get
        {
            return mIsMd5FileName;
        }
    }

    //-------------------------------------------------------------------------

    public bool DownloadUpdateInfo()
    {

        // Without GameMain.UseGamePlusLogin the start file is read synchronously and success is
        // reported at once. No version file is fetched, so m_updateFileList stays empty and
        // CheckDataUpdate finds nothing. Otherwise the return value only says whether the download
        // started; the result arrives later through the callbacks.
        if (!GameMain.UseGamePlusLogin)
        {
            string url = GameFile.getStreamingAssetsPath() + START_FILE_NAME;
            StreamReader reader = GameFile.OpenRead(url);
            mStartText = reader.ReadToEnd();
            reader.Close();
            parseStartText();

            DownloadUpdateInfoCompleted();
            return true;
        }
        else
        {
            return GameFile.wwwloadfiles(new string[] { START_URL },
                new MainStaticOjbect.LoadFileArrayDelegate(OnLoadStartFileCompleted));
        }
    }

    /// <summary>
    /// On success this parses the text and chains the version file request, so completion is then
    /// reported by OnLoadVersionFileCompleted. A null array, an empty array or an entry with an
    /// error is reported as failure here.
    /// </summary>
    void OnLoadStartFileCompleted(WWW[] wwws)
    {
        bool downloadError = false;
        if (wwws == null)
        {
            downloadError = true;
        }
        else if (wwws.Length >= 1 && wwws[0] != null && wwws[0].error == null)
        {
            mStartText = GameUtility.Util.GetUTF8String(wwws[0].bytes);
            parseStartText();

            // Must follow parseStartText, because the version file name and DataUrl may come from
            // the start file.
            this.DownloadVersionFile();
        }
        else
        {
            downloadError = true;
        }

        if (downloadError)
        {
            GameUtility.Util.Log("下载文件失败:" + START_FILE_NAME);
            this.DownloadUpdateInfoCompleted(downloadError);
        }
    }

    private void DownloadVersionFile()
    {
        // If the request cannot be started no callback will come, so failure is reported here to
        // keep the caller from waiting forever.
        if (!GameFile.wwwloadfiles(new string[] { VERSION_URL },
                            new MainStaticOjbect.LoadFileArrayDelegate(OnLoadVersionFileCompleted)))
        {
            DownloadUpdateInfoCompleted(true);
        }
    }

    /// <summary>
    /// Last step of the download path. It reports the result whichever branch is taken, after
    /// logging the file name on failure.
    /// </summary>
    private void OnLoadVersionFileCompleted(WWW[] wwws)
    {
        bool downloadError = false;
        if (wwws == null)
        {
            downloadError = true;
        }
        else if (wwws.Length >= 1 && wwws[0] != null && wwws[0].error == null)
        {
			mVersionText = GameUtility.Util.GetUTF8String(wwws[0].bytes);
            parseVersionText();
        }
        else
        {
            downloadError = true;
        }

        if (downloadError)
        {
            GameUtility.Util.Log("下载文件失败:" + VersionFile);
        }


        this.DownloadUpdateInfoCompleted(downloadError);
    }

    /// <summary>
    /// Turns the error flag into the success flag UpdateData expects. The default argument lets the
    /// synchronous path report success.
    /// </summary>
    private void DownloadUpdateInfoCompleted(bool downloadError = false)
    {
        UpdateData.OnDownloadUpdateInfoCompleted(!downloadError);
    }

    //-------------------------------------------------------------------------

    private void parseStartText()
    {
        // Expects a JSON object with optional sections "app", "data", "notice" and "serverlist"; a
        // null or empty text leaves every earlier value in place. Inside "app", the name, version
        // and versioncode keys are required, while url and pay_url are optional.
        if (mStartText == null || mStartText == string.Empty)
        {
            return;
        }

        JObject jsonStart = (JObject)JsonConvert.DeserializeObject(mStartText);
        if (jsonStart.Property("app") != null)
        {
            mAppInfo.name = jsonStart["app"]["name"].ToString();
            mAppInfo.version = jsonStart["app"]["version"].ToString();
            mAppInfo.versionCode = jsonStart["app"]["versioncode"].ToObject<int>();
            if (jsonStart["app"].SelectToken("url") != null)
            {
                mAppInfo.appurl = jsonStart["app"]["url"].ToString();
            }
            if (jsonStart["app"].SelectToken("pay_url") != null)
            {
                mAppInfo.payNotifyUrl = jsonStart["app"]["pay_url"].ToString();
            }

        }

        if (jsonStart.Property("data") != null)
        {
            // Every key here is optional. md5filename switches update_file_info.url to versioned
            // names, versionfile renames the list fetched through VERSION_URL, and url replaces
            // DOWNLOAD_PATH as DataUrl.
            if (jsonStart["data"].SelectToken("md5filename") != null)
            {
                mIsMd5FileName = jsonStart["data"]["md5filename"].ToObject<bool>();
            }

            if (jsonStart["data"].SelectToken("versionfile") != null)
            {
                mVersionFile = jsonStart["data"]["versionfile"].ToString();
            }

            if (jsonStart["data"].SelectToken("url") != null)
            {
                mDataUrl = jsonStart["data"]["url"].ToString();
            }
        }

        if (jsonStart.Property("notice") != null)
        {
            // When the section exists, a notice is passed to GameDetailsBroadcastUI even if it has
            // none of show, title or content; in that case it carries the defaults of
            // GameDetailsInfo.
            GameDetailsInfo detailsItem = new GameDetailsInfo();

            if (jsonStart["notice"].SelectToken("show") != null)
            {
                detailsItem.bShow = jsonStart["notice"]["show"].ToObject<bool>();
            }

            if (jsonStart["notice"].SelectToken("title") != null)
            {
                detailsItem.strTitle = jsonStart["notice"]["title"].ToString();
            }

            if (jsonStart["notice"].SelectToken("content") != null)
            {
                // The content token is turned into text and parsed again, so it may be either a
                // JSON array or a string holding one. Each item needs sub_title and sub_content.
                JArray item_json = (JArray)JsonConvert.DeserializeObject(jsonStart["notice"]["content"].ToString());
                if (item_json.Count > 0)
                {
                    detailsItem.content = new DetailsContent[item_json.Count];
                    for (int i = 0; i < item_json.Count; ++i)
                    {
                        detailsItem.content[i] = new DetailsContent();
                        detailsItem.content[i].strTitle = item_json[i]["sub_title"].ToString();
                        detailsItem.content[i].strContent = item_json[i]["sub_content"].ToString();
                    }
                }
            }
            GameDetailsBroadcastUI.SetGameDetailsBroadcastInfo(detailsItem);
        }

        if (jsonStart.Property("serverlist") != null)
        {
            // Parsed the same way as content. Entries are appended in file order, and order = i +
            // 1 keeps that order for sorting.
            JArray jsonServerList = (JArray)JsonConvert.DeserializeObject(jsonStart["serverlist"].ToString());
            for (int i = 0; i < jsonServerList.Count; i++)
            {
                server_info new_item = new server_info();

                new_item.order = i + 1;
                new_item.serverNo = jsonServerList[i]["server"]["no"].ToObject<int>();
                new_item.serverName = jsonServerList[i]["server"]["name"].ToString();

                string addr = jsonServerList[i]["server"]["address"].ToString();
                // The address must be "host:port". Any other number of colon-separated parts
                // leaves serverIP null and serverPort 0.
                string[] tempStrings = addr.Split(':');
                if (tempStrings.Length == 2)
                {
                    new_item.serverIP = tempStrings[0];
                    new_item.serverPort = Convert.ToInt32(tempStrings[1]);
                }

                string status = jsonServerList[i]["server"]["status"].ToString();
                // Status holds two integers: "2,1" gives state cast from 2 and label cast from 1.
                // Any other shape leaves both at their zero values.
                tempStrings = status.Split(',');
                if (tempStrings.Length == 2)
                {
                    new_item.state = (SERVER_STATE)(Convert.ToInt32(tempStrings[0]));
                    new_item.label = (SERVER_LABEL)(Convert.ToInt32(tempStrings[1]));
                }

                new_item.selected = jsonServerList[i]["server"]["selected"].ToObject<bool>();

                m_serverList.Add(new_item);
            }
        }

        return;
    }

    private void parseVersionText()
    {
        if (mVersionText == null)
        {
            return;
        }

        string line;
        StreamReader reader = new StreamReader(new MemoryStream(System.Text.Encoding.Default.GetBytes(mVersionText)));
        if (reader != null)
        {
            while ((line = reader.ReadLine()) != null)
            {
                // Each line is "name:version". Only the first two colon-separated parts are used,
                // and lines with no colon are skipped.
                string[] result = line.Split(':');
                if (result.Length >= 2)
                {
                    string fileName = result[0];
                    string fileVersion = result[1];

                    // An empty array makes TrimStart and TrimEnd strip white space. The
                    // "name\t:\tversion" lines written by UpdateDataFileCompleted therefore read
                    // back as "name" and "version".
                    fileName = fileName.TrimStart(new char[] { });
                    fileName = fileName.TrimEnd(new char[] { });
                    fileVersion = fileVersion.TrimStart(new char[] { });
                    fileVersion = fileVersion.TrimEnd(new char[] { });

                    // Names that would resolve outside the data folder, such as "../x", are logged
                    // and kept out of the update list.
                    if (!isInDataPath(fileName))
                    {
                        GameUtility.Util.Log("Invalid data file name:" + fileName);
                        continue;
                    }

                    // If a name repeats, the version from the last line wins.
                    m_updateFileList[fileName] = new update_file_info(fileName, fileVersion);
                }
            }
            reader.Close();
        }

        // The local list is read from version.ini in the data folder, whatever name the start file
        // gave the remote list. When that file is missing the local list stays empty, so every
        // remote file counts as needed.
        string file = GameFile.getExtendAssetsDataPath() + VERSION_FILE_NAME;
        if (System.IO.File.Exists(file))
        {
            try
            {
                StreamReader reader_data = GameFile.OpenRead(file);
                if (reader_data != null)
                {
                    while ((line = reader_data.ReadLine()) != null)
                    {
                        string[] result = line.Split(':');
                        if (result.Length >= 2)
                        {
                            string fileName = result[0];
                            string fileVersion = result[1];

                            fileName = fileName.TrimStart(new char[] { });
                            fileName = fileName.TrimEnd(new char[] { });
                            fileVersion = fileVersion.TrimStart(new char[] { });
                            fileVersion = fileVersion.TrimEnd(new char[] { });

                            m_localFileList[fileName] = new update_file_info(fileName, fileVersion);
                        }
                    }
                    reader_data.Close();
                }
            }
            catch (Exception e)
            {
                // Read errors are logged, and entries read before the failure are kept.
                GameUtility.Util.Log("The file could not be read:" + file);
                GameUtility.Util.Log(e.ToString());
            }
        }
    }

    /// <summary>
    /// Checks that fileName, resolved against the data folder, still lies under it. With base
    /// "/d/data/" and "../x.ab" the full path is "/d/x.ab", outside "/d/data/", so the result is
    /// false. The separator added to root stops "/d/database" from matching "/d/data". A non-empty
    /// base is joined by plain concatenation, so it must end in a separator or every name is
    /// rejected. An empty base means the current directory, and unresolvable paths give false.
    /// </summary>
    private static bool isInDataPath(string fileName)
    {
        try
        {
            string basePath = GameFile.getExtendAssetsDataPath() ?? string.Empty;
            string root = Path.GetFullPath(basePath.Length == 0 ? "." : basePath);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(basePath.Length == 0 ? Path.Combine(root, fileName) : basePath + fileName);
            return full.StartsWith(root, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Requests this app and user's server list from the area-info service. The list is cleared
    /// before the request, so it is empty while waiting and after a failed request. The waiting
    /// notice shown here is ended in the callback.
    /// </summary>
    public void RequestAreaInfo()
    {
        string appId = PlatformInterface.APP_ID;
        string userId = NetworkManager.Instance.userid;
        string strPost = "?appId=" + appId + "&mid=" + userId + "&agent=0";
        string uriString = AREA_INFO_URL + strPost;
        GameUtility.Util.Log("RequestAreaInfo: url=" + uriString);

        InterfaceManager.Instance.NoticeWaiting(15, 0.3f, -1);
        m_serverList.Clear();
        GameFile.wwwloadfile(uriString, new MainStaticOjbect.LoadFileDelegate(OnRequestAreaInfoCompleted));
    }

    /// <summary>
    /// Ends the waiting notice and tells quickLoginUI, when present, whether the request itself
    /// failed. A reply with a nonzero return_code does not count as an error here: it only shows
    /// its message and leaves the list empty.
    /// </summary>
    void OnRequestAreaInfoCompleted(WWW www)
    {
        GameUtility.Util.Log("OnRequestAreaInfoCompleted.");
        InterfaceManager.Instance.EndNoticeWaiting();
        bool error = false;
        if (www == null || www.error != null)
        {
            GameUtility.Util.Log("OnRequestAreaInfoCompleted error.");
            if (www != null && www.error != null)
                GameUtility.Util.Log(www.error);
            error = true;
        }
        else
        {
            parseAreaInfoText(www.text);
        }

        if (InterfaceManager.Instance.quickLoginUI != null)
        {
            InterfaceManager.Instance.quickLoginUI.OnRequestAreaCompleted(error);
        }
    }

    private void parseAreaInfoText(string areaText)
    {
        if (areaText == null || areaText == string.Empty)
        {
            return;
        }
        m_serverList.Clear();

        // A missing return_code counts as 0, meaning success. A nonzero code shows return_message,
        // if present, and returns with the list already cleared.
        JObject jsonArea = (JObject)JsonConvert.DeserializeObject(areaText);

        int returnCode = 0;
        if (jsonArea.Property("return_code") != null)
        {
            returnCode = jsonArea["return_code"].ToObject<int>();
        }
        if (returnCode != 0)
        {
            if (jsonArea.Property("return_message") != null)
            {
                string returnMessage = jsonArea["return_message"].ToString();
                InterfaceManager.Instance.NoticeMessage(returnMessage);
            }
            return;
        }

        if (jsonArea.Property("data") == null)
        {
            return;
        }

        // Each entry needs server_order, area_code, name, server_addr, status1, status2 and
        // default_addr. An empty status1 gives SERVER_STATE.Fluent, and an empty status2 gives
        // SERVER_LABEL.Recommend.
        if (jsonArea["data"].SelectToken("areaInfo") != null)
        {
            JArray jsonServerList = (JArray)JsonConvert.DeserializeObject(jsonArea["data"]["areaInfo"].ToString());

            for (int i = 0; i < jsonServerList.Count; i++)
            {
                server_info new_item = new server_info();

                new_item.order = jsonServerList[i]["server_order"].ToObject<int>();

                new_item.serverNo = jsonServerList[i]["area_code"].ToObject<int>();
                new_item.serverName = jsonServerList[i]["name"].ToString();

                string addr = jsonServerList[i]["server_addr"].ToString();
                string[] tempStrings = addr.Split(':');
                if (tempStrings.Length == 2)
                {
                    new_item.serverIP = tempStrings[0];
                    new_item.serverPort = System.Convert.ToInt32(tempStrings[1]);
                }

                string stateId_1 = jsonServerList[i]["status1"].ToString();
                string stateId_2 = jsonServerList[i]["status2"].ToString();
                if (stateId_1 == string.Empty)
                {
                    new_item.state = SERVER_STATE.Fluent;
                }
                else
                {
                    new_item.state = (SERVER_STATE)(System.Convert.ToInt32(stateId_1));
                }

                if (stateId_2 == string.Empty)
                {
                    new_item.label = SERVER_LABEL.Recommend;
                }
                else
                {
                    new_item.label = (SERVER_LABEL)(System.Convert.ToInt32(stateId_2));
                }


                string default_addr_id = jsonServerList[i]["default_addr"].ToString();
                if (default_addr_id == string.Empty)
                {
                    new_item.selected = false;
                }
                else
                {
                    // "0" gives false and any other integer gives true; text that is not an
                    // integer throws.
                    new_item.selected = System.Convert.ToBoolean(System.Convert.ToInt32(default_addr_id));
                }


                m_serverList.Add(new_item);
            }

            // Sorting by server_order makes the list follow the server's chosen order rather than
            // the reply's entry order.
            m_serverList.Sort(new ServerComparer());
        }

        return;
    }

    public string getAppVersion()
    {
        return PlatformInterface.GetAppVersion();
    }

    public int getNewAppVersionCode()
    {
        return mAppInfo.versionCode;
    }

    public String getNewAppUrl()
    {
        return mAppInfo.url;
    }

    public string getPayNotifyUrl()
    {
        return mAppInfo.payNotifyUrl;
    }


    /// <summary>
    /// A remote file is listed when it is missing from the local list, when its version text
    /// differs, or when its file is absent from the data folder. Versions are compared as exact
    /// strings, so "1.0" and "1.00" count as different. Files found only in the local list are
    /// ignored. CheckDataUpdate applies the same three tests and must stay in step with this
    /// method.
    /// </summary>
    public List<update_file_info> getDownloadFileList()
    {
        List<update_file_info> result = new List<update_file_info>();
        //查找需要下载的文件
        foreach (KeyValuePair<string, update_file_info> pair in m_updateFileList)
        {
            update_file_info info = pair.Value;
            string fileName = info.fileName;

            if (!m_localFileList.ContainsKey(fileName))
            {
                result.Add(info);
                continue;
            }

            if (m_localFileList[fileName].fileVersion != info.fileVersion)
            {
                result.Add(info);
                continue;
            }

            string filePathName = GameFile.getExtendAssetsDataPath() + fileName;
            if (!File.Exists(filePathName))
            {
                result.Add(info);
                continue;
            }
        }
        return result;
    }

    /// <summary>
    /// Without GameMain.UseGamePlusLogin no app update is reported. Otherwise the platform compares
    /// the versioncode taken from the start file.
    /// </summary>
    public bool CheckAppUpdate()
    {
        if (!GameMain.UseGamePlusLogin)
        {
            return false;
        }
        int versionCode = this.getNewAppVersionCode();

        return PlatformInterface.CheckAppUpdate(versionCode);
    }

    public bool StartUpdateApp()
    {
        string apkUrl = this.getNewAppUrl();

        return PlatformInterface.StartUpdateApp(apkUrl);
    }

    public bool StartUpdateApp_MIROVIA()
    {

		if (!GameMain.UseGamePlusLogin)
		{
			return false;
		}

        return PlatformInterface.StartUpdateApp_MIROVIA();
    }

    /// <summary>
    /// Returns true at the first file that getDownloadFileList would include, and false when none
    /// qualify.
    /// </summary>
    public bool CheckDataUpdate()
    {
        //查找需要下载的文件
        foreach (KeyValuePair<string, update_file_info> pair in m_updateFileList)
        {
            update_file_info info = pair.Value;
            string fileName = info.fileName;

            if (!m_localFileList.ContainsKey(fileName))
            {
                return true;
            }

            if (m_localFileList[fileName].fileVersion != info.fileVersion)
            {
                return true;
            }

            string filePathName = GameFile.getExtendAssetsDataPath() + fileName;
            if (!File.Exists(filePathName))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Records one finished file and rewrites version.ini from the whole local list, so progress
    /// survives an interrupted update. Each line is "name\t:\tversion" plus CRLF, which
    /// parseVersionText trims back; the dictionary's enumeration order sets the line order.
    /// </summary>
    public bool UpdateDataFileCompleted(update_file_info fileInfo)
    {
        m_localFileList[fileInfo.fileName] = fileInfo;

        string versionString = string.Empty;
        foreach (KeyValuePair<string, update_file_info> pair in m_localFileList)
        {
            update_file_info info = pair.Value;
            string infoText = info.fileName + "\t:\t" + info.fileVersion + "\r\n";
            versionString += infoText;
        }

        SaveVersionFile(versionString);
        return true;
    }

    /// <summary>
    /// Replaces version.ini with the downloaded version text as it is, so after a full update the
    /// local list matches the remote one line for line. Returns false when no version text was
    /// downloaded.
    /// </summary>
    public bool UpdateAllDataCompleted()
    {
        return SaveVersionFile(mVersionText);

    }

    /// <summary>
    /// FileMode.Create truncates any existing file. Exceptions are logged and not rethrown.
    /// </summary>
    private bool SaveVersionFile(string versionText)
    {
        if (versionText == null)
        {
            return false;
        }

        //写入磁盘
        string file = GameFile.getExtendAssetsDataPath() + VERSION_FILE_NAME;
        try
        {
            System.IO.FileStream fs = new System.IO.FileStream(file, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            if (fs == null)
            {
                return false;
            }

            System.IO.StreamWriter writer = new System.IO.StreamWriter(fs);
            if (writer == null)
            {
                fs.Close();
                return false;
            }

            writer.Write(versionText);
            writer.Close();
            fs.Close();
        }
        catch (Exception e)
        {
            GameUtility.Util.Log("The file could not be write:" + file);
            GameUtility.Util.Log(e.ToString());
        }

        return true;
    }

    /// <summary>
    /// The id is stored before the lookup, so getCurrentGameArea returns it even when no server
    /// matches and false is returned. On a match, the server's address goes to NetworkManager and
    /// the id to the platform.
    /// </summary>
    public bool setCurrentGameArea(int gameArea)
    {
        m_GameAreaID = gameArea;

        server_info info = this.getCurrentServerInfo();
        if (info == null)
        {
            return false;
        }
        
        // 设置服务器IP和端口
        NetworkManager.Instance.setServerInfo(info.serverIP, info.serverPort);
        //通知游戏当前选中的游戏区域
        PlatformInterface.SetGameArea(gameArea.ToString());

        return true;
    }

    public int getCurrentGameArea()
    {
        return m_GameAreaID;
    }

    /// <summary>
    /// Returns the first server whose serverNo equals the current area, or null. If numbers repeat,
    /// the earlier entry in the list wins.
    /// </summary>
    public server_info getCurrentServerInfo()
    {
        int gameArea = this.getCurrentGameArea();
        foreach (server_info info in m_serverList)
        {
            if (info.serverNo == gameArea)
            {
                return info;
            }
        }

        return null;
    }

    public server_info getServerInfo(int gameArea)
    {
        foreach (server_info info in m_serverList)
        {
            if (info.serverNo == gameArea)
            {
                return info;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the live list rather than a copy. RequestAreaInfo and parseAreaInfoText clear it,
    /// and any change made by a caller is visible here.
    /// </summary>
    public List<server_info> getServerList()
    {
        return m_serverList;
    }

    /// <summary>
    /// Collects servers whose selected flag is set, in list order; the result is an empty list when
    /// none are set.
    /// </summary>
    public List<server_info> getSelectedServerList()
    {
        List<server_info> result = new List<server_info>();

        foreach (server_info info in m_serverList)
        {
            if (info.selected)
            {
                result.Add(info);
            }
        }

        return result;
    }
}
