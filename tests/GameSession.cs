using System;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The program as the tests start it: the stand-in server on a free loopback port, and the game
/// started afresh as the example starts it, in the login scene, pointed at that server.
/// </summary>
public sealed class GameSession : IDisposable
{
	public readonly GameServer Server = GameServer.Start(0);
	string account;
	int marks;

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

	// A new process for the game in the run's folder: its log file is let go, its singletons and first-start flag begin again, and its prefs are read again from the folder's file.
	static void Restart()
	{
		GameLog.Instance.Close();
		foreach (Type type in typeof(GameMain).Assembly.GetTypes())
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (field.FieldType == type && !field.IsInitOnly && !field.IsLiteral)
					field.SetValue(null, typeof(Component).IsAssignableFrom(type) ? null : Activator.CreateInstance(type, true));
		typeof(GameMain).GetField("bInitialization", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		GameMain.isCheckGuide = GameMain.isAutoLogin = false;
		EngineHost.PersistentDataPath = GameHost.PersistentDataPath;
		typeof(PlayerPrefs).GetField("ints", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
	}

	// An account with a role and the general 1085, logged in; the login ends in the main city.
	public void EnterCity(string account = "liubei")
	{
		this.account = account;
		Server.AddAccount(account, "peach", account, 1085);
		NetworkManager.Instance.SetUserInfo(account, "peach", LoginTypes.AccountLogin);
		NetworkManager.Instance.StartLogin();
		Run(() => InScene(SceneDefine.Scene_Info));
	}

	// Runs frames until the condition holds; the network answers on its own threads.
	public static void Run(Func<bool> done, float seconds = 10f)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (!done())
		{
			Assert.True(DateTime.Now <= end, "timed out");
			EngineHost.Frame();
			Thread.Sleep(1);
		}
	}

	// The last request of the type that the stand-in received, once there is one.
	public T Sent<T>() where T : class
	{
		Run(() => Server.Received<T>() != null);
		return Server.Received<T>();
	}

	// Runs until the game has handled all that the stand-in pushed before: a mark in a flag that no table uses.
	public void Settle()
	{
		int mark = ++marks;
		Server.Push(account, new torvaro.CaUpdatePlayerFlagNtf { flag = 999, value = mark });
		Run(() => Player.Instance.getFlag(999) == mark);
	}

	// The battle's end, won: the enemies fall, and the result is reported as the battle's end reports it.
	// The stage that the fight buttons load can't start without its battle screens (prefabs): fights come last.
	public static void Win()
	{
		BattleManager.Instance.setAllGeneralDeath(false, true);
		Assert.True(BattleManager.Instance.checkCompletedBattle());
		BattleManager.Instance.RequestBattleReward();
	}

	public static bool InScene(SceneDefine scene)
	{
		return SceneManager.Instance.sceneID == (int)scene && SceneManager.Instance.sceneState == SceneState.SceneState_Null;
	}
}
