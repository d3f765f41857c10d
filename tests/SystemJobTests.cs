/*
 * Drives the running client through whole system flows inside a GameSession that hosts a test
 * server: the update check with its download from a file-based CDN, a dropped connection, a login
 * that cannot connect, reconnection, the first guide and the function bits, the cutscene fallback,
 * GM commands, scene music and quitting. Each test waits on game state with GameSession.Run
 * instead of sleeping. Shared statics (UseGamePlusLogin, DOWNLOAD_PATH,
 * EngineHost.ResourcesFolder, the music switch) are put back in finally blocks, so a failed
 * assertion does not carry them into the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using torvaro;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests in one xUnit collection never run in parallel, and these share the engine's singletons
/// such as NetworkManager.Instance and Player.Instance.
/// </summary>
[Collection("Engine")]
public class SystemJobTests
{
	[Fact]
	public void TheUpdateCheckTakesTheServerListAndFetchesTheListedFilesFromTheCdn()
	{
		// The trailing slash matters because file names are joined by plain concatenation, as in
		// cdn + "start.ini".
		string cdn = Directory.CreateTempSubdirectory("cdn").FullName + "/";
		string home = Directory.CreateTempSubdirectory("home").FullName;
		string downloadPath = AutoUpdateManager.DOWNLOAD_PATH;
		// A second server that only the server list knows about; its Port is written into entry no
		// 2 of start.ini.
		GameServer listed = GameServer.Start(0);
		try
		{
			// The assertions below read the fetched files from home/data, so this session is given
			// home as its folder.
			using (var s = new GameSession("startLoading", home))
			{
				// Entry no 1 is the session's own server and is selected; entry no 2 is the extra
				// server. The setCurrentGameArea calls further down pick servers by these numbers.
				File.WriteAllText(cdn + "start.ini", "{\"app\":{\"name\":\"game.apk\",\"version\":\"1.0.1\",\"versioncode\":2},\"serverlist\":["
					+ "{\"server\":{\"no\":1,\"name\":\"a\",\"address\":\"127.0.0.1:" + s.Server.Port + "\",\"status\":\"2,1\",\"selected\":true}},"
					+ "{\"server\":{\"no\":2,\"name\":\"b\",\"address\":\"127.0.0.1:" + listed.Port + "\",\"status\":\"2,1\",\"selected\":false}}]}");
				// Each line is a path and a version separated by ':', ending in CRLF; every listed
				// path must exist under cdn or the fetch has nothing to read.
				File.WriteAllText(cdn + "version.ini", "Streaming/config.ast:2\r\nStreaming/skin.zip:2\r\n");
				Directory.CreateDirectory(cdn + "Streaming");
				File.Copy(GameHost.StreamingAssets + "Streaming/config.ast", cdn + "Streaming/config.ast");
				// an archive whose entry lies in a folder that the destination doesn't have yet
				using (var zip = System.IO.Compression.ZipFile.Open(cdn + "Streaming/skin.zip", System.IO.Compression.ZipArchiveMode.Create))
				using (var writer = new StreamWriter(zip.CreateEntry("ui/skin.txt").Open()))
					writer.Write("red");
				// appinfo.ini's GameHomeLogin and CDN, as GameMain.InitAppInfo sets them
				GameMain.UseGamePlusLogin = true;
				AutoUpdateManager.DOWNLOAD_PATH = "file://" + cdn;
				// StartLoadingUI's check; the files to fetch take it to the update scene and its screen
				UpdateData.CheckUpdate();
				// Because files are waiting to be fetched, the check moves to the update scene
				// rather than the login.
				GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_Update));
				// The UpdateData component is the update scene's screen; adding it starts the
				// download, which ends in the login scene.
				new GameObject("UpdateData").AddComponent<UpdateData>();
				GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_Login));
				Assert.True(File.Exists(home + "/data/Streaming/config.ast"));
				// The entry sat under ui/, so reading it back shows that extraction created the
				// missing folder.
				Assert.Equal("red", File.ReadAllText(home + "/data/Streaming/ui/skin.txt"));
				Assert.Equal("关羽", GameConfig.Instance.GetGeneralInfo(1001).Name);

				// GameAreaUI: the first server, a number not in the list, then the second, which has the account
				Assert.True(AutoUpdateManager.Instance.setCurrentGameArea(1));
				// There is no server no 3 in the list, so the call returns false.
				Assert.False(AutoUpdateManager.Instance.setCurrentGameArea(3));
				Assert.True(AutoUpdateManager.Instance.setCurrentGameArea(2));
				listed.AddAccount("liubei", "peach", "liubei", 1085);
				NetworkManager.Instance.SetUserInfo("liubei", "peach", LoginTypes.AccountLogin);
				NetworkManager.Instance.StartLogin();
				GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_Info));
			}
		}
		finally
		{
			// Restored here because the try body may throw before it reaches the end.
			GameMain.UseGamePlusLogin = false;
			AutoUpdateManager.DOWNLOAD_PATH = downloadPath;
			listed.Stop();
			Directory.Delete(cdn, true);
			Directory.Delete(home, true);
		}
	}

	[Fact]
	public void ADroppedConnectionGoesBackToTheLoginWithAutoLoginArmed()
	{
		using (var s = new GameSession())
		{
			s.EnterCity();
			// Stopping the server cuts the live connection; the client must go back to the login
			// on its own and keep isAutoLogin set.
			s.Server.Stop();
			GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_Login));
			Assert.True(GameMain.isAutoLogin);
			Assert.False(NetworkManager.Instance.isConnecded());
		}
	}

	[Fact]
	public void ALoginThatCannotConnectEndsInTheLoginWithTheDisconnectNotice()
	{
		// A resources folder holding only an empty NoticeMessage prefab file, which the notice
		// needs in order to build its screen.
		EngineHost.ResourcesFolder = Assets("UI/NoticeMessage.prefab");
		try
		{
			using (var s = new GameSession())
			{
				// Makes an object with the 2D UI root's name exist before any screen is made.
				new GameObject(GameUtility.Util.UI_ROOT_2D);
				// Stopped before StartLogin so the connection attempt fails.
				s.Server.Stop();
				NetworkManager.Instance.SetUserInfo("liubei", "peach", LoginTypes.AccountLogin);
				NetworkManager.Instance.StartLogin();
				// GameMain.OnError's notice: its screen is made from the prefab
				GameSession.Run(() => GameObject.Find("NoticeMessage") != null);
				Assert.True(GameSession.InScene(SceneDefine.Scene_Login));
			}
		}
		finally
		{
			// The folder is deleted and the path cleared so that later tests do not load resources
			// from it.
			Directory.Delete(EngineHost.ResourcesFolder, true);
			EngineHost.ResourcesFolder = null;
		}
	}

	[Fact]
	public void TheReconnectionScreenLogsInAgainAndKeepsTheProgressMadeMeanwhile()
	{
		EngineHost.ResourcesFolder = Assets("UI/ReConnection.prefab");
		try
		{
			using (var s = new GameSession())
			{
				s.EnterCity();
				new GameObject(GameUtility.Util.UI_ROOT_2D);
				// a stage won since the login; the name comes back with the basic info
				Player.Instance.addRegionialMap(1001001);
				Player.Instance.name = string.Empty;

				// the waiting screen's timeout
				NetworkManager.Instance.Disconnect();
				// StartReconnection returns true and creates the "ReConnection" object;
				// ReConnectionScreen then adds the screen component to it.
				Assert.True(ReConnection.StartReconnection());
				ReConnectionScreen();
				GameSession.Run(() => Player.Instance.name == "liubei");
				// The screen is gone once the reconnection completes.
				GameSession.Run(() => InterfaceManager.Instance.reconnectionUI == null);
				Assert.True(Player.Instance.isCompletedRegionialMap(1001001));
				Assert.True(GameSession.InScene(SceneDefine.Scene_Info));

				// the password changed meanwhile: the first login is refused and the game goes back to the login
				s.Server.AddAccount("liubei", "plum", "liubei", 1085);
				// Used to show that the screen gave up within 10 seconds instead of retrying.
				float start = Time.time;
				NetworkManager.Instance.Disconnect();
				Assert.True(ReConnection.StartReconnection());
				ReConnectionScreen();
				GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_Login));
				Assert.True(Time.time - start < 10f, "the screen went on trying");
				Assert.False(GameMain.isAutoLogin);
				Assert.False(NetworkManager.Instance.loginSucceed);
			}
		}
		finally
		{
			Directory.Delete(EngineHost.ResourcesFolder, true);
			EngineHost.ResourcesFolder = null;
		}
	}

	[Fact]
	public void EnteringTheCityRunsTheFirstGuideAndTheDeviceKeepsTheOpenFunctions()
	{
		// Captured in the first session and compared in the second, which runs against a server
		// that no longer has the bits.
		uint bits;
		using (var s = new GameSession())
		{
			s.EnterCity("kongming");
			// Key 1 with value 10101 is saved once guide 10101 has finished.
			GameSession.Run(() => Saved(s, "kongming").Contains("1=10101"));
			Assert.True(TutorialManager.Instance.isFinishGuide(10101));
			// the guide keys, the scene key (4) aside
			Assert.Equal(new[] { "2=10101", "2=0", "1=10101" }, Saved(s, "kongming").FindAll(k => k[0] != '4'));
			Assert.False(TutorialManager.Instance.StartGuide(99999));	// not in guideinfo

			// a guide's jump screen opens the activities, which open friends and achievements too
			TutorialManager.Instance.OpenSysFunction(SysFunctions.Activity);
			Assert.True(TutorialManager.Instance.isOpenSysFunction(SysFunctions.Friend));
			bits = TutorialManager.Instance.sysFunctionValue;
			Assert.Equal((int)bits, PlayerPrefs.GetInt("Key_SysFunction_kongming"));
			GameSession.Run(() => Saved(s, "kongming").Contains("3=" + (int)bits));
		}
		// the next start on this device, against a server that lost the bits
		using (var s = new GameSession())
		{
			s.EnterCity("kongming");
			GameSession.Run(() => TutorialManager.Instance.sysFunctionValue == bits);
			GameSession.Run(() => Saved(s, "kongming").Contains("3=" + (int)bits));
		}
	}

	[Fact]
	public void ACutsceneWithoutANameGoesBackToTheCity()
	{
		using (var s = new GameSession())
		{
			s.EnterCity();
			// no guide runs, so the cutscene has no name and LoadCutscene sends the player back
			Assert.True(SceneManager.Instance.LoadScene(SceneDefine.Scene_Cutscene, SceneEffect.SceneEffect_FadeInOut_Black));
			GameSession.Run(() => SceneManager.Instance.sceneID == (int)SceneDefine.Scene_Cutscene);
			// The 5-second limit covers the fade out and the return to the city.
			GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_Info), 5f);
		}
	}

	[Fact]
	public void GmCommandsRunOnTheClientAndOtherTextGoesToWorldChat()
	{
		using (var s = new GameSession())
		{
			s.EnterCity();
			GameObject panel = new GameObject("GMCommandUI");
			// Unity defers Awake and OnEnable on an inactive object until it is activated, so the
			// fields set below are in place before the component first runs.
			panel.active = false;
			GMCommandUI gm = panel.AddComponent<GMCommandUI>();
			gm._chatPanel = new GameObject("chat");
			gm._inputText = gm._chatPanel.AddComponent<UIInput>();
			panel.active = true;

			// an unknown command is not chat
			foreach (string text in new[] { "~nosuch 1", "hello all" })
			{
				gm._inputText.text = text;
				// SendMessage calls OnSend by name, as the input's send event would.
				gm.SendMessage("OnSend");
			}
			// Only "hello all" reaches chat; "~nosuch 1" starts with '~' and is treated as a
			// command, so the list holds one entry and the server receives exactly one CaChatRpt.
			GameSession.Run(() => ChatManager.Instance.getChatInfoList().Count == 1);
			CaChatRpt chat = Assert.Single(s.Server.Received<CaChatRpt>("liubei"));
			Assert.Equal((int)ChatChannelType.CHAT_CHANNEL_PUBLIC, chat.channel);
			Assert.Equal("hello all", ChatManager.Instance.getChatInfoList()[0].content);

			// Opens every function and completes stage 1001001, which the next two assertions
			// check.
			gm.OnOpenAllFunction();
			Assert.True(TutorialManager.Instance.isOpenSysFunction(SysFunctions.ManorMap));
			Assert.True(Player.Instance.isCompletedRegionialMap(1001001));

			gm._inputText.text = "~glogout";
			gm.SendMessage("OnSend");
			// ~glogout disconnects at once, before any frame runs; the scene change follows
			// afterwards.
			Assert.False(NetworkManager.Instance.isConnecded());
			GameSession.Run(() => GameSession.InScene(SceneDefine.Scene_Login));
		}
	}

	[Fact]
	public void EachSceneLoadPlaysItsMusicAndTheMusicSwitchIsKept()
	{
		// Two empty audio files, one for the login music and one for the city music.
		EngineHost.ResourcesFolder = Assets("Audio/BGM/bgm_login.ogg", "Audio/BGM/bgm_city.ogg");
		try
		{
			using (var s = new GameSession())
			{
				Assert.True(AudioManager.Instance.isExistMusic("bgm_login"));
				s.EnterCity();
				// Entering the city removes the login music.
				GameSession.Run(() => !AudioManager.Instance.isExistMusic("bgm_login"));
				AudioSource music = GameObject.Find("bgm_city").GetComponent<AudioSource>();
				GameSession.Run(() => music.volume == 0.75f);
				// Sound id 999 is not in soundinfo, so nothing plays and the call returns false.
				Assert.False(AudioManager.Instance.PlayMusic(999, true));	// not in soundinfo

				// SetUI's music switch
				AudioManager.Instance.OpenVolume(1, 0);
				// Switching music off zeroes the volume of the music already playing.
				Assert.Equal(0f, music.volume);
			}
			// the next start on this device
			using (new GameSession())
			{
				// The switch persists across sessions: music (1) stays off while switch 2 is still
				// on.
				Assert.False(AudioManager.Instance.IsOpenVolume(1));
				Assert.True(AudioManager.Instance.IsOpenVolume(2));
			}
		}
		finally
		{
			// Turned back on here because the switch persists into later tests.
			AudioManager.Instance.OpenVolume(1, 1);
			Directory.Delete(EngineHost.ResourcesFolder, true);
			EngineHost.ResourcesFolder = null;
		}
	}

	[Fact]
	public void QuittingLogsOutDisconnectsAndClosesTheLog()
	{
		string home = Directory.CreateTempSubdirectory("home").FullName;
		try
		{
			using (var s = new GameSession("login", home))
			{
				s.EnterCity();
				// Taken before Quit; the log file name is built from this day, with the month and
				// day padded to two digits.
				DateTime day = DateTime.Now;
				EngineHost.Quit();
				Assert.False(NetworkManager.Instance.isConnecded());
				string log = File.ReadAllText(string.Format("{0}//log/log_{1:d2}-{2:d2}-{3:d2}.txt", home, day.Year, day.Month, day.Day));
				Assert.Contains("game end", log);
				// The logout report reaches the server on another thread, so the test spins for up
				// to 10 seconds rather than asserting at once.
				Assert.True(SpinWait.SpinUntil(() => s.Server.Received<CaLogoutRpt>("liubei").Count == 1, 10000));
			}
		}
		finally
		{
			Directory.Delete(home, true);
		}
	}

	// The custom data the account saved, as "key=value", oldest first.
	static List<string> Saved(GameSession s, string account)
	{
		// Each CaSaveCustomDataRpt the server received from the account becomes a "key=value"
		// string, so tests can use Contains or compare whole lists.
		return s.Server.Received<CaSaveCustomDataRpt>(account).ConvertAll(r => r.key + "=" + r.value);
	}

	// A resources folder holding the named assets.
	static string Assets(params string[] files)
	{
		string folder = Directory.CreateTempSubdirectory("res").FullName;
		foreach (string file in files)
		{
			// Creates the file's parent folders first, so nested paths such as
			// Audio/BGM/bgm_city.ogg can be written.
			Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, file)));
			File.WriteAllText(Path.Combine(folder, file), string.Empty);
		}
		return folder;
	}

	// The reconnection prefab's screen on the object that ReConnection.StartReconnection made.
	static void ReConnectionScreen()
	{
		GameObject ui = GameObject.Find("ReConnection");
		// Deactivated so that ReConnection's Awake and OnEnable run only after its window and its
		// text label exist.
		ui.active = false;
		ReConnection screen = ui.AddComponent<ReConnection>();
		screen._window = new GameObject("window");
		screen._window.transform.parent = ui.transform;
		// The label must carry ReConnection.TEXT as its name and sit under _window, where the
		// screen expects to find it.
		GameObject text = new GameObject(ReConnection.TEXT);
		text.transform.parent = screen._window.transform;
		text.AddComponent<NGUIExtraControl>();
		text.AddComponent<UILabel>();
		ui.active = true;
	}
}
