/*
 * Holds one TCP connection's socket, buffers and queues for NetworkManager's asynchronous
 * callbacks, passing itself as the callback state. Connect resets all state, then starts
 * BeginConnect. Send queues byte arrays and starts at most one BeginSend under a lock; while
 * Sending is true, further calls only queue, and SendData() with no argument starts the next
 * queued message once the flag is cleared. ReceiveData starts BeginReceive into recvData after any
 * bytes already held there.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

/// <summary>
/// Socket 状态
/// </summary>
public class SocketState
{
	/// <summary>
	/// These sizes set both the socket buffer options and the local arrays allocated in Reset.
	/// </summary>
	public const int MAX_SEND_BUFFER = 10240;
	public const int MAX_RECV_BUFFER = 204800;

	// Socket 
	public Socket mSocket;	

	// 发送缓冲区

	public byte[]		sendData;					//发送消息缓冲
	public int  		iSendDataLen;

	public byte[]		recvData;					//接收消息缓冲
	public int  		iRecvDataLen;

	/// <summary>
	/// Guards mSendList and Sending inside SendData; every return and throw path there releases it.
	/// </summary>
	private System.Object m_monitorSendObject = new System.Object ();		//发送消息 lock object

	public List<byte []> mSendList;	//发送消息缓冲区 数组
	public List<Packet> mRecvList;	//接收消息缓冲区 数组
	public Packet		mPacket;			//当前消息结构体
	
	private bool		m_bSending;			//是否正在发送
	private NetErrorID  mNetErrorID;		//网络错误信息

	
	public SocketState()
	{
	}

	public void Init()
	{
		Reset ();
	}

	public NetErrorID netErrorID {
		get {
			return mNetErrorID;
		}
		set {
			mNetErrorID = value;
		}
	}
	
	/// <summary>
	/// CreateSocket
	/// </summary>
	public void CreateSocket()
	{
		// Creates an IPv4 TCP socket with Nagle buffering off and a 10-second send timeout, and
		// clears the error.
		mSocket = new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);
		mSocket.NoDelay = true;
		mSocket.SendBufferSize = MAX_SEND_BUFFER;
		mSocket.ReceiveBufferSize = MAX_RECV_BUFFER;
		mSocket.SendTimeout = 10000;
		mNetErrorID = NetErrorID.None;
	}
	
	/// <summary>
	/// Applies the same options as CreateSocket to a socket created elsewhere.
	/// </summary>
	public void SetSocket(Socket newSocket)
	{
		mSocket = newSocket;
		mSocket.NoDelay = true;
		mSocket.SendBufferSize = MAX_SEND_BUFFER;
		mSocket.ReceiveBufferSize = MAX_RECV_BUFFER;
		mSocket.SendTimeout = 10000;
		mNetErrorID = NetErrorID.None;
	}

	public Socket socket {
		get {
			return mSocket;
		}
	}

	/// <summary>
	/// Reset 
	/// </summary>
	public void Reset()
	{
		// Replaces buffers and lists, so any queued message not yet sent is dropped.
		Sending = false;
		sendData = new byte[MAX_SEND_BUFFER];
		recvData = new byte[MAX_RECV_BUFFER];
		iSendDataLen = 0;
		iRecvDataLen = 0;
		mSendList = new List<byte []>();
		mRecvList = new List<Packet> ();
		mPacket = null;
	}
	
	/// <summary>
	/// 是否连接
	/// </summary>
	public bool isConnected()
	{
		if(null == mSocket)
			return false;
		
		return mSocket.Connected;
	}	
	
	/// <summary>
	/// Connect
	/// </summary>
	public bool Connect(string ip , int port)
	{	
		mNetErrorID = NetErrorID.None;

		// Closes any previous connection and resets buffers before the new socket is created.
		Disconnect();		
		
		CreateSocket();
		
		try 
		{
			// BeginConnect returns immediately, so true only means the attempt started; the
			// outcome arrives at NetworkManager.OnConnected.
			mSocket.BeginConnect(ip , port , new System.AsyncCallback(NetworkManager.OnConnected) , this);
		}
		catch (SocketException ex)
		{
			// The error id is recorded before rethrowing, so callers can read ConnectFail
			// afterwards.
			mNetErrorID = NetErrorID.ConnectFail;
			throw ex;
		}
		catch (Exception ex)
		{
			mNetErrorID = NetErrorID.ConnectFail;
			throw ex;
		}
		
		return true;
	}
	
	/// <summary>
	/// Disconnect
	/// </summary>
	public bool Disconnect()
	{	
		// Shutdown and nulling happen only when connected; Reset runs either way.
		if(isConnected())
		{
			mSocket.Shutdown(SocketShutdown.Both);
			mSocket.Disconnect(false);
			mSocket = null;
		}
		Reset();
		return true;
	}

	/// <summary>
	/// 发送状态
	/// </summary>
	public bool Sending
	{
		get {
			return m_bSending;
		}
		set {
			m_bSending = value;
		}
	}

	/// <summary>
	/// 把数据加入到发送消息里面并发送
	/// </summary>
	public void Send(byte[] data)
	{
		SendData (data);
	}

	/// <summary>
	/// 发送消息
	/// </summary>
	public bool SendData()
	{
		return SendData (null);
	}
	
	/// <summary>
	/// 发送消息
	/// </summary>
	bool SendData (byte[] data)
	{
		System.Threading.Monitor.Enter (m_monitorSendObject);

		if (data != null)
		{
			mSendList.Add(data );
		}

		// Only one send is in flight at a time; data given here is already queued for a later
		// call.
		if (Sending)
		{
			System.Threading.Monitor.Exit (m_monitorSendObject);
			return false;
		}
		
		if (mSendList.Count <= 0)
		{
			System.Threading.Monitor.Exit (m_monitorSendObject);
			return false;
		}
		
		// Takes the oldest queued message, so messages go out in FIFO order.
		sendData = mSendList[0];
		mSendList.RemoveAt(0);

		iSendDataLen = sendData.Length;
		// A zero-length array is removed and skipped without sending; the rest of the queue waits
		// for the next call.
		if (iSendDataLen <= 0)
		{
			System.Threading.Monitor.Exit (m_monitorSendObject);
			return false;
		}
		
		Sending = true;
		try 
		{
			mSocket.BeginSend(sendData, 0, iSendDataLen, SocketFlags.None, new System.AsyncCallback(NetworkManager.OnSendDataEnd), this);
		}
		catch (SocketException ex)
		{
			mNetErrorID = NetErrorID.ConnectFail;
			System.Threading.Monitor.Exit (m_monitorSendObject);
			throw ex;
		}
		catch (Exception ex)
		{
			mNetErrorID = NetErrorID.ConnectFail;
			System.Threading.Monitor.Exit (m_monitorSendObject);
			throw ex;
		}
		
		System.Threading.Monitor.Exit (m_monitorSendObject);
		return true;
	}
	
	/// <summary>
	/// 接收消息
	/// </summary>	
	public void Receive()
	{
		if(mSocket.Connected)
		{	
			ReceiveData();
		}
	}
	
	/// <summary>
	/// 接收消息
	/// </summary>	
	public void ReceiveData()
	{
		try
		{
			// Writes at offset iRecvDataLen and asks for at most the remaining capacity; with 1000
			// bytes held, up to 203800 bytes land at offset 1000.
			mSocket.BeginReceive(recvData , iRecvDataLen , MAX_RECV_BUFFER-iRecvDataLen , SocketFlags.None , new System.AsyncCallback(NetworkManager.OnReceiveDataEnd) , this);
		}
		catch (SocketException ex)
		{
			mNetErrorID = NetErrorID.ConnectFail;
			throw ex;
		}
		catch (Exception ex)
		{
			mNetErrorID = NetErrorID.ConnectFail;
			throw ex;
		}
	}
}
