/*
 * Runs string queries through YBWWW.Query on background threads, one at a time, and hands the
 * answers to the main thread. Query wraps a Hashtable in a QuerInfo. AddToQuery starts a worker at
 * once only when no worker is alive and nothing is queued. Otherwise it queues the request and
 * makes sure a lister thread is running, and that thread starts the next queued request each time
 * the worker finishes. Workers add answers to a synchronized list, which Update reads each call to
 * dispatch login responses.
 */
using System;
using System.Collections;
using System.Threading;

using UnityEngine;

public class YBCommandManager
{
    public class QuerInfo
    {
        public enum Types
        {
            Strings,
            Streams
        }
        public Hashtable Ha;
        public Types QuerType;
    }

    /// <summary>
    /// The single worker thread. AddToQuery, CommandLister and TimeOut all reassign it.
    /// </summary>
    static Thread sthread = null;
    static Thread sthreadCommandLister = null;
    static ArrayList scommandQueue = new ArrayList();
    // The answers are added by the query threads and read by Update on the main thread.
    static ArrayList scommandRecvList = ArrayList.Synchronized(new ArrayList());

    static public void Clear()
    {
        lock (scommandQueue)
        {
            scommandQueue.Clear();
        }
    }
    /// <summary>
    /// Spins with no sleep while requests are queued, holding the queue lock on each pass. It exits
    /// as soon as the queue is empty.
    /// </summary>
    static private void CommandLister()
    {
        while (true)
        {
            lock (scommandQueue)
            {
                if (scommandQueue.Count <= 0)
                    break;
                QuerInfo infos = scommandQueue[0] as QuerInfo;
                // Waiting for the previous worker to end keeps queries strictly sequential and in
                // queue order.
                if (null == sthread || !sthread.IsAlive)
                {
                    sthread = new Thread(new ParameterizedThreadStart(QueryThread));
                    sthread.Start(infos);

                    scommandQueue.RemoveAt(0);
                }
            }
        }
    }

    static public bool IsAlive
    {
        get
        {
            if (null == sthread)
                return false;
            return sthread.IsAlive;
        }
    }
    static public bool Query(Hashtable ha)
    {

        QuerInfo.Types type = QuerInfo.Types.Strings;
        return AddToQuery(new QuerInfo { Ha = ha, QuerType = type });
    }
    static bool AddToQuery(QuerInfo infos)
    {
        // Because this is true, a request can only bypass the queue when the queue is empty, which
        // keeps requests in order.
        bool bWait = true;

        if ((null == sthread || !sthread.IsAlive) && (!bWait || scommandQueue.Count <= 0))
        {
            sthread = new Thread(new ParameterizedThreadStart(QueryThread));
            sthread.Start(infos);
            // True means the query started at once. False at the end means it was queued.
            return true;
        }

        if (bWait)
        {
            lock (scommandQueue)
            {
                scommandQueue.Add(infos);
            }
            if (null == sthreadCommandLister || !sthreadCommandLister.IsAlive)
            {
                sthreadCommandLister = new Thread(new ThreadStart(CommandLister));

                sthreadCommandLister.Start();
            }
        }

        return false;
    }
    /// <summary>
    /// Every exception is caught, so a failed query adds no answer and the caller sees no reply.
    /// YBWWW.Clear still runs in finally.
    /// </summary>
    static private void QueryThread(object arg)
    {
        QuerInfo infos = arg as QuerInfo;
        try
        {
            switch (infos.QuerType)
            {
                case QuerInfo.Types.Strings:
                    string result = string.Empty;
                    result = YBWWW.Query(infos.Ha);
                    scommandRecvList.Add(result);
                    break;
                // Stream queries add nothing to the answer list.
                case QuerInfo.Types.Streams:
                    // currently not support
                    break;
                default:
                    break;
            }
        }
        catch (UriFormatException)
        {
            return;
        }
        catch (YBWWWConnException)
        {
            return;
        }
        catch (System.Net.WebException)
        {
            return;
        }
        catch (Exception)
        {
            return;
        }
        finally{
	        YBWWW.Clear();	
        }
				
    }

    /// <summary>
    /// Requires a worker to have been started, since sthread is dereferenced. Clearing it lets the
    /// lister start the next queued request.
    /// </summary>
    public static void TimeOut()
    {
        sthread.Abort();
        sthread = null;
    }

    public static void Update()
    {
        int i = 0;
        for (; i < scommandRecvList.Count; i++)
        {
            string bo = scommandRecvList[i] as string;
            Debug.Log(bo);
            // Example: "SC_12=body" splits into "SC_12" and "body", then "SC" and "12", giving cmd
            // 12. Only the text between the first and second '=' is passed on.
            string[] res = bo.Split('=');
            if (res.Length < 2)
            {
                continue;
            }

            string[] key = res[0].Split('_');
            if (key.Length < 2)
            {
                continue;                
            }

            // Non-numeric text here makes Convert.ToInt32 throw out of Update.
            int cmd = Convert.ToInt32(key[1]);
            // Only login responses are handled. Any other command is read and then dropped.
            switch(cmd)
            {
                case protocol.SC_LoginRes:
                    WNetMsg.OnLoginRes(res[1]);
                  break;
            }
        }

        // Only the answers read above are removed; one added meanwhile waits for the next frame.
        scommandRecvList.RemoveRange(0, i);
    }
}
