/*
 * Drives the client's NetworkManager against a local game server started on a port the system
 * picks (port 0). In one test it drives the manager against a raw TcpListener instead, and every
 * test advances the engine frame by frame until the expected state appears. The constructor starts
 * the game host and runs one frame before any test logs in. Dispose disconnects the manager before
 * stopping the server, so the next test does not begin with a live connection.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class NetworkTests : IDisposable
{
	readonly GameServer gameServer = GameServer.Start(0);

	public NetworkTests()
	{
		GameHost.Start("login");
		EngineHost.Frame();
	}

	public void Dispose()
	{
		NetworkManager.Instance.Disconnect();
		gameServer.Stop();
	}

	/// <summary>
	/// Counts real time, not game time, so frames keep running until that wall-clock span has
	/// passed whatever the frame rate.
	/// </summary>
	static void RunSeconds(float seconds)
	{
		float end = Time.realtimeSinceStartup + seconds;
		while (Time.realtimeSinceStartup < end)
			EngineHost.Frame();
	}

	/// <summary>
	/// Sets the address, then the credentials, then starts the login, in that order.
	/// </summary>
	static void Login(int port, string account, string password)
	{
		NetworkManager.Instance.setServerInfo("127.0.0.1", port);
		NetworkManager.Instance.SetUserInfo(account, password, LoginTypes.AccountLogin);
		NetworkManager.Instance.StartLogin();
	}

	[Fact]
	public void LoginThroughTheStandInSetsTheRole()
	{
		gameServer.AddAccount("liubei", "peach", "Xuande");
		Login(gameServer.Port, "liubei", "peach");

		GameSession.Run(() => Player.Instance.name == "Xuande");
		Assert.True(NetworkManager.Instance.loginSucceed);
		Assert.True(NetworkManager.Instance.isConnecded());
	}

	[Fact]
	public void WrongPasswordReachesOnLoginNtfAndDropsTheConnectionAfterItsDelay()
	{
		gameServer.AddAccount("caocao", "wei", "Mengde");
		NetworkManager.Instance.loginSucceed = true;	// left from an earlier session
		Login(gameServer.Port, "caocao", "shu");

		// The flag was forced true before the login, so seeing it turn false proves the refusal
		// reached the client's login handling.
		GameSession.Run(() => !NetworkManager.Instance.loginSucceed);
		Assert.True(NetworkManager.Instance.isConnecded());
		// The connection is still open right after the refusal, as asserted above. Running 3.1
		// seconds outlasts the drop delay, after which it must be closed.
		RunSeconds(3.1f);
		Assert.False(NetworkManager.Instance.isConnecded());
		Assert.NotEqual("Mengde", Player.Instance.name);
	}

	[Fact]
	public void FrameSplitAcrossTwoReceivesIsDispatchedWhole()
	{
		// Port 0 lets the system pick a free port. The listener is stopped after its single
		// accept, so only the manager's connection is taken.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		NetworkManager.Instance.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
		using (TcpClient peer = listener.AcceptTcpClient())
		{
			listener.Stop();
			byte[] first = Frame(new torvaro.CaUpdateCrystalNtf { crystal = 7 });
			byte[] second = Frame(new torvaro.CaUpdateCrystalNtf { crystal = 9 });
			NetworkStream stream = peer.GetStream();
			stream.Write(first);
			// Writes only the second frame's head and one body byte, leaving the receiver with a
			// partial packet.
			stream.Write(second, 0, Packet.HEAD_SIZE + 1);
			// the first frame handled and the second's head and first byte received: that one is held
			SocketState state = (SocketState)typeof(NetworkManager).GetField("mSocketState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(NetworkManager.Instance);
			GameSession.Run(() => Player.Instance.crystal == 7 && state.mPacket != null);
			// One more frame with no new bytes must not dispatch the half-received packet, so
			// crystal stays 7.
			EngineHost.Frame();
			Assert.Equal(7, Player.Instance.crystal);

			// The remaining bytes complete the packet, which is then dispatched whole and sets
			// crystal to 9.
			stream.Write(second, Packet.HEAD_SIZE + 1, second.Length - Packet.HEAD_SIZE - 1);
			GameSession.Run(() => Player.Instance.crystal == 9);
		}
	}

	/// <summary>
	/// Serializes the message body and wraps it with Packet.Frame under the message's id, giving
	/// the bytes a server would send for it.
	/// </summary>
	static byte[] Frame(torvaro.CaUpdateCrystalNtf message)
	{
		MemoryStream body = new MemoryStream();
		new TorvaroNetProtocolsSerializer().Serialize(body, message);
		return Packet.Frame((ushort)message.id, body.ToArray());
	}
}
