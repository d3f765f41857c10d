/*
 * Appends player-action lines to one UTF-8 log file per day under the extended assets folder, and
 * echoes each line to the Unity console when GameMain.isDebug is set. Callers share one lazily
 * created instance. The first Log call opens the file, so Init only writes the start banner. Close
 * writes the end banner and drops the stream, and a later Log reopens that day's file in append
 * mode.
 */
using UnityEngine;
using System;
using System.IO;

/// <summary>
/// 记录玩家操作日志
/// </summary>
public class GameLog
{
    private string m_strLogFileName = string.Empty;
    /// <summary>
    /// Null until the first Log call opens the file, and null again after Close.
    /// </summary>
    private FileStream m_logfs;
    private static GameLog _instance;
    public GameLog()
    {

    }
    static bool m_bLogFile = true;
    public static GameLog Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameLog();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Initialize
    /// </summary>
    public void Init()
    {
        // The leading CRLF leaves a blank line between runs appended to the same day's file. The
        // banner is written without a timestamp.
        string str = "\r\n=========================game start==========================";
        Log(str,false);

        Log("start.");
    }

    /// <summary>
    /// unlaod
    /// </summary>
    public void Close()
    {
        if (m_logfs != null)
        {
            string str = "=========================game end==========================\r\n\r\n";
            Log("end.");
            Log(str, false);
            m_logfs.Close();
            m_logfs = null;
        }
    }

    /// <summary>
    /// Log writes to the stream without flushing, so buffered lines reach the disk only here or in
    /// Close.
    /// </summary>
    public void Flush()
    {
        if (m_logfs != null)
        {
            m_logfs.Flush();
        }
    }

    bool CreateLogFile()
    {
        
        DateTime dtCur = DateTime.Now;
        string logPath = GameFile.getExtendAssetsPath()+"/log/";

        // Month 3 and day 5 give "-03-05". The name is fixed when the stream opens, so a run that
        // passes midnight keeps writing to the earlier day's file.
        m_strLogFileName = logPath + string.Format("log_{0:d2}-{1:d2}-{2:d2}.txt", dtCur.Year, dtCur.Month, dtCur.Day);
        if (File.Exists(m_strLogFileName) == false)
        {
            Directory.CreateDirectory(logPath);
            m_logfs = File.Create(m_strLogFileName);
        }
        else
        {
            m_logfs = File.Open(m_strLogFileName, System.IO.FileMode.Append);
        }
        // Log ignores this result and checks m_logfs itself.
        return m_logfs != null;
    }

    public void Log(string msg, bool bDateTime = true)
    {
        string strMessage = msg;
        if (GameMain.isDebug)
        {
            Debug.Log(msg);
        }

        if (m_bLogFile)
        {
            if (m_logfs == null)
            {
                CreateLogFile();
            }
            if (m_logfs != null)
            {
                if (bDateTime == false)
                {
                    strMessage = string.Format("{0}\r\n", msg);
                }
                else
                {
                    
                    DateTime dtCur = DateTime.Now;
                    // At 9:05:03 and 7 ms this gives "[09:05:03.007] msg", with CRLF appended.
                    strMessage = string.Format("[{0:d2}:{1:d2}:{2:d2}.{3:d3}] {4}\r\n", dtCur.Hour, dtCur.Minute, dtCur.Second, dtCur.Millisecond, msg);
                }
               
                byte[] info = System.Text.Encoding.UTF8.GetBytes(strMessage);
                m_logfs.Write(info, 0, info.Length);
            }
        }
    }
}
