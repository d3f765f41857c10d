/*
 * Lets the player choose the fate of a defeated map boss. Start fills in the boss name and
 * portrait when the battle region is the map's boss stage. Each choice plays an effect, hides the
 * text frame and sends the choice to BattleManager. The reply in OnRecvChallengeBossNtf picks a
 * talk to show through SurrenderTalkUI. When the talk ends, a successful surrender first shows the
 * recruited general, then the UI is destroyed and settlement opens.
 */
using UnityEngine;

using GameUtility;
using torvaro;

public class SurrenderUI : BaseUI
{
    public UISprite _sprGeneralName;
    public UISprite _sprGeneralImage;
    public GameObject _disposeTextFrame;
    public UILabel _labProbability;
    public UISprite _sprText;
    public UISprite _sprText2;
    public ParticleSystem _effectHeart;
    public ParticleSystem _effectIngot;
    public ParticleSystem _effectBehead;
    public SurrenderTalkUI _surrenderTalkUI;
    WorldMapInfo m_worldMap;
    GeneralInfo m_generalInfo;
    SurrenderTypes m_surrenderType;
    SurrenderSubTypes m_surrenderSubType;

    public override void Awake()
    {
        base.Awake();

        InterfaceManager.Instance.surrenderUI = this;
    }
    public override void Start()
    {
        base.Start();

        // The screen starts with the talk panel hidden and all three effects stopped.
        Show();

        if (_surrenderTalkUI != null)
            NGUITools.SetActive(_surrenderTalkUI.gameObject, false);

        if (_effectHeart != null)
            _effectHeart.Stop();

        if (_effectIngot != null)
            _effectIngot.Stop();

        if (_effectBehead != null)
            _effectBehead.Stop();

        updateInfo();
    }

    public void updateInfo()
    {
        RegionalMapInfo regionalInfo = BattleManager.Instance.RegionalInfo;
        if (regionalInfo == null)
            return;

        m_worldMap = GameConfig.Instance.GetWorldMapInfo(regionalInfo.WorldMapID);
        if (m_worldMap == null)
            return;
        // Only the map's boss stage gets a boss shown, so other regions leave the fields empty.
        if (m_worldMap.BossFB != regionalInfo.ID)
            return;

        m_generalInfo = GameConfig.Instance.GetGeneralInfo(m_worldMap.BossID);
        if (m_generalInfo == null)
            return;

        if (_sprGeneralName != null)
        {
            Util.setUISpriteImage(_sprGeneralName, m_generalInfo.Name);
        }

        if (_sprGeneralImage != null)
        {
            // The portrait is set with 0.87 passed through to setUISpriteImage.
            Util.setUISpriteImage(_sprGeneralImage, m_generalInfo.HeadIcon2, 0.87f);
        }
    }

    /// <summary>
    /// Success shows the map's surrender talk. Failure picks the talk by option: 1 the refusal
    /// talk, 2 the release talk, 3 the decapitation talk. Any other option shows no talk.
    /// </summary>
    private void Surrender(int iOption, bool bSucceed)
    {
        if (bSucceed)
        {
            m_surrenderSubType = SurrenderSubTypes.SurrenderSucceed;

            if (m_worldMap != null)
                showTalk(m_worldMap.SurrenderTalk);
        }
        else
        {
            m_surrenderSubType = SurrenderSubTypes.SurrenderFail;

            if (iOption == 1)
            {
                if (m_worldMap != null)
                    showTalk(m_worldMap.UnSurrenderTalk);
            }
            else if (iOption == 2)
            {
                if (m_worldMap != null)
                    showTalk(m_worldMap.ReleaseTalk);
            }
            else if (iOption == 3)
            {
                if (m_worldMap != null)
                    showTalk(m_worldMap.DecapitateTalk);
            }
        }
    }

    public void OnRecvChallengeBossNtf(int iOption, bool has_summon)
    {
        Surrender(iOption, has_summon);
    }

    /// <summary>
    /// Hides the name, both text sprites and the probability label before the choice is sent.
    /// </summary>
    private void HideTextFrame()
    {
        if (_sprGeneralName != null)
            _sprGeneralName.enabled = false;

        if (_sprText != null)
            _sprText.enabled = false;

        if (_sprText2 != null)
            _sprText2.enabled = false;

        if (_labProbability != null)
            _labProbability.enabled = false;
    }

    void showTalk(int talkID)
    {
        if (_surrenderTalkUI == null)
            return;

        NGUITools.SetActive(_surrenderTalkUI.gameObject, true);
        // Passing the general makes the talk panel hide its portrait sprite.
        _surrenderTalkUI.setGeneralInfo(m_generalInfo);
        // No talk to show ends the talk at once, as its last line would.
        if (!_surrenderTalkUI.Show(talkID))
            OnCompletedTalk();
    }

    public void OnCompletedTalk()
    {
        // Only a successful surrender shows the new general. ShowNewGeneralUI is placed at z -5
        // and calls OnSurrenderEnd when it is done.
        if (m_surrenderSubType == SurrenderSubTypes.SurrenderSucceed)
        {
            GameObject uiGo = InterfaceManager.Instance.LoadUI("ShowNewGeneralUI", 0.0f);
            uiGo.transform.localPosition = new Vector3(0, 0, -5);

            GeneralRecruitShowSimpleUI ui = uiGo.GetComponent<GeneralRecruitShowSimpleUI>();
            if (ui != null)
                ui.Show(m_generalInfo.ID, OnSurrenderEnd);
        }
        else
        {
            OnSurrenderEnd();
        }
    }

    /// <summary>
    /// Destroys this UI and hands over to the battle settlement screen.
    /// </summary>
    void OnSurrenderEnd()
    {
        DestroyObject(this.gameObject);
        BattleManager.Instance.OpenSettlementUI();
    }

    void OnSurrenderClick(GameObject sender)
    {
        if (_effectIngot != null)
            _effectIngot.Play();

        HideTextFrame();

        m_surrenderType = SurrenderTypes.Surrender;
        // Surrendering marks that a reply is awaited, and Surrender replaces it with success or
        // failure.
        m_surrenderSubType = SurrenderSubTypes.Surrendering;
        BattleManager.Instance.SendChallengeBossRpt(m_surrenderType);
    }

    void OnDecapitateClick(GameObject sender)
    {
        if (_effectHeart != null)
            _effectHeart.Play();

        HideTextFrame();

        m_surrenderType = SurrenderTypes.Decapitate;
        m_surrenderSubType = SurrenderSubTypes.Surrendering;
        BattleManager.Instance.SendChallengeBossRpt(m_surrenderType);
    }

    void OnAcquittalClick(GameObject sender)
    {
        if (_effectBehead != null)
            _effectBehead.Play();

        HideTextFrame();

        m_surrenderType = SurrenderTypes.Acquittal;
        m_surrenderSubType = SurrenderSubTypes.Surrendering;
        BattleManager.Instance.SendChallengeBossRpt(m_surrenderType);
    }
}
