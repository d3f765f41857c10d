/*
 * Builds the ladder screen's entry for the local player from Player.Instance. It fills the frame
 * and labels on Awake. On Start it wires the shared top bar's back button to return to the info
 * scene.
 */
using UnityEngine;

public class Ladder : BaseUI {

    public LadderFrame _frame;
    public UILabel _labRank;
    public UILabel _labMerit;
    public UILabel _labName;
    public UILabel _labNum;

    public Ladder()
    {
    }

    public override void Awake() 
    {
        base.Awake();

        // Only the first active general's ID is copied, both into the general entry and into
        // generalId. With no active general, generalId keeps its default value and the frame shows
        // no face.
        TianTiPlayerInfo info = new TianTiPlayerInfo();
        info.lv = Player.Instance.level;
        info.name = Player.Instance.name;
        info.rank = Player.Instance.tiantiRank;
        info.generals.Clear();
        BasicGeneralInfo g = new BasicGeneralInfo();
        g.simpleGeneral = new SimpleGeneralInfo();
        if (Player.Instance.getActiveGeneralArray().Count > 0)
        {
            g.simpleGeneral.id = Player.Instance.getActiveGeneralArray()[0].getID();
            info.generalId = g.simpleGeneral.id;
        }
        info.generals.Add(g);
        _frame.Init(info);

        Refresh();

        if (_labName != null)
        {
            _labName.text = Player.Instance.name;
        }
        if (_labRank != null)
        {
            _labRank.text = Player.Instance.tiantiRank.ToString();
        }
        if (_labNum != null)
        {
            _labNum.text = Player.Instance.GetShowTianTiCount();
        }
    }

    /// <summary>
    /// The back button is wired through commonTopUI, which must already be set when Start runs.
    /// </summary>
    public override void Start()
    {
        base.Start();

        InterfaceManager.Instance.commonTopUI.Init(new CommonTopUI.OnBtnBackClickDlg(OnClick_Back), "yanwuchang");
    }

    /// <summary>
    /// Refreshes only the merit label from Player.Instance.exploit; the name, rank and count labels
    /// are set once in Awake.
    /// </summary>
    public void Refresh()
    {
        if (_labMerit != null)
        {
            _labMerit.text = Player.Instance.exploit.ToString();
        }
    }

    public void OnClick_ShowLadderReward()
    {
        if (InterfaceManager.Instance.ladderReward != null)
        {
            InterfaceManager.Instance.ladderReward.Show();
        }
    }

    public void OnClick_Back()
    {
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Info);
    }
}
