using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The program as the tests start it: the stand-in server on a free loopback port, and the game
/// started afresh as the example starts it, in the login scene, pointed at that server.
/// </summary>
public sealed class GameSession : IDisposable
{
	public readonly GameServer Server = GameServer.Start(0);

	public GameSession(string scene = "login", string home = null)
	{
		Restart();
		string shared = GameHost.PersistentDataPath;
		GameHost.PersistentDataPath = home ?? shared;
		GameHost.Start(scene);
		GameHost.PersistentDataPath = shared;
		EngineHost.Frame();
		NetworkManager.Instance.setServerInfo("127.0.0.1", Server.Port);
	}

	public void Dispose()
	{
		NetworkManager.Instance.Disconnect();
		Server.Stop();
		Restart();
	}

	// A new process for the game: its log file is let go, its singletons and first-start flag begin again.
	static void Restart()
	{
		GameLog.Instance.Close();
		foreach (Type type in typeof(GameMain).Assembly.GetTypes())
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (field.FieldType == type && !field.IsInitOnly && !field.IsLiteral)
					field.SetValue(null, typeof(Component).IsAssignableFrom(type) ? null : Activator.CreateInstance(type, true));
		typeof(GameMain).GetField("bInitialization", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		GameMain.isCheckGuide = GameMain.isAutoLogin = false;
	}

	// An account with a role and the general 1085, logged in; the login ends in the main city.
	public void EnterCity(string account = "liubei")
	{
		Server.AddAccount(account, "peach", account, 1085);
		NetworkManager.Instance.SetUserInfo(account, "peach", LoginTypes.AccountLogin);
		NetworkManager.Instance.StartLogin();
		Run(() => InScene(SceneDefine.Scene_Info));
	}

	public static void Run(Func<bool> done, float seconds = 10f)
	{
		Assert.True(GameHost.RunUntil(done, seconds), "timed out");
	}

	public static bool InScene(SceneDefine scene)
	{
		return SceneManager.Instance.sceneID == (int)scene && SceneManager.Instance.sceneState == SceneState.SceneState_Null;
	}
}
