/*
 * Drives scene transitions as a singleton state machine that is created on first access. LoadScene
 * only records a request and moves the state to Init. The per-frame Update then advances it: after
 * a short delay it loads the intermediate Loading scene, first snapshotting every camera into a
 * render texture when a fade effect is used, and later starts an async load of the destination.
 * Nothing in this class calls LoadCompleted, and the Loading state ends only when it is called; it
 * either resumes the machine from Wait or finishes the transition with stage or cutscene content
 * and scene music. Before every load the current root objects are gathered under one container,
 * which LoadCompleted destroys.
 */
using System;
using UnityEngine;
using GameUtility;

/// <summary>
/// Transition lifecycle: Null, Init, Wait, Start, Loading, LoadCompleted, then back to Null.
/// LoadScene only accepts a request in Null. Wait is skipped when the effect is SceneEffect_Null.
/// </summary>
public enum SceneState {
	SceneState_Null = 0,
	SceneState_Init,
	SceneState_Wait,
	SceneState_Start,
	SceneState_Loading,
	SceneState_LoadCompleted,
    
}

public class SceneManager
{
	private const string SCENE_DESTROY = "SceneDestroy";
    
    private static SceneManager instance = null;
	//---------------------------------------------------------------------------
	private SceneEffect m_eSceneEffect	= SceneEffect.SceneEffect_FadeInOut_Black;
	/// <summary>
	/// Only LoadScene moves this out of Null; only Update's LoadCompleted case and LoadCutscene's
	/// fallback set it back to Null.
	/// </summary>
	private SceneState 	m_eSceneState 	= SceneState.SceneState_Null;
	private int			m_iCurSceneID 	= 0;
	/// <summary>
	/// Destination of the pending request; the final branch of LoadCompleted copies it into the
	/// current ID and clears it.
	/// </summary>
	private int			m_iNextSceneID 	= 0;
	private int			m_iPrevSceneID 	= 0;
	/// <summary>
	/// Set by callers and consumed once by ReturnScene, which clears it after use.
	/// </summary>
	private int			m_iReturnSceneID 	= 0;
    private bool        m_bLoading		= false;
	/// <summary>
	/// Scene passed to the latest load_Scene call; during Wait this is the Loading scene, which
	/// LoadCompleted then makes current.
	/// </summary>
	private int			m_iLoadingScendID 	= 0;
	private string 		m_strSceneName	= "";
	private MapStage	m_MapStage		= null;
	//---------------------------------------------------------------------------
	private float 		m_fWaitInitTime	= DEFAULT_WAIT_LOAD_TIME;
	/// <summary>
	/// Seconds spent in Init so far; the transition starts once this reaches m_fWaitInitTime, which
	/// is 0.12 s unless LoadScene is given another delay.
	/// </summary>
	private float 		m_fPassInitTime	= 0f;
	//---------------------------------------------------------------------------
	private bool		m_bLockLoad		= false;
	//---------------------------------------------------------------------------
	private Texture2D	m_screenTexture = null;
	/// <summary>
	/// Holds the camera snapshot for fade effects; it stays null when scene effects are off, and
	/// LoadScene then never lets a fade effect through.
	/// </summary>
	private RenderTexture m_screenRenderTexture = null;
	private static float DEFAULT_WAIT_LOAD_TIME = 0.12f;
	
	//---------------------------------------------------------------------------

	private static bool m_bUsingSceneEffect = true;

	private SceneManager()
	{
		m_iCurSceneID = 0;
		m_iNextSceneID = 0;
		m_iPrevSceneID = 0;
		m_iReturnSceneID = 0;
		m_strSceneName = string.Empty;
        m_bLoading = false;
		m_iLoadingScendID = 0;
		m_MapStage = new MapStage();
		m_screenTexture = null;
	}
	
	
	//---------------------------------------------------------------------------
	// 
	//---------------------------------------------------------------------------
	public static	SceneManager	Instance {
		get {
			if(instance == null) {
				instance = new SceneManager();
			}
			return instance;
		}
	}
	//---------------------------------------------------------------------------
	public int sceneID {
		get { return m_iCurSceneID; }
		set { m_iCurSceneID = value; }
	}

	public int prevSceneID {
		get { return m_iPrevSceneID; }
	}

	public int returnSceneID {
		get { return m_iReturnSceneID; }
		set { m_iReturnSceneID = value; }
	}
	
	public string sceneName {
		get { return m_strSceneName; }
		set { m_strSceneName = value; }
	}
	
	public SceneEffect sceneEffect {
		get { return m_eSceneEffect; }
	}
	
	public SceneState sceneState {
		get { return m_eSceneState; }
	}
	
	public bool loading {
		get { return m_bLoading; }
	}
	
	public bool lockLoad {
		get { return m_bLockLoad; }
		set { m_bLockLoad = value; }
	}
	
	//---------------------------------------------------------------------------

	public void Init()
	{
		// 现在场景ID与场景名称
		sceneID = Application.loadedLevel;
		sceneName = Application.loadedLevelName;
		
		updateFloorGround();
		
		// systemMemorySize is in megabytes: below 600 the static effect flag is turned off for the
		// whole run, and below 800 ResourceManager switches to dynamic release, which
		// LoadCompleted checks.
		int sysMemorySize = SystemInfo.systemMemorySize;
		if(sysMemorySize < 600) {
			m_bUsingSceneEffect = false;
		}
		if(sysMemorySize < 800) {
			ResourceManager.dyReleaseResource = true;
		}
		// The render texture is only needed for the fade snapshot taken in Update.
		if(m_bUsingSceneEffect) {
			createScreenRenderTexture();
		}
	}

	private void createScreenTexture()
	{
		int width = System.Math.Max(Screen.width, Screen.height);
		int height = System.Math.Min(Screen.width, Screen.height);
		m_screenTexture = new Texture2D(width, height, TextureFormat.RGB24, false);
	}

	private void createScreenRenderTexture()
	{
		// Width takes the larger screen side and height the smaller, so the texture is landscape
		// in any orientation, e.g. 1080x1920 gives 1920x1080.
		int width = System.Math.Max(Screen.width, Screen.height);
		int height = System.Math.Min(Screen.width, Screen.height);
		m_screenRenderTexture = new RenderTexture(width, height, 8, RenderTextureFormat.ARGB32);
	}

	public Texture2D getScreenTexture()
	{
		return m_screenTexture;
	}

	public RenderTexture getScreenRenderTexture()
	{
		return m_screenRenderTexture;
	}

	public bool isLoadingScene()
	{
		// Each scene check accepts either the tracked ID or the engine's loaded level, so it still
		// matches while the two differ during a transition.
		if(m_iCurSceneID == (int)SceneDefine.Scene_Loading || Application.loadedLevel == (int)SceneDefine.Scene_Loading) {
			return true;
		}
		return false;
	}

	public bool isLoginScene()
	{
		if(m_iCurSceneID == (int)SceneDefine.Scene_Login || Application.loadedLevel == (int)SceneDefine.Scene_Login) {
			return true;
		}
		return false;
	}

	public bool isLobbyScene()
	{
		if(m_iCurSceneID == (int)SceneDefine.Scene_Lobby || Application.loadedLevel == (int)SceneDefine.Scene_Lobby) {
			return true;
		}
		return false;
	}

	public bool isUpdateScene()
	{
		if(m_iCurSceneID == (int)SceneDefine.Scene_Update || Application.loadedLevel == (int)SceneDefine.Scene_Update) {
			return true;
		}
		return false;
	}
    public bool isBattleScene()
	{
		if(m_iCurSceneID == (int)SceneDefine.Scene_Stage || Application.loadedLevel == (int)SceneDefine.Scene_Stage) {
			return true;
		}
		return false;
	}

	public bool isCutScene()
	{
		if(m_iCurSceneID == (int)SceneDefine.Scene_Cutscene || Application.loadedLevel == (int)SceneDefine.Scene_Cutscene) {
			return true;
		}
		return false;
	}

	public bool isInScene(SceneDefine scene)
	{
		if(m_iCurSceneID == (int)scene || Application.loadedLevel == (int)scene) {
			return true;
		}
		return false;
	}

	private void createSceneDestroy()
	{
        // Old scene content is collected under one root object, found by name or created, so that
        // LoadCompleted can remove it with a single destroy even after an additive load leaves it
        // in place.
        GameObject gameObject = GameObject.Find(SCENE_DESTROY);
        if(gameObject == null) {
            gameObject = new GameObject(SCENE_DESTROY);
        }
        
        //--------------------------------------------------
        // 将Scene里面的东西移到gameObject下面，以便处理
        GameObject[] node = UnityEngine.Object.FindSceneObjectsOfType(typeof(GameObject)) as GameObject[];
        foreach(GameObject curr in node) {
        	// Only root objects are moved; their children come along with them.
        	if(curr.transform.parent != null) {
        		continue;
        	}
        	// The screen overlay UI and the game's main static object stay out of the container,
        	// so they survive LoadCompleted's destroy.
        	if(InterfaceManager.Instance.screenTexUI != null 
        		&& curr == InterfaceManager.Instance.screenTexUI.gameObject) {
        		continue;
        	}
        	// The main camera is renamed but not skipped, so it is still moved under the container
        	// and destroyed with the old scene.
        	if(Camera.mainCamera != null && curr == Camera.mainCamera.gameObject) {
        		Camera.mainCamera.name = "_Main Camera";
        	}
			if(curr == Util.gameMain.mainStaticObject) {
        		continue;
        	}
        	curr.transform.parent = gameObject.transform;
        }
	}

	private void destroySceneDestroy()
	{
		// Does nothing if no container exists.
		GameObject gameObject = GameObject.Find(SCENE_DESTROY);
		if(gameObject != null) {
			GameObject.DestroyObject(gameObject);
		}
	}

	private void RenderToTexture(RenderTexture texture)
	{
		Camera[] cameras = Camera.allCameras;
		for(int i=0; i<cameras.Length; i++) {
			Camera camera = cameras[i];
			// 仅渲染无targetTexture的
			if(camera.targetTexture == null) {
				// Each camera without a target renders once into the shared texture, in
				// Camera.allCameras order, against a black background; its colour and null target
				// are then put back, so normal rendering is unchanged.
				Color color = camera.backgroundColor;
				
				camera.backgroundColor = Color.black;
				camera.targetTexture = texture;
				camera.Render();
				camera.targetTexture = null;
				
				camera.backgroundColor = color;
			}
		}
	}

	private void ReleaseAsset()
	{
		ResourceManager.Instance.UnloadAll(false);
	}

	
	//---------------------------------------------------------------------------

	private void _loadScene(int iScene, bool bAsync)
	{
		// Unused assets are freed before Null and Loading loads, and before fade-black loads only
		// when async; FadeOut_BG loads never free them here.
		if(m_eSceneEffect == SceneEffect.SceneEffect_Null || m_eSceneEffect == SceneEffect.SceneEffect_Loading) {
			ResourceManager.UnloadUnusedAssets(false);
		}
		else if(m_eSceneEffect == SceneEffect.SceneEffect_FadeInOut_Black || m_eSceneEffect == SceneEffect.SceneEffect_FadeInOut_Black_Loading) {
			if(bAsync) {
				ResourceManager.UnloadUnusedAssets(false);
			}
		}
		load_Scene(iScene, bAsync);
	}
	
	public void load_Scene(int iScene, bool bAsync)
	{
        // Marks a load in progress; only the final branch of LoadCompleted clears it, so it stays
        // true through the intermediate Loading scene.
        m_bLoading = true;
        
		m_iLoadingScendID = iScene;
		// create SceneDestroy
		createSceneDestroy();
		// The int ID is cast to SceneDefine and mapped to the level name the Application load
		// calls take.
		string name = SceneName.getSceneName((SceneDefine)iScene);
		
		// The effect picks the load mode: Null and Loading replace the scene, FadeOut_BG always
		// loads additively so the old content gathered above stays until LoadCompleted destroys
		// it, and fade-black replaces when async but adds when sync.
		if(m_eSceneEffect == SceneEffect.SceneEffect_Null || m_eSceneEffect == SceneEffect.SceneEffect_Loading) {
			if(bAsync) {
				Application.LoadLevelAsync(name);
			} else {
				Application.LoadLevel(name);
			}
		}
		else if(m_eSceneEffect == SceneEffect.SceneEffect_FadeOut_BG) {
			if(bAsync) {
				Application.LoadLevelAdditiveAsync(name);
			} else {
				Application.LoadLevelAdditive(name);
			}
		}
		else if(m_eSceneEffect == SceneEffect.SceneEffect_FadeInOut_Black 
				|| m_eSceneEffect == SceneEffect.SceneEffect_FadeInOut_Black_Loading) {
			if(bAsync) {
				Application.LoadLevelAsync(name);// 使用淡入淡出特效时必须使用此产生黑色背景
			} else {
				Application.LoadLevelAdditive(name);
			}
		}
	}

	public bool ReturnScene(SceneDefine topScene)
	{
		// A stored return scene is used once: e.g. returnSceneID 5 loads scene 5 and is reset to 0
		// even if LoadScene rejects the request.
		if(returnSceneID != 0) {
			bool result = LoadScene((SceneDefine)returnSceneID);
			returnSceneID = 0;
			return result;
		}
		return LoadScene(topScene);
	}

	public bool ReturnPrevScene(SceneDefine topScene)
	{
		return ReturnPrevScene(topScene, SceneEffect.SceneEffect_FadeOut_BG);
	}

	public bool ReturnPrevScene(SceneDefine topScene, SceneEffect sEffect)
	{
		// Falls back to topScene when no previous scene has been recorded (ID 0).
		if(Instance.prevSceneID != 0) {
			return Instance.LoadScene((SceneDefine)Instance.prevSceneID, sEffect);
		}
		return Instance.LoadScene(topScene, sEffect);
	}

	// 切换场景
	public bool LoadScene(SceneDefine eScene)
	{
		return LoadScene(eScene, SceneEffect.SceneEffect_FadeOut_BG);
	}

	public bool LoadScene(SceneDefine eScene, SceneEffect sEffect)
	{
		return LoadScene(eScene, sEffect, DEFAULT_WAIT_LOAD_TIME);
	}

	public bool LoadScene(SceneDefine eScene, SceneEffect sEffect, float waitTime)
	{
		// Requests are rejected while loading is locked, while another transition is still
		// running, or when the target is already the current scene.
		if(m_bLockLoad) {
			return false;
		}
		if(m_eSceneState != SceneState.SceneState_Null) {
			return false;
		}
		if(sceneID == (int)eScene) {
			return false;
		}
		
		Util.Log("SceneManager LoadScene:" + eScene);
		
		// Without scene effects any non-Null effect becomes Loading, so the fade paths that need
		// the render texture are never taken.
		if(!m_bUsingSceneEffect && sEffect != SceneEffect.SceneEffect_Null) {
			sEffect = SceneEffect.SceneEffect_Loading;
		}
		
		m_iNextSceneID = (int)eScene;
		// The outgoing scene becomes the previous scene that ReturnPrevScene later uses.
		m_iPrevSceneID = m_iCurSceneID;
		m_eSceneState = SceneState.SceneState_Init;
		m_eSceneEffect = sEffect;
		m_fPassInitTime = 0f;
		m_fWaitInitTime = waitTime;
		// 先停止播放背景音乐
		StopSceneBGM();
		return true;
		
	}
	//---------------------------------------------------------------------------
	public void LoadCompleted()
	{
		// On every call, whichever branch follows, this unlocks loading, input timing and network
		// sending, and frees assets under dynamic release.
		m_bLockLoad = false;
		GameMain.InputTime = 0f;
		// 场景加载结束，解锁数据发送
		NetworkManager.Instance.sendLock = false;
		destroySceneDestroy();// 最后才删掉，防止加载中的东西用了
		if(ResourceManager.dyReleaseResource) {
			ResourceManager.UnloadUnusedAssets(true);
		}
		// Wait means the intermediate Loading scene has just finished and becomes current; with
		// FadeOut_BG this call is what moves the machine to Start, since Update's Wait case has no
		// branch for that effect.
		if(m_eSceneState == SceneState.SceneState_Wait) {
			//--- 等待切换的状态
			m_iCurSceneID = m_iLoadingScendID;
			m_iLoadingScendID = 0;
			if(m_eSceneEffect == SceneEffect.SceneEffect_FadeOut_BG) {
				m_eSceneState = SceneState.SceneState_Start;
			}
		} else {
			//--- LoadCompleted的状态
			m_bLoading = false;
			// Otherwise the destination itself has finished; the >0 check keeps the current ID
			// when no request was pending.
			m_iLoadingScendID = 0;
			if(m_iNextSceneID > 0) {
				m_iCurSceneID = m_iNextSceneID;
				m_iNextSceneID = 0;
			}
			// 载入关卡地图
			LoadStage();
			// 载入cutscene
			LoadCutscene();
			// 播放场景带的背景音乐
			PlaySceneBGM();
			
			// LoadCutscene may already have started a new request (state Init) through
			// ReturnPrevScene; this check keeps that request instead of overwriting it.
			if(m_eSceneState != SceneState.SceneState_Init) {
				m_eSceneState = SceneState.SceneState_LoadCompleted;
			}
			
			// The finished scene's ID is saved under the current-scene key through NetMsg.
			NetMsg.SendSaveCustomDataRpt((int)customDataKey.Key_CurrentScene, m_iCurSceneID);
			
			Util.Log("SceneManager LoadCompleted:" + m_iCurSceneID);
		}
	}

	public void LoadStage()
	{
		if(!isBattleScene()) {
			return;
		}
        RegionalMapInfo regionalMap = BattleManager.Instance.RegionalInfo;
        if(regionalMap != null) {
            // The stage prefab is loaded from "Stage/" plus the stage name, placed at the origin
            // and renamed to the stage name.
            string path = "Stage/" + regionalMap.StageName;
            GameObject prefab = ResourceManager.Load(path, typeof(GameObject)) as GameObject;
            if(prefab != null) {
                GameObject obj = ResourceManager.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                obj.name = regionalMap.StageName;
            }
        }
        // Camera init and the floor rebuild run even when there is no regional map info or the
        // prefab fails to load.
        CameraControl.Instance.InitCamera();
        
        // 构造地面
        updateFloorGround();
	}

	public void LoadCutscene()
	{
		if(!isCutScene()) {
			return;
		}
		string cut = TutorialManager.Instance.cutsceneName;
		// With no cutscene name or no prefab, the guide is marked complete and the state reset to
		// Null so LoadScene accepts the return; it goes to the previous scene, or Scene_Info if
		// none, with a black fade.
		if(cut == null || cut == string.Empty) {
			TutorialManager.CutsceneToBattle = false;
			TutorialManager.Instance.CompletedGuide();
			m_eSceneState = SceneState.SceneState_Null;
			Instance.ReturnPrevScene(SceneDefine.Scene_Info, SceneEffect.SceneEffect_FadeInOut_Black);
			return;
		}
		string path = "Cutscene/" + cut;
		GameObject prefab = ResourceManager.Load(path, typeof(GameObject)) as GameObject;
		if(prefab != null) {
			GameObject obj = ResourceManager.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
			obj.name = cut;
		} else {
			TutorialManager.CutsceneToBattle = false;
			TutorialManager.Instance.CompletedGuide();
			m_eSceneState = SceneState.SceneState_Null;
			Instance.ReturnPrevScene(SceneDefine.Scene_Info, SceneEffect.SceneEffect_FadeInOut_Black);
		}
	}

	public void CheckNoticeBroadcast()
	{
		// Notices are not checked in battle, lobby or ReadyContrast scenes.
		if(isBattleScene() || isInScene(SceneDefine.Scene_Lobby) || 
			isInScene(SceneDefine.Scene_ReadyContrast)) {
			return;
		}
		NoticeBroadcast.CheckNoticeBroadcast();
	}
	
	public MapStage getMapStage()
	{
		return m_MapStage;
	}
	
	protected void updateFloorGround()
	{
		m_MapStage.updateMapInfo();
	}

	protected void PlaySceneBGM()
	{
		// ID 0 or below means no scene is tracked, so there is no music to look up.
		if(m_iCurSceneID <= 0) {
			return;
		}
		// Battle and cutscene scenes get no scene music from here.
		if(isBattleScene() || isCutScene()) {
			return;
		}
		sceneBGM bgm = GameConfig.Instance.GetSceneBGM(m_iCurSceneID);
		if(bgm != null) {
			AudioManager.Instance.PlayMusic(bgm.soundID, true);
		}
	}

	protected void StopSceneBGM()
	{
		// LoadScene calls this before changing the IDs, so it stops the outgoing scene's music.
		if(m_iCurSceneID <= 0) {
			return;
		}
		sceneBGM bgm = GameConfig.Instance.GetSceneBGM(m_iCurSceneID);
		if(bgm != null) {
			AudioManager.Instance.StopMusic(bgm.soundID);
		}
	}

	//---------------------------------------------------------------------------
	// 
	//---------------------------------------------------------------------------
	public void Update()
	{
		// MapStage updates every frame, whatever the transition state.
		m_MapStage.Update();
		switch(m_eSceneState) {
		case SceneState.SceneState_Init:
			// Example: with the default 0.12 s and frames of about 0.0167 s at 60 fps, the
			// transition starts on the eighth frame in Init.
			m_fPassInitTime += Time.deltaTime;
			if(m_fPassInitTime >= m_fWaitInitTime) {
				
				GameMain.InputTime = 0f;
				
				// Any existing screen overlay UI is destroyed before the transition begins.
				if(InterfaceManager.Instance.screenTexUI != null) {
                    InterfaceManager.Instance.screenTexUI.DestroyObject();
				}

				// Null goes straight to loading the destination, with no Loading scene.
				if(m_eSceneEffect == SceneEffect.SceneEffect_Null) {
					m_eSceneState = SceneState.SceneState_Start;
				}
				else if(m_eSceneEffect == SceneEffect.SceneEffect_Loading) {
					_loadScene((int)SceneDefine.Scene_Loading, false);// Loading
					m_eSceneState = SceneState.SceneState_Wait;
				}
				else {
					// 产生动态贴图，当前渲染到动态贴图
					RenderToTexture(m_screenRenderTexture);
					// 加载新场景
					_loadScene((int)SceneDefine.Scene_Loading, false);// Loading
					m_eSceneState = SceneState.SceneState_Wait;
				}
			}
			break;
		case SceneState.SceneState_Wait:
			// 如果加载场景(Loading...)
			if(m_eSceneEffect == SceneEffect.SceneEffect_FadeInOut_Black
						|| m_eSceneEffect == SceneEffect.SceneEffect_FadeInOut_Black_Loading) {
				// Fade-black waits until the overlay reports its fade-in done, or until there is
				// no overlay.
				if(InterfaceManager.Instance.screenTexUI == null 
					|| InterfaceManager.Instance.screenTexUI.fadeInCompleted) {
					m_eSceneState = SceneState.SceneState_Start;
				}
			}
			else if(m_eSceneEffect == SceneEffect.SceneEffect_Loading) {
				m_eSceneState = SceneState.SceneState_Start;
			}
			break;
		case SceneState.SceneState_Start:
			// Before the async load, assets are force-freed when the platform call reports less
			// than 128.
			long UNUSED = PlatformInterface.getmem_UNUSED();
			GameUtility.Util.Log("usable memorysize:" + UNUSED);
			if(UNUSED < 128L) {
				ResourceManager.UnloadUnusedAssets(true);
			}
			_loadScene(m_iNextSceneID, true);
			m_eSceneState = SceneState.SceneState_Loading;
			break;
		// Loading has no per-frame work; only LoadCompleted moves the state on.
		case SceneState.SceneState_Loading:
			break;
		case SceneState.SceneState_LoadCompleted:
			// The overlay fades out only once the Loading scene is no longer active.
			if(!isLoadingScene() && InterfaceManager.Instance.screenTexUI != null) {
				InterfaceManager.Instance.screenTexUI.playFadeOutTweenAnim();
			}
			// 如果载入的场景是战斗，开始战斗
			if(isBattleScene()) {
				// 初始化战斗
            	BattleManager.Instance.startBattle();
			}
			// 检查有没有公告
			CheckNoticeBroadcast();
			// Returning to Null lets LoadScene accept the next request.
			m_eSceneState = SceneState.SceneState_Null;
			break;
		}
	}

//---------------------------------------------------------------------------
}
