/*
 * Runs the game's lifetime as a MonoBehaviour. The first Awake reads the app info file, finds the
 * persistent main static object and initializes the manager singletons in a fixed order. Later
 * instances, created when scenes reload, skip that setup because Start sets the static
 * bInitialization flag. Each frame it ticks the managers, lowers the frame rate when the player is
 * idle and follows the landscape orientation, and the first LateUpdate after Start runs the
 * tutorial guide check. It also sends the game back to login on network errors, copies server
 * custom data into tutorial state, and runs coroutines for time-scale curves and group movement.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using Newtonsoft.Json;

public class GameMain: MonoBehaviour
{
	/// <summary>
	/// Static, so it survives scene reloads. It becomes true only at the end of the first Start,
	/// which makes every later Awake and Start take the Re* paths.
	/// </summary>
	private static bool bInitialization = false;
	public static bool isCheckGuide = false;
	public static bool isAutoLogin = false;
	public static bool showDebugGui = false;
	public static bool showGMCommand = false;
	private static GameObject mMainStaticOjbect = null;
	private static GuiTextDebug mGuiTextDebug = null;
	public static bool isDebug = true;

	void Awake()
	{
		// CameraControl is initialized after this branch on every Awake, including scene reloads,
		// whereas the managers below are initialized only once.
		if(bInitialization)
			ReAwake();
		else
		{
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			UpdateOrientation();
			
			// InitAppInfo runs before the managers so UseGamePlusLogin and the download path are
			// already set when the later Init and LoadData calls run.
			InitAppInfo();
			InitMainStaticOjbect();
			
			Application.runInBackground = true;
			Application.targetFrameRate = FrameRate;
			Screen.sleepTimeout = -1;
			
			ResourceManager.Instance.Init();
			PackFileManager.Instance.Init();
			
			GameConfig.Instance.Init();
			
			// Data is loaded here only when the first scene is neither the null scene nor the
			// start scene.
			if (Application.loadedLevel != (int)SceneDefine.Scene_Null && Application.loadedLevel != (int)SceneDefine.Scene_Start)
			{
				LoadData();
			}
			
			// Starting directly in the info scene marks the guide as already checked, so
			// CheckGuide will not start a guide on that first visit.
			if (Application.loadedLevel == (int)SceneDefine.Scene_Info)
			{
				isCheckGuide = true;
			}
			
			GameLog.Instance.Init();
			
			AIManager.Instance.Init();
			AudioManager.Instance.Init();
			SceneManager.Instance.Init();
			EffectManager.Instance.Init();
			GOBManager.Instance.Init();
			InterfaceManager.Instance.Init();
			NetworkManager.Instance.Init();

			AutoUpdateManager.Instance.Init();

			Player.Instance.Init();
			FriendManager.Instance.Init();
			BattleManager.Instance.Init();
			TutorialManager.Instance.Init();
			CheckManager.Instance.Init();
			ActivityManager.Instance.Init();
			ChatManager.Instance.Init();
			MailManager.Instance.Init();
		}
		
		CameraControl.Instance.Init();
	}

	/// <summary>
	/// Reads appinfo.ini from the bundled folder as JSON. ChannelICP selects a "Channel_N" object,
	/// and info_no selects an "info_N" object. For example, ChannelICP 3 reads Channel_3.CDN. The
	/// info block is applied second, so its CDN overrides the channel's.
	/// </summary>
	private void InitAppInfo()
	{
		string _path = GameFile.getStreamingAssetsPath() + "appinfo.ini";
		StreamReader reader = GameFile.OpenRead(_path);
		// A missing or empty file leaves every setting at its default and only logs a message.
		if (reader == null)
		{
			GameUtility.Util.Log("InitAppInfo Failed. can't open file");
			return;
		}

		string _data = reader.ReadToEnd();
		reader.Close();
		
		if (_data == null || _data == string.Empty)
		{
            GameUtility.Util.Log("AppInfo is empty.");
			return;
		}
		
		var appInfo = (Newtonsoft.Json.Linq.JObject)JsonConvert.DeserializeObject(_data);

		if (appInfo.Property("ChannelICP") != null)
		{
			int _ChannelICP = appInfo["ChannelICP"].ToObject<int>();
			string _channelKey = "Channel_" + _ChannelICP.ToString();
			PlatformInterface.APP_ChannelICP = (ChannelICP)_ChannelICP;
			
			if (appInfo.Property(_channelKey) != null)
			{
				var channelInfo = (Newtonsoft.Json.Linq.JToken)JsonConvert.DeserializeObject(appInfo[_channelKey].ToString());
				if (channelInfo.SelectToken("CDN") != null)
				{
					AutoUpdateManager.DOWNLOAD_PATH = channelInfo["CDN"].ToString();
				}
			}
		}

		if (appInfo.Property("info_no") != null)
		{
			int _info_no = appInfo["info_no"].ToObject<int>();
			string _infoKey = "info_" + _info_no.ToString();

			if (appInfo.Property(_infoKey) != null)
			{
				var info = (Newtonsoft.Json.Linq.JToken)JsonConvert.DeserializeObject(appInfo[_infoKey].ToString());
				if (info.SelectToken("ShowGMCommand") != null)
				{
					showGMCommand = info["ShowGMCommand"].ToObject<bool>();
				}
				
				if (info.SelectToken("GameHomeLogin") != null)
				{
					UseGamePlusLogin = info["GameHomeLogin"].ToObject<bool>();
				}

				if (info.SelectToken("CDN") != null)
				{
					AutoUpdateManager.DOWNLOAD_PATH = info["CDN"].ToString();
				}
			}	
		}
	}
	
	public void LoadData()
	{
		ResourceManager.Instance.LoadData();
		PackFileManager.Instance.LoadAllPackFile();
		GameConfig.Instance.LoadAll();
	}
	
	void Start()
	{
		if(bInitialization)
			ReStart();
		else
		{
			
		}

		AudioManager.Instance.InitAudioSource();
		SceneManager.Instance.LoadCompleted();
		bInitialization = true;
		m_iUpdateCount = 0;
	}
	
	private void ReAwake()
	{
	}
	
	private void ReStart()
	{
	}
	
	public const string MAIN_STATIC_OBJECT_NAME = "Main Static Object";
	
	/// <summary>
	/// Looks up the scene object by name and keeps it across scene loads. If it is not found, the
	/// field stays null, so the debug component is skipped and Update stops moving it. The debug
	/// GUI component is attached only when showDebugGui is already true at this point.
	/// </summary>
	private static void InitMainStaticOjbect()
	{
		if (null == mMainStaticOjbect)
		{
			mMainStaticOjbect = GameObject.Find(MAIN_STATIC_OBJECT_NAME);
			if (null != mMainStaticOjbect)
			{
				UnityEngine.Object.DontDestroyOnLoad(mMainStaticOjbect);

					if (showDebugGui)
					{
						mGuiTextDebug = mMainStaticOjbect.GetComponent<GuiTextDebug>();
						if (null == mGuiTextDebug)
						{
							mGuiTextDebug = mMainStaticOjbect.AddComponent<GuiTextDebug>();
						}
					}
			}
		}
	}
	
	public GameObject mainStaticObject
	{
		get { return mMainStaticOjbect; }
	}
	
	public GuiTextDebug guiTextDebug 
	{
		get { return mGuiTextDebug;  }
	}
	
	public UICamera uiCamera;
	/// <summary>
	/// Reset to 0 in Start and incremented at the end of each Update, so LateUpdate sees 1 right
	/// after the first Update of this instance.
	/// </summary>
	private int m_iUpdateCount = 0;

	void Update()
	{
		SceneManager.Instance.Update();
		
		GOBManager.Instance.Update();
		BattleManager.Instance.Update();
		ActivityManager.Instance.Update();
		
		Player.Instance.Update();
		TutorialManager.Instance.Update();
		ResourceManager.Instance.Update();
		
		UpdateInput();
		UpdateOrientation();

		// Keeps the persistent static object at the main camera's position every frame.
		if( mMainStaticOjbect!= null && Camera.mainCamera!=null)
		{
			mMainStaticOjbect.transform.position = Camera.mainCamera.transform.position;
		}

		m_iUpdateCount++;
	}
	
	void FixedUpdate()
	{
		NetworkManager.Instance.Update();
		
		// The AP recovery countdown runs in fixed-time steps and is clamped at zero.
		if (Player.Instance.fAPRecover > 0.0f)
		{
			Player.Instance.fAPRecover -= Time.fixedDeltaTime;
			if (Player.Instance.fAPRecover < 0.0f) Player.Instance.fAPRecover = 0.0f;
		}
	}
	
	void LateUpdate()
	{
		// Runs once per GameMain instance. Control setup and the guide check wait until the scene
		// has had one full Update.
		if (m_iUpdateCount == 1)
		{
			InterfaceManager.Instance.InitControl();
			
			CheckGuide();
		}
	}
	
	/// <summary>
	/// The normal target frame rate. UpdateInput switches between this value and 30 every frame.
	/// </summary>
	public static int FrameRate = 50;
	public static float InputTime = 0.0f;
	void UpdateInput()
	{
		// After 2 seconds without any key, touch or mouse click outside a battle scene, the target
		// frame rate drops to 30. Any input resets the timer, which brings back FrameRate on the
		// next frame.
		InputTime += Time.deltaTime;
		if (InputTime >= 2.0f && !SceneManager.Instance.isBattleScene())
		{
			Application.targetFrameRate = 30;
		}
		else
		{
			Application.targetFrameRate = FrameRate;
		}
		
		if (Input.anyKey || Input.anyKeyDown
		    || Input.touchCount > 0
		    || Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
		{
			InputTime = 0.0f;
		}
	}
	
	void UpdateOrientation()
	{
		// Only the two landscape orientations are followed. Portrait, face-up and other device
		// orientations leave the screen as it is.
		if(Input.deviceOrientation == DeviceOrientation.LandscapeLeft)
		{
			if(Screen.orientation != ScreenOrientation.LandscapeLeft)
			{
				Screen.orientation = ScreenOrientation.LandscapeLeft;
			}
		}
		else if(Input.deviceOrientation == DeviceOrientation.LandscapeRight)
		{
			if(Screen.orientation != ScreenOrientation.LandscapeRight)
			{
				Screen.orientation = ScreenOrientation.LandscapeRight;
			}
		}
	}
	
	void CheckGuide()
	{
		// Nothing happens while a scene is loading. The login scene clears tutorial speed and
		// function state. The lobby clears isCheckGuide, so the next entry into the info scene
		// runs the guide selection again.
		if (SceneManager.Instance.loading == false && SceneManager.Instance.isLoadingScene() == false)
		{
			if (SceneManager.Instance.sceneID == (int)SceneDefine.Scene_Login)
			{
				TutorialManager.Instance.clearGameSpeedValue();
				TutorialManager.Instance.clearGuideSystemFunction();
			}
			else if (SceneManager.Instance.sceneID == (int)SceneDefine.Scene_Lobby)
			{
				isCheckGuide = false;
			}
			
			if (false == isCheckGuide && SceneManager.Instance.sceneID == (int)SceneDefine.Scene_Info)
			{
				isCheckGuide = true;
				TutorialManager.Instance.sendPlayerGameStep = false;
				TutorialManager.Instance.checkGuideSystemFunction();

				int guideID = 0;
				
				// guideID starts at 0, so the regional guide check always runs. If it returns 0, a
				// fixed default guide ID is used instead.
				if ( guideID == 0 )
				{
					guideID = Player.Instance.checkLateRegionialGuide();
				}				

				if (guideID == 0)
				{
					guideID = 10101;
				}

				if (guideID > 0)
				{
					// The guide starts only if it is not finished. startGuideID is cleared either
					// way.
					if (false == TutorialManager.Instance.isFinishGuide(guideID))
					{
						TutorialManager.Instance.StartGuide(guideID);
					}
					TutorialManager.Instance.startGuideID = 0;
				}
			}
			TutorialManager.Instance.checkGuide();
		}
	}

	public void ClearCustomData()
	{
		TutorialManager.Instance.sysFunctionValue = 0;
		TutorialManager.Instance.finishGuideID = 0;
		TutorialManager.Instance.startGuideID = 0;
		Player.Instance.clearCustomData();
	}
	
	public void OnRecvCustomData(int key, int value)
	{
		// Known keys are copied into the matching tutorial fields. Every key, known or not, is
		// also passed on to the player.
		if (key == (int)customDataKey.Key_SysFunction)
		{
			TutorialManager.Instance.sysFunctionValue = (uint)value;
		}
		else if (key == (int)customDataKey.Key_FinishGuide)
		{
			TutorialManager.Instance.finishGuideID = value;
		}
		else if (key == (int)customDataKey.Key_CurrentGuide)
		{
			TutorialManager.Instance.startGuideID = value;
		}
		
		Player.Instance.setCustomData(key, value);
	}
	
	void OnApplicationQuit()
	{
		// A logout report is sent before disconnecting, but only while connected. The player's
		// save and closing the log happen regardless.
		if (NetworkManager.Instance.isConnecded())
		{
			NetMsg.SendLogoutRpt();
			Debug.Log("Disconnect");
			NetworkManager.Instance.Disconnect();
		}

		Player.Instance.SaveFile();

		GameLog.Instance.Close();
	}
	
	private void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			// On pause the game unloads unused assets, flushes the log and forces a garbage
			// collection. Nothing is done on resume.
			ResourceManager.UnloadUnusedAssets(true);
			GameLog.Instance.Flush();
			GC.Collect();
		}
		
		
	}
	
	private void OnApplicationFocus(bool focusStatus)
	{
		if (focusStatus)
		{
		}
	}

	public void OnError(ErrorType Errtype, int Errcode)
	{
		if (Errtype == ErrorType.System)
		{
		}
		else if (Errtype == ErrorType.Network)
		{
			// Network codes 1 to 3 leave the battle, close the waiting notice and help system,
			// reset the tutorial and return to login. Code 1 shows a disconnect notice first. Code
			// 3 loads with no delay instead of 3 seconds. Code 2 shows its message only after the
			// login load has been accepted.
			if (Errcode == 1 || Errcode == 2 || Errcode == 3)
			{
				float loadingTime = 3.0f;
				
				if (Errcode == 1)
				{
					InterfaceManager.Instance.NoticeMessage(MessageType.Disconnect);
				}
				else if (Errcode == 3)
				{
					loadingTime = 0.0f;
				}
				
				BattleManager.Instance.exitBattle();

				InterfaceManager.Instance.EndNoticeWaiting();
				InterfaceManager.Instance.DestroyHelpSystem();

				TutorialManager.CutsceneToBattle = false;
				TutorialManager.Instance.tutorialStep = TutorialSteps.start;

				if (SceneManager.Instance.LoadScene(SceneDefine.Scene_Login, SceneEffect.SceneEffect_Null, loadingTime))
				{
					// The load lock, the guide reset and auto-login are set only when LoadScene
					// accepted the request.
					SceneManager.Instance.lockLoad = true;
					isCheckGuide = false; 
					isAutoLogin = true;
					if (Errcode == 2)
					{
						InterfaceManager.Instance.NoticeMessage(MessageType.UserCommand_PutOnIdNot);
					}
				}
			}
		}
		else if (Errtype == ErrorType.UserCustom)
		{
		}
	}
	
	/// <summary>
	/// timeNodes are (time, scale) pairs, and the scale is interpolated linearly between
	/// neighbouring nodes. For example, nodes (0,1) and (1,0.2) give 0.6 at time 0.5. Time advances
	/// by real time, at least 0.01 per step, so slowing time does not slow the curve. Fewer than
	/// two nodes do nothing. The last scale reached stays in effect when the loop ends.
	/// </summary>
	IEnumerator TimeScale(List<KeyValuePair<float, float>> timeNodes)
	{
		int curIndex = 0;
		int maxIndex = timeNodes.Count;
		
		float fNodeTime = 0.0f;
		float fReadTime = Time.realtimeSinceStartup;
		while (curIndex < maxIndex - 1)
		{
			KeyValuePair<float, float> node1 = timeNodes[curIndex];
			KeyValuePair<float, float> node2 = timeNodes[curIndex + 1];
			float fValue = Mathf.Lerp(node1.Value, node2.Value, (fNodeTime - node1.Key) / (node2.Key - node1.Key));
			
			if (fNodeTime >= node2.Key)
			{
				curIndex++;
			}
			
			float fCurrReadTime = Time.realtimeSinceStartup;
			fNodeTime += Mathf.Max(0.01f, fCurrReadTime - fReadTime);
			fReadTime = fCurrReadTime;
			// Scale is kept at 0.01 or more, and the wait is scaled by the same value, so each
			// step lasts about 0.02 real seconds.
			Time.timeScale = Mathf.Max(0.01f, fValue);
			yield return new WaitForSeconds(Time.timeScale * 0.02f);
		}
	}
	
	public void startTimeScale(List<KeyValuePair<float, float>> timeNodes)
	{
		// Started by name so stopTimeScale can stop it by name. Stopping also puts timeScale back
		// to 1.
		StartCoroutine("TimeScale", timeNodes);
	}

	public void stopTimeScale()
	{
		StopCoroutine("TimeScale");
		Time.timeScale = 1.0f;
	}
	
	public static string GetTimeStamp()
	{
		// Seconds since the Unix epoch in UTC. Convert.ToInt64 rounds fractional seconds to the
		// nearest whole number.
		return System.Convert.ToInt64((System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
	}
	
	public static bool UseGamePlusLogin = false;
	
	/// <summary>
	/// bSelf picks the main player's general; otherwise the enemy's. If that general is missing,
	/// nothing happens.
	/// </summary>
	public void GroupMoveTo(Vector3 pos, bool bSelf)
	{
		General general = null;
		if (bSelf)
		{
			general = GOBManager.Instance.getMainPlayer();
		}
		else
		{
			general = GOBManager.Instance.getEnemyPlayer();
		}
		
		if (general == null)
		{
			return;
		}
		StartCoroutine(Group_MoveTo(0.0f, general, pos));
	}
	
	IEnumerator Group_MoveTo(float wait, General general, Vector3 pos)
	{
		yield return new WaitForSeconds(wait);
		
		int moveSpeed = 550;
		int _speed = 300;
		float clipFps = 16.0f;
		GameObject fxFeng = null;
		
		string resPath = "FX/Skills/skill_buff/fx_skill_buff_feng";
		GameObject resTemp = ResourceManager.Load(resPath, typeof(GameObject)) as GameObject;
		
		if (resTemp != null)
		{
			fxFeng = Instantiate(resTemp, Vector3.zero, Quaternion.identity) as GameObject;
			Transform tr = fxFeng.transform;
			// The wind effect is placed 12 units right of the general on x, with fixed y and z.
			tr.localPosition = new Vector3(general.transform.localPosition.x + 12, - 1.0f, -1.0f);
			tr.localRotation = Quaternion.identity;
			tr.localScale = Vector3.one;
		}
		
		yield return new WaitForSeconds(0.3f);
		GameUtility.Util.AmbientDark(0.2f);
		Vector3 generalPos = general.getPosition();
		List<MovableObject> unitList = GOBManager.Instance.getUnits(general);
		if (unitList != null)
		{
			// Every unit moves by the same x offset, which keeps the formation. The general itself
			// goes exactly to pos.
			float xdist = pos.x - generalPos.x;
			foreach (MovableObject obj in unitList)
			{
				Vector3 movePos = obj.getPosition();
				if (obj != general)
				{
					movePos.x += xdist;
				}
				else
				{
					movePos = pos;
				}
				_speed = obj.getSpeed();
				// The faster speed is set only around the Moveto call and then put back. Animation
				// playback is also sped up by 1.6 times.
				obj.setSpeed(moveSpeed);
				obj.Moveto(movePos);
				obj.setSpeed(_speed);
				clipFps = obj.Avatar.clipFps;
				obj.Avatar.clipFps = clipFps * 1.6f;
			}
		}
		
		float moveTime = (generalPos.x - pos.x) / moveSpeed;
		// After 5 seconds the ambient light comes back, and 0.3 seconds later the effect object is
		// destroyed.
		yield return new WaitForSeconds(5.0f);
		GameUtility.Util.AmbientLight(1.0f);
		yield return new WaitForSeconds(0.3f);
		if (fxFeng != null)
		{
			Destroy(fxFeng);
		}
	}
}
