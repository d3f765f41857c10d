/*
 * Sends form-encoded data by HTTP POST to the address in WNetDefine and returns the reply as a
 * trimmed string or as a stream. The Query and QueryToStream overloads flatten a hashtable into
 * key=value& pairs and pick a send mode; Get mode returns an empty string or null without sending.
 * A static 30-second timer runs only while the request body is written and is disposed afterwards,
 * or by its own Elapsed handler.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Threading;
/// <summary>
/// 与WWW服务器通信协议
/// </summary>

public class YBWWWConnException : Exception
{
}

public class YBWWW
{

    public enum WWWSendMode
    {
        Post = 1,
        Get = 2
    }
    /// <summary>
    /// Static, so it holds only the timer from the most recent SendDataByPostToStream call.
    /// </summary>
    static System.Timers.Timer _stimer = null;

    public static string Query(Hashtable field)
    {
        return Query(field, WWWSendMode.Post);
    }
    public static string Query(Hashtable field, WWWSendMode mode)
    {
        string postStr = string.Empty;
        foreach (DictionaryEntry con in field)
        {
            // Only values are escaped, and each pair ends with '&', so {a: "x y"} becomes
            // "a=x%20y&"; pair order follows Hashtable enumeration.
            postStr += (con.Key as string) + "=" + Uri.EscapeDataString(Convert.ToString(con.Value)) + "&";
        }
        return Query(postStr, mode);
    }

    public static string Query(string data)
    {
        return Query(data, WWWSendMode.Post);
    }
    public static string Query(string data, WWWSendMode mode)
    {
        string ret = string.Empty;
        // The default branch also posts, so every mode except Get sends.
        switch (mode)
        {
            case WWWSendMode.Get:
                break;
            case WWWSendMode.Post:
            default:
                ret = SendDataByPost(data);
                break;
        }
        return ret;
    }

    /// <summary>
    /// 传输数据的方法返回结果为流，适用于图片
    /// </summary>
    /// <param name="field"></param>
    /// <param name="mode"></param>
    /// <returns></returns>
    public static Stream QueryToStream(Hashtable field)
    {
        return QueryToStream(field, WWWSendMode.Post);
    }
    public static Stream QueryToStream(Hashtable field, WWWSendMode mode)
    {
        string postStr = string.Empty;
        foreach (DictionaryEntry con in field)
        {
            postStr += (con.Key as string) + "=" + Uri.EscapeDataString(Convert.ToString(con.Value)) + "&";
        }
        return QueryToStream(postStr, mode);
    }

    public static Stream QueryToStream(string data)
    {
        return QueryToStream(data, WWWSendMode.Post);
    }
    public static Stream QueryToStream(string data, WWWSendMode mode)
    {
        Stream ret = null;
        switch (mode)
        {
            case WWWSendMode.Get:
                break;
            case WWWSendMode.Post:
            default:
                ret = SendDataByPostToStream(data);
                break;
        }
        return ret;
    }

    //  Post模式，提交数据到通用服务器
    public static string SendDataByPost(string postDataStr)
    {
        // Reads the whole reply, closes both streams and trims surrounding whitespace.
        Stream httpresult = SendDataByPostToStream(postDataStr);

        StreamReader readstream = new StreamReader(httpresult);
        string retXml = readstream.ReadToEnd();

        readstream.Close();
        httpresult.Close();
        return retXml.Trim();
    }
    // Post模式，提交数据到通用服务器
    public static Stream SendDataByPostToStream(string postDataStr)
    {
        Debug.Log(postDataStr);
        _stimer = new System.Timers.Timer();
        _stimer.Interval = 30 * 1000;   // 30 second       
        _stimer.Elapsed += new System.Timers.ElapsedEventHandler(TimerElapsed);
        _stimer.Start();

        // POST数据给指定的URL

        System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(WNetDefine.SERVER_ADDERSS);
        // HttpWebRequest.Timeout, 15 seconds here, limits GetRequestStream and GetResponse.
        request.Timeout = 15000;
        request.Method = "POST";
        request.ContentType = "application/x-www-form-urlencoded";

        // ContentLength counts UTF-8 bytes; StreamWriter's default encoding is UTF-8 without a
        // BOM, so the written byte count matches.
        request.ContentLength = Encoding.UTF8.GetByteCount(postDataStr);
        Stream requestStream = request.GetRequestStream();

        StreamWriter writer = new StreamWriter(requestStream);
        writer.Write(postDataStr);
        // Closing the writer also closes the request stream, which finishes the body before
        // GetResponse.
        writer.Close();

        _stimer.Stop();
        _stimer.Dispose();
        _stimer = null;

        System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();

        // 返回处理结果
        return response.GetResponseStream();

    }

    public static void Clear()
    {
        if (_stimer != null)
        {
            _stimer.Stop();
            _stimer.Dispose();
            _stimer = null;
        }	
	}

	/// <summary>
	/// Fires on a thread-pool thread after 30 seconds and only disposes the timer; the request
	/// itself is not cancelled.
	/// </summary>
	public static void TimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
	{
		Clear();	
	}


    // 字符串转换成URL编码
    static public string UrlEncode(string str)
    {
        StringBuilder result = new StringBuilder();
        byte[] data = Encoding.UTF8.GetBytes(str);
        for (int i = 0; i < data.Length; i++)
        {
            // Every byte is percent-encoded in lowercase hex without padding, so "Hi" gives
            // "%48%69" and a newline (0x0A) gives "%a".
            result.Append("%" + Convert.ToString(data[i], 16));
        }
        return result.ToString();
    }
}
