/*
 * Drives a character-creation screen with three slot-machine style columns, one per GeneralType,
 * and lets the player pick one general and send a create request. Awake caches the named child
 * controls, the two roll images and their rest positions for each column, and wires the buttons.
 * Each frame, updateRollAnim scrolls the images and advances the selected index, then FXUpdate
 * reacts to finished columns with glow and prompt animations. Rolling must be finished before any
 * button handler acts. The chosen ID is sent to the server, and OnCreateGeneral handles the reply
 * and switches scenes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameUtility;

public class CreateGeneralUI : BaseUI 
{
    private const string  STR_RETURN_BUTTON = "return_Button";
    private const string  STR_SELECT_BUTTON = "Select_Button";
    private const string  STR_START_BUTTON_ONCE = "Start_Button";
	//UILabel
    private const string  STR_GENERAL_NAME = "labName";
    private const string  STR_GENERAL_INFO = "card_info";
    /// <summary>
    /// Three start-button names, one per column, in the same order as the column item names below
    /// and the GeneralType loop.
    /// </summary>
    private static string[] STR_START_BUTTON = {"btn_general_1", "btn_general_2", "btn_general_3"};
    private static string[] STR_GENERAL_ITEM_NAME = {"general_1", "general_2", "general_3"};
    private static string[] STR_GENERAL_IMAGE_LIST = {"general_image1", "general_image2"};//二个图片，一位到中间时另一个即需要到顶
    
    /// <summary>
    /// Maps each child NGUIExtraControl's GameObject name to the control, filled once in Awake;
    /// every later lookup by name goes through it.
    /// </summary>
    private Dictionary<string, NGUIExtraControl> m_controlList;
    
    /// <summary>
    /// Image slot that shows the selected general when a roll begins and in the initial layout
    /// (updateGeneralInfo writes image 1).
    /// </summary>
    private const int INT_INIT_ITEM_INDEX = 1;
    /// <summary>
    /// Index into m_generalList of the general currently shown as selected in each column; advanced
    /// while rolling and reset to 0 by RandomSortGeneral.
    /// </summary>
    private Dictionary<GeneralType, int>    m_selectGeneralIndex;
    private Dictionary<GeneralType, List<GeneralInfo>> m_generalList;
    //在m_generalList对应的值，例如m_generalList中Warrior对应1, 则m_generalControlList中Warrior应该也对应1
    private Dictionary<GeneralType, List<UISprite>> m_generalControlList;
    /// <summary>
    /// Rest (local) positions of the roll images, captured in Awake; rolling moves images between
    /// these slots and resetGeneralList restores them.
    /// </summary>
    private Dictionary<GeneralType, List<Vector3>> m_generalControlPos;
    private Dictionary<GeneralType, RollGroupData> m_rollGroupData;//group对应控件为三个general_item
    /// <summary>
    /// Vertical distance between adjacent roll slots; an image that falls more than this below its
    /// slot wraps to the next slot.
    /// </summary>
    private float m_fImageHeight = 310f;
    /// <summary>
    /// Integer division gives 1200, in local units per second of downward scroll.
    /// </summary>
    private float m_fRoolVelocity = 3600/3;
    /// <summary>
    /// Base roll length after a column's start delay; each later column adds m_fCompletedDelayTime,
    /// so columns stop left to right.
    /// </summary>
    private float m_fRollDurationTime = 2.6f;
    private float m_fStartDelayTime = 0.3f;
    private float m_fCompletedDelayTime = 0.6f;

    /// <summary>
    /// One entry per column; a non-zero entry marks the column the player picked. Only one is set
    /// at a time because each pick first clears the array.
    /// </summary>
    private int[] _selectGeneralID; 
    /// <summary>
    /// ID sent in the create request, kept so OnCreateGeneral can add the same general when the
    /// reply arrives.
    /// </summary>
    private int _createGeneralID;
    private int _defaultStar = 1;

    /// <summary>
    /// Description panels of the three columns, shown only for the picked column.
    /// </summary>
    private GameObject[] _cardInfo = new GameObject[3];

    private TweenPosition tweenPosBtnStart;
    private bool isShowBtnStart;
    /// <summary>
    /// Column (0 to 2) whose prompt animation plays next; cycles modulo maxPromp.
    /// </summary>
    private int prompIndex;
    private float prompTime;
    public ClickFXItem item;
    private Animation[] animations = new Animation[3];
    private TweenColor[] frameColors = new TweenColor[3];
    private TweenColor[] labSelectColors = new TweenColor[3];
    private TweenScale[] scales = new TweenScale[3];
    /// <summary>
    /// Set for every column when a roll starts; FXUpdate clears each one once it has scheduled that
    /// column's glow, so the glow plays once per roll.
    /// </summary>
    private bool[] isStartRoll = new bool[3];
    /// <summary>
    /// While true, FXUpdate plays a prompt every intervalTime seconds after the last column stops;
    /// cleared once a card is picked.
    /// </summary>
    private bool isPlayPrompAni = true;
    private readonly int maxPromp = 3;
    private float intervalTime = 4f;
    private bool isShowLabSelect = true;
    private readonly string imageGlowName = "spr_image_glow";
        
    public CreateGeneralUI()
    {
    }

    public override void Awake()
    {
        base.Awake();

        resetSelectGeneralID();
        // All dictionaries are created before the GeneralType loop fills one entry per type, so
        // later code can index them without checks.
        m_selectGeneralIndex = new Dictionary<GeneralType, int>();
        m_generalList = new Dictionary<GeneralType, List<GeneralInfo>>();
        m_generalControlList = new Dictionary<GeneralType, List<UISprite>>();
        m_generalControlPos = new Dictionary<GeneralType, List<Vector3>>();
        m_rollGroupData = new Dictionary<GeneralType, RollGroupData>();

        m_controlList = new Dictionary<string, NGUIExtraControl>();
        NGUIExtraControl[] controls = GetComponentsInChildren<NGUIExtraControl>();
        foreach (NGUIExtraControl control in controls)
        {
            // A later control with the same name replaces an earlier one.
            m_controlList[control.name] = control;
        }

        for (GeneralType etype = GeneralType.GeneralType_Warrior; etype < GeneralType.GenaralType_Max; ++etype)
        {
            m_generalList[etype] = new List<GeneralInfo>();
            m_generalControlList[etype] = new List<UISprite>();
            m_generalControlPos[etype] = new List<Vector3>();
            m_rollGroupData[etype] = new RollGroupData();
            // Types are mapped to column slots as (int)etype - 1, the same mapping playGlowAni
            // inverts by adding index + 1 to GeneralType_Null.
            int index = (int)etype - 1;
            for (int i = 0; i < STR_GENERAL_IMAGE_LIST.Length; i++)
            {
                // Looks for each roll image under the column's item; only images that are found
                // get a sprite and rest position, keeping both lists aligned by index.
                Transform tran = Util.GetComponent<Transform>(m_controlList[STR_GENERAL_ITEM_NAME[index]].gameObject, STR_GENERAL_IMAGE_LIST[i]);
                //先检验是否存在
                if(tran != null)    
                {
                    m_generalControlList[etype].Add(tran.GetComponent<UISprite>());
                    m_generalControlPos[etype].Add(tran.localPosition);
                }
            }
        }

        foreach (string name in STR_START_BUTTON)
        {
            // All three column buttons share one handler, which tells them apart by sender.name.
            m_controlList[name].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_start_button_clicked));
        }
        m_controlList[STR_START_BUTTON_ONCE].clickEvents.Add(new NGUIExtraControl.ClickEvent(on_start_button_start_clicked));
           
        // The three description panels are cached and hidden until a column is picked.
        Transform tran1 = Util.GetComponent<Transform>(m_controlList[STR_GENERAL_ITEM_NAME[0]].gameObject, STR_GENERAL_INFO);
        _cardInfo[0] = tran1.gameObject;
        _cardInfo[0].SetActiveRecursively(false);
        
        Transform tran2 = Util.GetComponent<Transform>(m_controlList[STR_GENERAL_ITEM_NAME[1]].gameObject, STR_GENERAL_INFO);
        _cardInfo[1] = tran2.gameObject;
        _cardInfo[1].SetActiveRecursively(false);
        
        Transform tran3 = Util.GetComponent<Transform>(m_controlList[STR_GENERAL_ITEM_NAME[2]].gameObject, STR_GENERAL_INFO);
        _cardInfo[2] = tran3.gameObject;
        _cardInfo[2].SetActiveRecursively(false);
        
        // Registers this screen with InterfaceManager as its create-general UI.
        InterfaceManager.Instance.createGeneralUI = this;
        initializeUIFX();
    }
    
    public override void Start()
    {
        base.Start();

        // Each column gets exactly one configured general, so the lists have Count 1 from here on.
        var l1 = m_generalList[GeneralType.GeneralType_Warrior];
        var l2 = m_generalList[GeneralType.GeneralType_Technique];
        var l3 = m_generalList[GeneralType.GeneralType_Physical];
        l1.Clear();
        l2.Clear();
        l3.Clear();
        l1.Add(GameConfig.Instance.GetGeneralInfo(1085));
        l2.Add(GameConfig.Instance.GetGeneralInfo(1086));
        l3.Add(GameConfig.Instance.GetGeneralInfo(1087));

        
        // Seeds Unity's generator from whole seconds since startup.
        UnityEngine.Random.seed = (int) Time.realtimeSinceStartup;
        
        int index;
        // The integer Range excludes its upper bound except when both bounds match; with one entry
        // per list, Range(0, 0) gives index 0.
        index = UnityEngine.Random.Range(0, l1.Count-1);
        m_selectGeneralIndex[GeneralType.GeneralType_Warrior] = index;
        index = UnityEngine.Random.Range(0, l2.Count-1);
        m_selectGeneralIndex[GeneralType.GeneralType_Technique] = index;
        index = UnityEngine.Random.Range(0, l3.Count-1);
        m_selectGeneralIndex[GeneralType.GeneralType_Physical] = index;
        
        // Shows name, image and description for the selected index of each column.
        updateGeneralInfo();

        // Clears every column button's highlight, frame and mask so none looks picked.
        foreach (string name in STR_START_BUTTON)
        {
            NGUIExtraButton mask = m_controlList[name].GetComponent<NGUIExtraButton>();
            mask.Background.enabled = false;
            mask.Frame.enabled = false;
            mask.mask.enabled = false;
        }
        Show();
        // Hides the description panels again after Show().
        _cardInfo[0].SetActiveRecursively(false);
        _cardInfo[1].SetActiveRecursively(false);
        _cardInfo[2].SetActiveRecursively(false);
    }
    
    public override void Update()
    {
        // Rolling runs before FXUpdate so a column that completes this frame is seen by FXUpdate
        // in the same frame.
        updateRollAnim();
        FXUpdate();
    }
    
    void resetSelectGeneralID()
    {
        // A fresh zeroed array; zero means no column picked, as on_start_button_start_clicked
        // checks.
        _selectGeneralID = new int[3];       
    }
    
    /// <summary>
    /// Returns null when index is past the end of the list; negative indexes are not checked here.
    /// </summary>
    GeneralInfo getGeneralIDByIndex(GeneralType etype, int index)
    {
        if (m_generalList[etype].Count <= index)
        {
            return null;
        }
        return m_generalList[etype][index];
    }
    
    /// <summary>
    /// Shuffles each column's list while keeping the previously selected general in front at index
    /// 0.
    /// </summary>
    void RandomSortGeneral()
    {

        // Remembers the currently selected ID of each column before the lists are reordered.
        int[] sele = new int[3];
        sele[0] = getGeneralIDByIndex(GeneralType.GeneralType_Warrior, m_selectGeneralIndex[GeneralType.GeneralType_Warrior]).ID;
        sele[1] = getGeneralIDByIndex(GeneralType.GeneralType_Technique, m_selectGeneralIndex[GeneralType.GeneralType_Technique]).ID;
        sele[2] = getGeneralIDByIndex(GeneralType.GeneralType_Physical, m_selectGeneralIndex[GeneralType.GeneralType_Physical]).ID;


        for (GeneralType etype = GeneralType.GeneralType_Warrior; etype < GeneralType.GenaralType_Max; ++etype)
        {
            List<GeneralInfo> l = m_generalList[etype];
            List<GeneralInfo> b = new List<GeneralInfo>();
            foreach (GeneralInfo i in l)
            {
                b.Add(i);
            }
            List<int> r = new List<int>();
            for (int i = 0; i < l.Count; i++)
            {
                r.Add(i);
            }
            
            // Seeded from whole seconds since startup, so draws repeat for shuffles within the
            // same second.
            System.Random rnd = new System.Random((int)Time.realtimeSinceStartup);
            for (int i = 0; i < l.Count; i++)
            {
                // Draws one of the remaining original positions, copies that entry into slot i and
                // removes the position, so every entry is placed exactly once. With one remaining
                // position, Next(0, 0) returns 0.
                int td = rnd.Next(0, r.Count-1);
                l[i] = b[r[td]];
                r.RemoveAt(td);
            }
        }
        for (GeneralType etype = GeneralType.GeneralType_Warrior; etype < GeneralType.GenaralType_Max; ++etype)
        {
            int index = (int)etype - 1;
            List<GeneralInfo> l = m_generalList[etype];
            for (int i = 0; i < l.Count; i++)
            {
                // Swaps the remembered general to index 0 and points the selection there, so the
                // roll starts from the same general that was showing.
                if (l[i].ID == sele[index])
                {
                    GeneralInfo g = l[i];
                    l[i] = l[0];
                    l[0] = g;
                    m_selectGeneralIndex[etype] = 0;
                }
            }
        }
    }

    /// <summary>
    /// Returns the general offset positions after the selection, wrapping around the list once.
    /// With Count 3 and selection 2, offset 1 gives 3 - 3 = 0; with selection 0, offset -1 gives 3
    /// + (-1) = 2.
    /// </summary>
    GeneralInfo getNextGeneralInfo(GeneralType etype, int offset)
    {
        int index = 0;
        if (offset < 0)
        {
            index = m_selectGeneralIndex[etype] + offset;
            if (index < 0)
            {
                index = m_generalList[etype].Count + index;
            }
            
        }
        else
        {
            index = m_selectGeneralIndex[etype] + offset;
            if (index >= m_generalList[etype].Count)
            {
                index -= m_generalList[etype].Count;
            }
        }
        
        return getGeneralIDByIndex(etype, index);
        
    }
    
    /// <summary>
    /// Resets every column's roll state and images, then flags all columns for FXUpdate.
    /// </summary>
    void startRoll()
    {
        RandomSortGeneral();
        for (GeneralType etype = GeneralType.GeneralType_Warrior; etype < GeneralType.GenaralType_Max; ++etype)
        {
            int index = (int)etype - 1;
            RollGroupData rgd = m_rollGroupData[etype];
            rgd.bRollCompleted = false;
            rgd.bRollStoping = false;
            // Columns 0, 1 and 2 start after 0, 0.3 and 0.6 seconds and roll for 2.6, 3.2 and 3.8
            // seconds, so each enters its stopping phase at 2.6, 3.5 and 4.4 seconds.
            rgd.fDelayTime = index * m_fStartDelayTime;
            rgd.fRollPassTime = 0;
            rgd.fRollDurationTime = m_fRollDurationTime + index * m_fCompletedDelayTime;
            rgd.iCurrPosIndex = INT_INIT_ITEM_INDEX;
            // Images go back to their rest slots before new sprites are assigned for the current
            // index.
            resetGeneralList(etype);
            updateGeneralList(etype);
        }
        for (int i = 0; i < isStartRoll.Length; i++)
        {
            isStartRoll[i] = true;
        }
    }
    
    /// <summary>
    /// True only when all columns have finished; the button handlers use it to ignore clicks during
    /// a roll.
    /// </summary>
    bool isRollCompleted()
    {
        for (GeneralType etype = GeneralType.GeneralType_Warrior; etype < GeneralType.GenaralType_Max; ++etype)
        {
            if (!m_rollGroupData[etype].bRollCompleted)
            {
                return false;
            }
        }
        return true;
    }
    
    /// <summary>
    /// Moves each rolling column's images down each frame and, when an image drops more than one
    /// slot height, wraps it to the next slot and may advance the selection.
    /// </summary>
    void updateRollAnim()
    {
        for (GeneralType etype = GeneralType.GeneralType_Warrior; etype < GeneralType.GenaralType_Max; ++etype)
        {
            RollGroupData rgd = m_rollGroupData[etype];
            if (rgd.bRollCompleted)
            {
                continue;
            }
            rgd.fRollPassTime += Time.deltaTime;
            // Time is accumulated from the roll start, so a column stays still until its start
            // delay has passed.
            if (rgd.fRollPassTime <= rgd.fDelayTime)
            {
                continue;
            }
            // Once the roll time is used up, the column only stops at the next wrap, so it always
            // comes to rest on a slot position.
            if (rgd.fRollPassTime - rgd.fDelayTime >= rgd.fRollDurationTime)
            {
                rgd.bRollStoping = true;
            }
            for (int j = 0; j < STR_GENERAL_IMAGE_LIST.Length; j++)
            {
                UISprite item = m_generalControlList[etype][j];
                Vector3 pos = item.transform.localPosition;
                // Slot the image is currently in, from its distance to slot 0 in image heights,
                // clamped to the valid slot range. A distance of 320 with height 310 gives slot 1.
                int posIndex = (int) Math.Abs((pos.y - m_generalControlPos[etype][0].y)/m_fImageHeight);
                posIndex = Math.Min(m_generalControlPos[etype].Count - 1, Math.Max(0, posIndex));
                pos.y -= m_fRoolVelocity * Time.deltaTime;
                float dif = pos.y - m_generalControlPos[etype][posIndex].y;
                // The image has moved more than a full slot below its slot's rest position.
                if (dif < -m_fImageHeight)
                {
                    int limitY = posIndex + 1;
                    // Wraps past the last slot to slot 0, so with two images the slots alternate.
                    if (limitY >= STR_GENERAL_IMAGE_LIST.Length)
                    {
                        limitY = 0;
                    }
                    // When stopping, the image snaps exactly onto the slot and the column is
                    // marked complete; otherwise the overshoot is kept. With dif -320 and height
                    // 310, the image lands 10 below the new slot's rest position.
                    pos = m_generalControlPos[etype][limitY];
                    if (rgd.bRollStoping)
                    {
                        rgd.bRollCompleted = true;
                    }
                    else
                    {
                        pos.y += dif + m_fImageHeight;
                    }

                    // Only the wrap of image 1 advances the selection, so the index moves once per
                    // cycle of the two images.
                    if (j == 1)
                    {
                        m_selectGeneralIndex[etype]++;
                        if (m_selectGeneralIndex[etype] >= m_generalList[etype].Count)
                        {
                            m_selectGeneralIndex[etype] = 0;
                        }
                        // The slot image 1 moved into becomes the reference for which image shows
                        // the selected general.
                        rgd.iCurrPosIndex = limitY;
                        updateGeneralList(etype);
                    }
                }
                item.transform.localPosition = pos;
            }
        }
    }
    
    /// <summary>
    /// Puts each image of the column back at its captured rest position.
    /// </summary>
    void resetGeneralList(GeneralType etype)
    {
        for (int i = 0; i < STR_GENERAL_IMAGE_LIST.Length; i++)
        {
            m_generalControlList[etype][i].transform.localPosition = m_generalControlPos[etype][i];
        }
    }
    
    /// <summary>
    /// Gives each roll image a general by its distance from iCurrPosIndex: distance 0 shows the
    /// selected general and also updates the name label, distance 1 shows the next one. With
    /// iCurrPosIndex 1, image 1 is selected and image 0 shows the next; with 0, the reverse.
    /// </summary>
    void updateGeneralList(GeneralType etype)
    {
        RollGroupData rgd = m_rollGroupData[etype];
        for (int i = 0; i < STR_GENERAL_IMAGE_LIST.Length; i++)
        {
            int yth = Math.Abs(rgd.iCurrPosIndex - i);
            GeneralInfo item = getNextGeneralInfo(etype, yth);
            if (item != null)
            {
                int index = (int) etype - 1;
                if (yth == 0)
                {
                    updateName(item.Name, index);
                }
                updateGeneralImage(item.BodyIcon, index, i);
            }

        }
    }
    
    /// <summary>
    /// Starts a new roll: clears all picks and highlights, greys the select button, hides the start
    /// button and turns the timed prompts back on.
    /// </summary>
    void on_select_button_clicked(NGUIExtraControl sender)
    {
        if (!isRollCompleted())
        {
            return;
        }
        
        foreach (string name in STR_START_BUTTON)
        {
            NGUIExtraButton mask = m_controlList[name].GetComponent<NGUIExtraButton>();
            mask.Background.enabled = false;
            mask.Frame.enabled = false;
            mask.mask.enabled = false;
        }
        NGUIExtraButton button = m_controlList[STR_SELECT_BUTTON].GetComponent<NGUIExtraButton>();
        UISprite mask1 = button.mask.GetComponent<UISprite>();
        // The grey mask stays until delayHideLabClickSelcet sets it back to white after the last
        // column stops.
        mask1.color = new Color(0.5f, 0.5f, 0.5f);
        resetSelectGeneralID();
        startRoll();
        if (isShowBtnStart)
        {
            isShowBtnStart = false;
            playBtnStartAni(false);
            // Its collider is disabled while hidden, so the start button can't be clicked until a
            // card is picked again.
            m_controlList[STR_START_BUTTON_ONCE].collider.enabled = false;
        }
        isPlayPrompAni = true;
        resetScale();
        prompIndex = 0;
        prompTime = 0f;
        hideLabClickSelcet(true);
        if (item != null)
        {
            item.Play();
        }
    }
    
    /// <summary>
    /// Picks the clicked column: the other columns get their mask, its description panel is shown
    /// and the selected general's ID is stored in that column's entry.
    /// </summary>
    void on_start_button_clicked(NGUIExtraControl sender)
    {
        if (!isRollCompleted())
        {
            return;
        }
         
        foreach (string name in STR_START_BUTTON)
        {
            if (name != sender.name)
            {
                NGUIExtraButton mask = m_controlList[name].GetComponent<NGUIExtraButton>();
                mask.Background.enabled = false;
                mask.Frame.enabled = false;
                mask.mask.enabled = true;
            }
        }
        // Clearing first ensures only the clicked column holds a non-zero ID.
        resetSelectGeneralID();
        _cardInfo[0].SetActiveRecursively(false);
        _cardInfo[1].SetActiveRecursively(false);
        _cardInfo[2].SetActiveRecursively(false);
        if (sender.name == STR_START_BUTTON[0])
        {
            _cardInfo[0].SetActiveRecursively(true);
            _selectGeneralID[0] = getGeneralIDByIndex(GeneralType.GeneralType_Warrior, m_selectGeneralIndex[GeneralType.GeneralType_Warrior]).ID;
        }
        else if (sender.name == STR_START_BUTTON[1])
        {
            _cardInfo[1].SetActiveRecursively(true);
            _selectGeneralID[1] = getGeneralIDByIndex(GeneralType.GeneralType_Technique, m_selectGeneralIndex[GeneralType.GeneralType_Technique]).ID;
        }
        else
        {
            _cardInfo[2].SetActiveRecursively(true);
            _selectGeneralID[2] = getGeneralIDByIndex(GeneralType.GeneralType_Physical, m_selectGeneralIndex[GeneralType.GeneralType_Physical]).ID;
        }

        NGUIExtraButton button = sender.GetComponent<NGUIExtraButton>();
        button.Background.enabled = true;
        button.Frame.enabled = true;
        button.mask.enabled = false;
        button.Background.GetComponent<Animation>().Play("stamp");
        hideLabClickSelcet(true);
        // The start button is slid in and enabled only on the first pick after a roll; further
        // picks leave it as it is.
        if (!isShowBtnStart)
        {
            isShowBtnStart = true;
            playBtnStartAni(true);
            m_controlList[STR_START_BUTTON_ONCE].collider.enabled = true;
        }
        resetScale();
        // Timed prompts stop once a card has been picked.
        isPlayPrompAni = false;
        prompIndex = 0;
        prompTime = 0f;
        if (item != null)
        {
            item.Play();
        }
    }
    
    /// <summary>
    /// Sends the create request for the picked general, or shows a notice if nothing is picked.
    /// </summary>
    void on_start_button_start_clicked(NGUIExtraControl sender)
    {
        if (!isRollCompleted())
        {
            return;
        }
        int sel = -1;
        // Takes the first non-zero ID; at most one is set, since every pick clears the array
        // first.
        for (int i = 0; i < _selectGeneralID.Length; i++)
        {
            if (_selectGeneralID[i] != 0)
            {
                sel = i;
                break;
            }
        }
        if (sel == -1)
        {
            InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8020));
            return;
        }
        // The shared send lock blocks a second request while one is pending; OnCreateGeneral
        // releases it.
        if (NetworkManager.Instance.sendLock)
            return;
        _createGeneralID = _selectGeneralID[sel];
        NetworkManager.Instance.sendLock = true;
        NetMsg.SendCreateGeneralRpt(_createGeneralID);
        InterfaceManager.Instance.NoticeWaiting(0.2f);

        TutorialManager.Instance.SendAccountState(PlayerGameStep.GameStep_New_General_Begin);
    }

    /// <summary>
    /// Handles the server reply to the create request: releases the send lock and wait notice, then
    /// on success replaces the player's generals with the new one and loads the info scene.
    /// </summary>
    public void OnCreateGeneral(int Errcode, UInt32 generalUID)
    {
        NetworkManager.Instance.sendLock = false;
        InterfaceManager.Instance.EndNoticeWaiting();
        if (Errcode == (int)torvaro.AsClErrorCode.ERR_NO_ERROR)
        {
            TutorialManager.Instance.SendAccountState(PlayerGameStep.GameStep_New_General_Succeed);
            // All existing generals are removed before the created one is added with the default
            // star count.
            Player.Instance.removeAllGeneral();
            PlayerGeneral general = Player.Instance.addGeneral(_createGeneralID, _defaultStar);
            if (general != null)
            {
                // The server-assigned UID is stored on the new general before it is made active.
                general.uid = generalUID;
                Player.Instance.ActiveGeneral(general);
                SceneManager.Instance.LoadScene(SceneDefine.Scene_Info);
            }
            else
            {
                InterfaceManager.Instance.NoticeMessage("Create General Fail. GeneralID:" + _createGeneralID);
            }
        }
        else
        {
            TutorialManager.Instance.SendAccountState(PlayerGameStep.GameStep_New_General_Failed);
            InterfaceManager.Instance.NoticeErrcode(Errcode);
        }
    }

    /// <summary>
    /// Fills every column's name, image slot 1 and description from its selected index.
    /// </summary>
    void updateGeneralInfo()
    {
        for (GeneralType etype = GeneralType.GeneralType_Warrior; etype < GeneralType.GenaralType_Max; ++etype)
        {
            int index = (int)etype - 1;
            GeneralInfo gInfo = getGeneralIDByIndex(etype, m_selectGeneralIndex[etype]);
            updateName(gInfo.Name, index);
            updateGeneralImage(gInfo.BodyIcon, index, 1);
            updateInfo(gInfo.Des, index);
            
        }
    }

    /// <summary>
    /// Sets the description label under a column's card_info child; returns silently if the child
    /// or label is missing.
    /// </summary>
    void updateInfo(string value, int index)
    {
        Transform card_info = Util.GetComponent<Transform>(m_controlList[STR_GENERAL_ITEM_NAME[index]].gameObject, STR_GENERAL_INFO);
        if (card_info == null)
        {
            return;
        }
        UILabel ul = card_info.GetComponentInChildren<UILabel>();
        if (ul == null)
        {
            return;
        }
        ul.text = value;

    }

    /// <summary>
    /// Sets a column's name label; returns silently if the label object or its UILabel is missing.
    /// </summary>
    void updateName(string value, int index)
    {
        Transform labName = Util.GetComponent<Transform>(m_controlList[STR_GENERAL_ITEM_NAME[index]].gameObject, STR_GENERAL_NAME);
        if (labName == null)
        {
            return;
        }
        UILabel ul = labName.GetComponent<UILabel>();
        if (ul == null)
        {
            return;
        }
        ul.text = value;

    }

    /// <summary>
    /// Sets one roll image of one column to a sprite by icon value; returns silently if the image
    /// or sprite is missing.
    /// </summary>
    void updateGeneralImage(int value, int itemIndex, int imgIndex)
    {
        Transform catalogItem_image = Util.GetComponent<Transform>(m_controlList[STR_GENERAL_ITEM_NAME[itemIndex]].gameObject, STR_GENERAL_IMAGE_LIST[imgIndex]);
        if (catalogItem_image == null)
        {
            return;
        }
        UISprite sp = catalogItem_image.GetComponent<UISprite>();
        if (sp == null)
        {
            return;
        }
        Util.setUISpriteImage(sp, value);
    }

    /// <summary>
    /// Caches the animation and tween components used by the effects and finds the click effect if
    /// none was assigned.
    /// </summary>
    void initializeUIFX()
    {
        Animation[] anims = GetComponentsInChildren<Animation>();
        foreach (Animation anim in anims)
        {
            string animName = anim.name;
            // Glow objects are matched by base name plus a two-character 1-based suffix, so a
            // suffix of 01 fills slot 0.
            if (animName.Substring(0, anim.name.Length - 2) == imageGlowName)
            {
                int index = Convert.ToInt32(animName.Substring(anim.name.Length - 2)) - 1;
                animations[index] = anim;
                frameColors[index] = anim.GetComponent<TweenColor>();
            }
        }
        tweenPosBtnStart = m_controlList[STR_START_BUTTON_ONCE].transform.parent.GetComponent<TweenPosition>();
        for (int i = 0; i < STR_GENERAL_ITEM_NAME.Length; i++)
        {
            scales[i] = m_controlList[STR_GENERAL_ITEM_NAME[i]].GetComponent<TweenScale>();
        }
        for (int i = 0; i < STR_START_BUTTON.Length; i++)
        {
            labSelectColors[i] = m_controlList[STR_START_BUTTON[i]].GetComponentInChildren<TweenColor>();
            // Starts each column's label color tween forward at setup.
            labSelectColors[i].PlayImmediate(true);
        }
        if (item == null)
        {
            // Used only when no ClickFXItem was assigned; looks the effect up by object name.
            item = GameObject.Find("clickFXItem").GetComponent<ClickFXItem>();
        }
    }

    /// <summary>
    /// Plays a column's glow using the sprite of its selected general's body icon, and restarts the
    /// frame color tween from its start color.
    /// </summary>
    void playGlowAni(int index)
    {
        GeneralType etype = GeneralType.GeneralType_Null;
        etype = etype + (index + 1);
        int bodyIcon = getGeneralIDByIndex(etype, m_selectGeneralIndex[etype]).BodyIcon;
        UIImage image = GameConfig.Instance.GetUIImageInfo(bodyIcon);
        animations[index].GetComponent<UISprite>().spriteName = image.ResName;
        animations[index].Play("image_glow");
        frameColors[index].GetComponent<UISprite>().color = frameColors[index].from;
        frameColors[index].Play(true);
        frameColors[index].Reset();
    }

    void FXUpdate()
    {
        // Each column's glow is scheduled 0.2 seconds after it stops; clearing the flag keeps it
        // from being scheduled again in later frames.
        if (isStartRoll[0] && m_rollGroupData[GeneralType.GeneralType_Warrior].bRollCompleted)
        {
            StartCoroutine(delayToPlayAni(0.2f, 0));
            isStartRoll[0] = false;
        }
        if (isStartRoll[1] && m_rollGroupData[GeneralType.GeneralType_Technique].bRollCompleted)
        {
            StartCoroutine(delayToPlayAni(0.2f, 1));
            isStartRoll[1] = false;
        }
        if (isStartRoll[2] && m_rollGroupData[GeneralType.GeneralType_Physical].bRollCompleted)
        {
            // The third column stops last, so its completion also restores the select button's
            // color after one second.
            StartCoroutine(delayHideLabClickSelcet(false, 1f));
            StartCoroutine(delayToPlayAni(0.2f, 2));
            isStartRoll[2] = false;
        }
        // After the last column stops, a prompt plays every intervalTime seconds, cycling through
        // columns 0, 1, 2.
        if (isPlayPrompAni && m_rollGroupData[GeneralType.GeneralType_Physical].bRollCompleted)
        {
            prompTime += Time.deltaTime;
            if (prompTime >= intervalTime)
            {
                StartCoroutine(playPromptAni(prompIndex));
                prompIndex = (prompIndex + 1) % maxPromp;
                prompTime = 0f;
            }
        }
    }

    IEnumerator delayToPlayAni(float delay, int index)
    {
        yield return new WaitForSeconds(delay);
        playGlowAni(index);
    }

    /// <summary>
    /// Resets card scales, waits 0.2 seconds, plays the chosen column's label tween in reverse and
    /// the others forward, then plays the chosen card's scale tween.
    /// </summary>
    IEnumerator playPromptAni(int index)
    {
        resetScale();
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < 3; i++)
        {
            if (i == index)
            {
                labSelectColors[i].Play(false);
            }
            else
            {
                labSelectColors[i].Play(true);
            }
        }
        scales[index].Play(true);
    }

    /// <summary>
    /// Stops every scale tween and restores unit scale so a new prompt or roll starts from the
    /// normal size.
    /// </summary>
    void resetScale()
    {
        for (int i = 0; i < scales.Length; i++)
        {
            scales[i].enabled = false;
            scales[i].transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Plays the start button's parent position tween in the given direction, then resets it.
    /// </summary>
    void playBtnStartAni(bool isPlay)
    {
        tweenPosBtnStart.Play(isPlay);
        tweenPosBtnStart.Reset();
    }

    /// <summary>
    /// Plays all three label color tweens in the direction given by show and stores the opposite in
    /// isShowLabSelect.
    /// </summary>
    void hideLabClickSelcet(bool show)
    {
        isShowLabSelect = !show;
        foreach (TweenColor tc in labSelectColors)
        {
            tc.Play(show);
        }
    }

    /// <summary>
    /// After the delay, sets the select button's mask back to white, undoing the grey set when the
    /// roll was started.
    /// </summary>
    IEnumerator delayHideLabClickSelcet(bool show, float delay)
    {
        yield return new WaitForSeconds(delay);
        UISprite bg = m_controlList[STR_SELECT_BUTTON].GetComponent<NGUIExtraButton>().mask.GetComponent<UISprite>();
        bg.color = Color.white;
    }
}
