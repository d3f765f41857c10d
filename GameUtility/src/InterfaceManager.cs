/*
 * Acts as the single hub through which game screens are created, looked up and shown. The instance
 * is created on first access. It keeps a public property for each screen and a name-keyed registry
 * of BaseUI objects. Load and create helpers instantiate prefabs from the "UI/" resource folder
 * under the 2D root or its panel. Notice, message-box and waiting helpers create their prefab on
 * first use and then forward text to the matching property. updatePlayerStatus pushes a status
 * refresh to every screen that is currently set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using ProtoBuf;

public class InterfaceManager {
  /// <summary>
  /// Private so that instances come only from Instance; the registry dictionary exists from
  /// construction, so registerUI and getRegisterUI never see it null.
  /// </summary>
  private InterfaceManager () {
    m_registerUIList = new Dictionary<string, BaseUI> ();
  }

  static InterfaceManager instance = null;
  public static InterfaceManager Instance {
    get {
      // Creates the manager on first read and returns that same object on every later read.
      if (instance == null) {
        instance = new InterfaceManager ();
      }
      return instance;
    }
  }

  //-----------------------------------------------------
  public StartLoadingUI startLoadingUI { get; set; }
  public QuickLoginUI quickLoginUI { get; set; }
  public RegisterUI newAccountUI { get; set; }
  public CreateNameUI newRoleUI { get; set; }
  public UpdateData updateDataUI { get; set; }

  //info	
  public InfoUI infoUI { get; set; }
  public MainUI mainUI { get; set; }

  //map
  public MapUI mapUI { get; set; }
  public SelectMapUI selectMapUI { get; set; }
  public SelectMapDetailUI selectMapDetailUI { get; set; }

  //battle
  public MiniMapUI miniMapUI { get; set; }
  public ReadyBattleUI readyBattleUI { get; set; }

  //property
  public PropertyUI propertyUI { get; set; }

  //equip
  public EquipUI equipUI { get; set; }
  public EquipUpgradeUI equipUpgradeUI { get; set; }
  public EquipComposeUI equipComposeUI { get; set; }

  //general
  public CreateGeneralUI createGeneralUI { get; set; }

  //battle talk
  public BattleTalkUI battleTalkUI { get; set; }

  //role talk
  public RoleTalkUI roleTalkUI { get; set; }

  //loading
  public LoadingUI loadingUI { get; set; }
  public ScreenTextureUI screenTexUI { get; set; }
  public ScreenBlackUI screenBlackUI { get; set; }

  //general controll
  public GeneralListControlUI generalListControlUI { get; set; }
  public GeneralUpgradeUI generalUpgradeUI { get; set; }
  public GeneralSellUI generalSellUI { get; set; }
  public GeneralRecruitUI generalRecruitUI { get; set; }
  public RisingStarUI risingStarUI { get; set; }
  public ManorLevelUpDetailUI manorLevelUpDetailUI { get; set; }

  //manor
  public ManorMap manorMap { get; set; }
  public ManorFightUI manorFightUI { get; set; }
  public ManorRevengeUI manorRevengeUI { get; set; }
  //friend
  public FriendUIFriendFarme friendUIFriendFarme { get; set; }
  public FriendUIBookFarme friendUIBookFarme { get; set; }
  public FriendUIManorFarme friendUIManorFarme { get; set; }
  public FriendUIAddFriendModels friendUIAddFriendModels { get; set; }
  public FriendUIEnemiesFarme friendUIEnemiesFarme { get; set; }

  public ManorUI manorUI { get; set; }

  public RisingStarStart risingStarStart { get; set; }

  public CommonTopUI commonTopUI { get; set; }
  public CommonBottomUI commonBottomUI { get; set; }
  public LieutenantShowGeneralModel lieutenantShowGeneralModel { get; set; }

  //For Ladder
  public LadderList ladderList { get; set; }
  public LadderShow ladderShow { get; set; }
  public LadderReward ladderReward { get; set; }
  public ResourceDetailUI resourceDetailUI { get; set; }
  //VIP
  public VIPUI vipUI { get; set; }
  public VIPTopInfo vipTopInfo { get; set; }

  //SignIn
  public SignInUI signinUI { get; set; }
  public BeatDongUI beatDongUI { get; set; }

  //General
  public GeneralInfoPage generalInfoPage { get; set; }
  public GeneralEquipPage generalEquipPage { get; set; }
  public GeneralUpgradePage generalUpgradePage { get; set; }

  //Fragment
  public FragItemFightUI fragItemFightUI { get; set; }

  //GetItemUI
  public NewItemDialog newItemDialog { get; set; }

  //EquipTip
  public EquipTip equipTip { get; set; }

  public AidTipUI aidTip { get; set; }

  public skillShowUI skillShow { get; set; }

  //Map and BossLevel
  public MapLevelDetailUI mapLevelDetailUI { get; set; }
  public BossLevelDetailUI bossLevelDetailUI { get; set; }

  public StarReward starReward { get; set; }

  public AchievementUI achievementUI { get; set; }

  //Lieutenant
  public LieutenantUI lieutenantUI { get; set; }

  //Acitvity
  public ActivityDates activityDates { get; set; }
  //Pay
  public PayUI payUI { get; set; }
  //CashShop
  public CashShopUI cashShopUI { get; set; }
  //ItemBuy
  public ItemBuyDialog itemBuyDialog { get; set; }
  public QuickCommonBuyDialog quickCommonBuyDialog { get; set; }
  public QuickHufuBuyDialog quickHufuBuyDialog { get; set; }
  public VSwonUI vswonUI { get; set; }
  public VRunawayRankingUI vRunawayRankingUI { get; set; }
  public VRunawayUI vRunawayUI { get; set; }
  public VRunawayAdd vRunawayAdd { get; set; }
  public VIkkitousenUI vIkkitousenUI { get; set; }
  public SurrenderUI surrenderUI { get; set; }
  public MajesticUI majesticUI { get; set; }
  public ChallengeUI _challengeUI { get; set; }

  public VIPFrame _vipFrame { get; set; }

  public MailMode _mailMode { get; set; }
  public ChatModeUI _chatModeUI { get; set; }

  public LevelUPBoxUI levelUPBoxUI { get; set; }

  public HelpSystem helpSystem { get; set; }

  public ActivityCBP activityCBP { get; set; }
  public ActivityMenghuo activityMenghuo { get; set; }
  public AcitvityChargeReward acitvityChargeReward { get; set; }
  //首次充值
  public ActivityFirstCharge activityFirstCharge { get; set; }

  //CashShop
  public ExchangeBox exchangeBoxUI { get; set; }
  public MessageBox msgBoxUI { get; set; }
  public NoticeMessage noticeMsgUI { get; set; }
  public NoticeBroadcast noticeBroadcastUI { get; set; }
  public Waiting waitingUI { get; set; }
  public ReConnection reconnectionUI { get; set; }
  //GM commmand
  public GMCommandUI gmcommandUI { get; set; }
  /// <summary>
  /// Registry keyed by the GameObject name of each BaseUI; lookups are by exact name.
  /// </summary>
  Dictionary<string, BaseUI> m_registerUIList;
  /// <summary>
  /// Stores the UI under its current GameObject name. A second UI with the same name replaces the
  /// first, so only the latest one can be looked up.
  /// </summary>
  public void registerUI (BaseUI ui) {
    string name = ui.name;
    m_registerUIList[name] = ui;
  }
  /// <summary>
  /// Returns null rather than throwing when no UI was registered under the name.
  /// </summary>
  public BaseUI getRegisterUI (string name) {
    if (m_registerUIList.ContainsKey (name) == true) {
      return m_registerUIList[name];
    }
    return null;
  }
  //-----------------------------------------------------
  public bool Init () {
    return true;
  }

  /// <summary>
  /// Creates the GM command UI, which CreateGMCommandUI still skips unless its own conditions hold.
  /// </summary>
  public void InitControl () {
    CreateGMCommandUI ();
  }

  //-----------------------------------------------------
  public void startBattleBeforce () {
    miniMapUI._start ();
  }
  public void startBattleAfter () {
    // Expects mainUI to be set already, as in startBattleBeforce.
    mainUI._start ();
  }

  /// <summary>
  /// Parents the new UI under the 2D panel found beneath the 2D root. Returns null when that panel
  /// is missing, without loading the prefab.
  /// </summary>
  public GameObject LoadUI (string uiName, float z = 0) {
    GameObject panel = GameUtility.Util.FindChild (GameUtility.Util.UI_ROOT_2D, GameUtility.Util.UI_PANEL_2D);
    if (panel == null) {
      return null;
    }
    return LoadUI (uiName, panel, z);
  }

  /// <summary>
  /// Parents the new UI directly under the 2D root rather than its panel, with z fixed at 0.
  /// </summary>
  public GameObject LoadRootUI (string uiName) {
    GameObject panel = GameObject.Find (GameUtility.Util.UI_ROOT_2D);
    if (panel == null) {
      return null;
    }
    return LoadUI (uiName, panel, 0f);
  }

  /// <summary>
  /// Instantiates an already loaded object instead of a resource path. Unlike the string overload,
  /// it resets the local position to zero after parenting and leaves the clone's name as Unity
  /// gives it.
  /// </summary>
  public GameObject LoadUI (GameObject ui, GameObject parentObj, float z = 0) {
    if (ui == null) {
      return null;
    }
    GameObject go = UnityEngine.Object.Instantiate (ui, new Vector3 (0, 0, z), Quaternion.identity) as GameObject;

    if (parentObj != null) {
      go.transform.parent = parentObj.transform;
    }
    Transform tran = go.transform;
    tran.localPosition = Vector3.zero;
    tran.localScale = Vector3.one;
    tran.localRotation = Quaternion.identity;
    return go;
  }

  /// <summary>
  /// Loads the prefab from "UI/" plus uiName and returns null if it is not found. The clone is
  /// renamed to uiName, so FindUI(uiName) can find it later under the panel.
  /// </summary>
  public GameObject LoadUI (string uiName, GameObject parentObj, float z = 0) {
    string _uiName = uiName;
    string file = "UI/" + _uiName;
    GameObject prefab = ResourceManager.Load (file, typeof(GameObject)) as GameObject;
    if (prefab == null) {
      return null;
    }
    GameObject go = UnityEngine.Object.Instantiate (prefab, new Vector3 (0, 0, z), Quaternion.identity) as GameObject;

    if (parentObj != null) {
      // Setting transform.parent keeps the world position, so the local position becomes the
      // offset of (0,0,z) from the parent; only scale and rotation are reset below.
      go.transform.parent = parentObj.transform;
    }
    go.name = _uiName;
    Transform tran = go.transform;
    tran.localScale = Vector3.one;
    tran.localRotation = Quaternion.identity;


    return go;
  }

  /// <summary>
  /// Destroys only the first HelpSystem found under the 2D panel and returns false when the panel
  /// or a HelpSystem is missing. Unity's Destroy takes effect at the end of the frame, and the
  /// helpSystem property is not cleared here.
  /// </summary>
  public bool DestroyHelpSystem () {
    GameObject panel = GameUtility.Util.FindChild (GameUtility.Util.UI_ROOT_2D, GameUtility.Util.UI_PANEL_2D);
    if (panel == null) {
      return false;
    }
    HelpSystem helpSystem1 = panel.GetComponentInChildren<HelpSystem> ();
    if (helpSystem1 == null) {
      return false;
    }
    UnityEngine.Object.Destroy (helpSystem1.gameObject);

    return true;
  }

  /// <summary>
  /// Looked up by name on every read, so it is null whenever no object with the root name is found.
  /// </summary>
  public GameObject root2D {
    get {
      return GameObject.Find (GameUtility.Util.UI_ROOT_2D);
    }
  }

  public GameObject panel2D {
    get {
      return GameUtility.Util.FindChild (GameUtility.Util.UI_ROOT_2D, GameUtility.Util.UI_PANEL_2D);
    }
  }

  /// <summary>
  /// Searches only the children of the 2D panel for uiName, which matches the names that LoadUI
  /// gives to the UIs it creates.
  /// </summary>
  public GameObject FindUI (string uiName) {
    GameObject panel = GameUtility.Util.FindChild (GameUtility.Util.UI_ROOT_2D, GameUtility.Util.UI_PANEL_2D);
    if (panel == null) {
      return null;
    }
    Transform tran = panel.transform.FindChild (uiName);
    if (tran == null) {
      return null;
    }
    return tran.gameObject;
  }

  public GameObject FindRootUI (string uiName) {
    return GameUtility.Util.FindChild (GameUtility.Util.UI_ROOT_2D, uiName);
  }

  /// <summary>
  /// Returns true without loading anything when GameObject.Find already finds an object with this
  /// name. Otherwise the prefab is placed at the world origin with no parent, and the method
  /// returns false only if the prefab is missing.
  /// </summary>
  public bool createRootUI (string uiName) {
    string _uiName = uiName;
    GameObject go2 = GameObject.Find (_uiName);
    if (go2 != null) {
      return true;
    }
    string file = "UI/" + _uiName;
    GameObject prefab = ResourceManager.Load (file, typeof(GameObject)) as GameObject;
    if (prefab == null) {
      return false;
    }
    GameObject go = UnityEngine.Object.Instantiate (prefab, Vector3.zero, Quaternion.identity) as GameObject;
    go.name = _uiName;

    return true;
  }

  //-----------------------------------------------------
  //"NoticeMessage"
  bool createNoticeMessageUI () {
    GameObject root = GameObject.Find (GameUtility.Util.UI_ROOT_2D);
    if (root == null) {
      return false;
    }
    string uiname = "NoticeMessage";
    string file = "UI/" + uiname;
    GameObject prefab = Resources.Load (file, typeof(GameObject)) as GameObject;
    if (prefab == null) {
      return false;
    }
    GameObject go = UnityEngine.Object.Instantiate (prefab, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
    go.transform.parent = root.transform;
    go.name = uiname;
    Transform tran = go.transform;
    tran.localScale = Vector3.one;
    tran.localRotation = Quaternion.identity;

    return true;
  }
  /// <summary>
  /// Looks up the text for the ID. If none exists it shows a placeholder, for example msgID 42
  /// shows "Message : 42".
  /// </summary>
  public void NoticeMessage (int msgID) {
    string text = GameConfig.Instance.GetGloableString (msgID);
    if (text == null) {
      text = "Message : " + msgID;
    }
    NoticeMessage (text);
  }
  public void NoticeMessage (string msg) {
    Color color = new Color (1f, 1f, 1f, 1f);
    NoticeMessage (msg, color);

  }
  /// <summary>
  /// Creates the notice prefab on first use. Nothing here assigns noticeMsgUI, so the second check
  /// returns silently unless the property was set while the prefab was being created.
  /// </summary>
  public void NoticeMessage (string msg, Color color) {
    if (noticeMsgUI == null) {
      createNoticeMessageUI ();
    }
    if (noticeMsgUI == null) {
      return;
    }
    noticeMsgUI.NoticeText (msg, color);
  }
  public void HideNoticeMessage () {
    if (noticeMsgUI == null) {
      return;
    }
    noticeMsgUI.Hide ();
  }

  /// <summary>
  /// Error codes come from a separate text table from message IDs. A missing entry shows, for
  /// example, "Errcode : 5" in white.
  /// </summary>
  public void NoticeErrcode (int errcode) {
    Color color = new Color (1f, 1f, 1f, 1f);
    string text = GameConfig.Instance.GetErrcodeText (errcode);
    if (text == null) {
      text = "Errcode : " + errcode;
    }
    NoticeMessage (text, color);
  }
  //-----------------------------------------------------
  bool createMessageBoxUI () {
    GameObject root = GameObject.Find (GameUtility.Util.UI_ROOT_2D);
    if (root == null) {
      return false;
    }
    string uiname = "MessageBox";
    string file = "UI/" + uiname;
    GameObject prefab = Resources.Load (file, typeof(GameObject)) as GameObject;
    if (prefab == null) {
      return false;
    }
    GameObject go = UnityEngine.Object.Instantiate (prefab, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
    go.transform.parent = root.transform;
    go.name = uiname;
    Transform tran = go.transform;
    tran.localScale = Vector3.one;
    tran.localRotation = Quaternion.identity;

    return true;
  }

  public void MessageBox (string msg) {
    MessageBox (msg, string.Empty);
  }
  public void MessageBox (int msgID) {
    string text = GameConfig.Instance.GetGloableString (msgID);
    if (text == null) {
      text = "Message : " + msgID;
    }
    MessageBox (text, string.Empty);
  }
  public void MessageBox (int msgID, MsgBoxType boxType) {
    string text = GameConfig.Instance.GetGloableString (msgID);
    if (text == null) {
      text = "Message : " + msgID;
    }
    MessageBox (text, string.Empty, boxType);
  }
  /// <summary>
  /// A box given only a message and title always uses the OK type.
  /// </summary>
  public void MessageBox (string msg, string title) {
    MessageBox (msg, title, MsgBoxType.MsgBoxType_OK);
  }

  public void MessageBox (string msg, MsgBoxType boxType) {
    MessageBox (msg, string.Empty, boxType);
  }

  public void MessageBox (string msg, string title, MsgBoxType boxType) {
    MsgBoxInfo msgInfo = new MsgBoxInfo ();
    msgInfo.msg = msg;
    msgInfo.title = title;
    msgInfo.boxType = boxType;
    MessageBox (msgInfo);
  }

  /// <summary>
  /// Every MessageBox overload ends here. An empty or null message is replaced with "Message :
  /// Empty" before display, so the box never shows blank text.
  /// </summary>
  public void MessageBox (MsgBoxInfo msgInfo) {
    if (msgBoxUI == null) {
      createMessageBoxUI ();
    }
    if (msgBoxUI == null) {
      return;
    }
    if (msgInfo.msg == null || msgInfo.msg == string.Empty) {
      msgInfo.msg = "Message : Empty";
    }
    msgBoxUI.ShowMessageBox (msgInfo);
  }

  //-----------------------------------------------------
  //"NoticeWaiting"
  bool createNoticeWaiting () {
    GameObject root = GameObject.Find (GameUtility.Util.UI_ROOT_2D);
    if (root == null) {
      return false;
    }
    string uiname = "waiting";
    string file = "UI/" + uiname;
    GameObject prefab = ResourceManager.Load (file, typeof(GameObject)) as GameObject;
    if (prefab == null) {
      return false;
    }
    GameObject go = UnityEngine.Object.Instantiate (prefab, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
    go.transform.parent = root.transform;
    go.name = uiname;
    Transform tran = go.transform;
    tran.localScale = Vector3.one;
    tran.localRotation = Quaternion.identity;

    return true;
  }
  public void NoticeWaiting (float delay = 0.2f) {
    string text;
    text = text = "Waiting...";
    NoticeWaiting (text, delay);
  }
  /// <summary>
  /// A timeout of 0 is passed on unchanged; a missing text for the ID shows, for example, "Waiting
  /// : 12".
  /// </summary>
  public void NoticeWaiting (int msgID, float delay = 0.2f, int timeout = 0) {
    string text = GameConfig.Instance.GetGloableString (msgID);
    if (text == null) {
      text = "Waiting : " + msgID;
    }
    NoticeWaiting (text, delay, timeout);
  }
  public void NoticeWaiting (string msg, float delay = 0.2f, int timeout = 0) {
    Color color = new Color (1f, 1f, 1f, 1f);
    NoticeWaiting (msg, color, delay, timeout);
  }
  /// <summary>
  /// Shows nothing while ReConnection reports a reconnect in progress. Otherwise it creates the
  /// waiting prefab on first use and returns silently if waitingUI is still null afterwards.
  /// </summary>
  public void NoticeWaiting (string msg, Color color, float delay = 0.2f, int timeout = 0) {
    if (ReConnection.isReconnecting () == true) {
      return;
    }
    if (waitingUI == null) {
      createNoticeWaiting ();
    }
    if (waitingUI == null) {
      return;
    }
    waitingUI.NoticeText (msg, color, delay, timeout);
  }
  /// <summary>
  /// Does nothing when no waiting UI exists, so it can be called whether or not NoticeWaiting ran.
  /// </summary>
  public void EndNoticeWaiting () {
    if (waitingUI == null) {
      return;
    }
    waitingUI.EndNotice ();
  }

  //-----------------------------------------------------
  //fx
  public GameObject PlayUIFX (string fxName, GameObject parentObj) {
    string file = "FX/UI/" + fxName;
    GameObject prefab = ResourceManager.Load (file, typeof(GameObject)) as GameObject;
    if (prefab == null) {
      return null;
    }
    GameObject go = UnityEngine.Object.Instantiate (prefab, Vector3.zero, Quaternion.identity) as GameObject;
    go.name = fxName;
    if (parentObj != null) {
      go.transform.parent = parentObj.transform;
      Transform tran = go.transform;
      tran.localPosition = Vector3.zero;
      tran.localRotation = Quaternion.identity;
      tran.localScale = Vector3.one;
    }

    return go;
  }

  /// <summary>
  /// Runs only when GameMain.showGMCommand is set and gmcommandUI is still null, and is skipped
  /// when the scene ID is 7 or 0. The UI is loaded under the 2D panel.
  /// </summary>
  void CreateGMCommandUI () {
    if (GameMain.showGMCommand == false) {
      return;
    }
    if (gmcommandUI != null) {
      return;
    }
    int sceneId = SceneManager.Instance.sceneID;
    if (sceneId == 7 || sceneId == 0) {
      return;
    }
    LoadUI ("GMCommandUI");
  }

  /// <summary>
  /// Loads the "QuickCommonBuy" prefab under the 2D root on first use, then returns silently if
  /// quickCommonBuyDialog is still unset.
  /// </summary>
  public void QuickCommonBuy (QuickCommonBuyDialog.QuickCommonBuyType buyType, QuickCommonBuyDialog.ItemBuyCompletedEvent completedEvent = null, params string[] args) {
    if (quickCommonBuyDialog == null) {
      LoadRootUI ("QuickCommonBuy");
    }
    if (quickCommonBuyDialog == null) {
      return;
    }
    quickCommonBuyDialog.ShowBuy (buyType, completedEvent, args);
  }

  /// <summary>
  /// Unlike QuickCommonBuy, this loads its dialog under the 2D panel rather than the root.
  /// </summary>
  public void QuickHufuBuy (int baseCount, RecruitTypes type, QuickHufuBuyDialog.ItemBuyCompletedEvent completedEvent = null) {
    if (quickHufuBuyDialog == null) {
      LoadUI ("QuickHufuBuyDialog");
    }
    if (quickHufuBuyDialog == null) {
      return;
    }
    quickHufuBuyDialog.ShowBuy (baseCount, type, completedEvent);
  }

  /// <summary>
  /// Each screen is refreshed only if its property is non-null, so screens that are not open are
  /// skipped. The top and bottom bars, map, VIP info, resource detail and map selection use
  /// Refresh, while the rest use updatePlayerStatus.
  /// </summary>
  public void updatePlayerStatus () {
    if (infoUI != null) {
      infoUI.updatePlayerStatus ();
    }
    if (cashShopUI != null) {
      cashShopUI.updatePlayerStatus ();
    }
    if (generalRecruitUI != null) {
      generalRecruitUI.updatePlayerStatus ();
    }

    if (manorUI != null) {
      manorUI.updatePlayerStatus ();
    }
    if (commonTopUI != null) {
      commonTopUI.Refresh ();
    }
    if (commonBottomUI != null) {
      commonBottomUI.Refresh ();
    }
    if (mapUI != null) {
      mapUI.Refresh ();
    }
    if (vipTopInfo != null) {
      vipTopInfo.Refresh ();
    }
    if (resourceDetailUI != null) {
      resourceDetailUI.Refresh ();
    }
    if (selectMapUI != null) {
      selectMapUI.Refresh ();
    }
  }
}
