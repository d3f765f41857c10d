/*
 * Runs the post-battle settlement screen: a win or fail banner, stars that drop in one after
 * another, reward counters that count up, and an optional reward item. When the player moves on,
 * it loads a scene chosen by battle mode. Awake wires the next button and caches each reward row's
 * "LabNumber" label. Start sets the banner and stars and starts a 1.2 second lock, and FirstUpdate
 * fills the reward rows. The next button is ignored while the lock holds or a level-up box is
 * open, and Update presses it once automatically after more than 3.2 seconds.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameUtility;

public class CommonSettlement : BaseUI
{
    public GameObject _expParent;
    public GameObject _moneyParent;
    public GameObject _crystalParent;
    public GameObject _exploitParent;
    public GameObject _yuanbaoParent;
    public UISprite [] _sprStar;
    public SimpleItemControl _simpleItem;
    public NGUIExtraControl _btnNext;
    public UISprite _settlementStatusWin;
    public UISprite _settlementStatusFaild;
    UILabel mLabExp;
    UILabel mLabMoney;
    UILabel mLabCrystal;
    UILabel mLabExploit;
    UILabel mLabYuanbao;
    /// <summary>
    /// While true, Update counts toward the automatic press; it is cleared right after that press,
    /// whether or not the press got past its guards.
    /// </summary>
    bool _timer;
    /// <summary>
    /// Seconds counted only on frames with no level-up box open, so time spent in that box does not
    /// count toward 3.2.
    /// </summary>
    float _cusTime;
    /// <summary>
    /// Starts true so every click is dropped until OpenLock clears it 1.2 seconds after Start.
    /// </summary>
    bool _lock = true;

    public override void Awake()
    {
        base.Awake();
        // Manual clicks and the automatic press from Update both go through btnNext_clicked, so
        // both meet the same guards.
        _btnNext.clickEvents.Add(btnNext_clicked);
        _timer = true;

        if (_expParent != null)
        {
            // Each reward row needs a child named "LabNumber" holding a UILabel. A null parent
            // leaves its label null, and InitInfo checks the parent before it uses the label.
            mLabExp = _expParent.transform.FindChild("LabNumber").GetComponent<UILabel>();
        }

        if (_moneyParent != null)
        {
            mLabMoney = _moneyParent.transform.FindChild("LabNumber").GetComponent<UILabel>();
        }

        if (_crystalParent != null)
        {
            mLabCrystal = _crystalParent.transform.FindChild("LabNumber").GetComponent<UILabel>();
        }

        if (_exploitParent != null)
        {
            mLabExploit = _exploitParent.transform.FindChild("LabNumber").GetComponent<UILabel>();
        }

        if (_yuanbaoParent != null)
        {
            mLabYuanbao = _yuanbaoParent.transform.FindChild("LabNumber").GetComponent<UILabel>();
        }
    }

    public override void Start()
    {
        base.Start();
        InitBattleSettlement();
    }

    public override void FirstUpdate()
    {
        base.FirstUpdate();
        InitInfo();
    }
    public override void Update()
    {
        base.Update();
        if (_timer && InterfaceManager.Instance.levelUPBoxUI == null)
        {
            // Time is added inside the test. At 60 fps the total passes 3.2 on about the 193rd
            // counted frame.
            if((_cusTime += Time.deltaTime) > 3.2f)
            {
                btnNext_clicked(_btnNext);
                _timer = false;
            }
        }
    }

    void InitBattleSettlement()
    {
        BattleResult res = BattleManager.Instance.getBattleRes();
        // Both banners are hidden first, so only one ends up shown. Any result other than a win
        // shows the fail banner.
        _settlementStatusWin.enabled = false;
        _settlementStatusFaild.enabled = false;

        switch (res)
        {
            case BattleResult.BattleResult_Win:
                {
                    _settlementStatusWin.enabled = true;
                }
                break;
            default:
                {
                    _settlementStatusFaild.enabled = true;
                }
                break;
        }
        
        // All stars start hidden, and StarOnStart turns each one on as its tween begins.
        for(int i = 0, max = _sprStar.Length; i < max; ++i)
        {
            _sprStar[i].enabled = false;
        }

        // The star count must not exceed _sprStar.Length, or the indexing below throws.
        int star = BattleManager.Instance.currentStar;
        for (int i = 0, max = star; i < max; ++i)
        {
            // The scale is saved before it is tripled, so the tween shrinks the star from 3x back
            // to this size. Star i starts after 0.3*(i+1) s: with 3 stars they start at 0.3, 0.6
            // and 0.9 s, and the last ends at 1.1 s, just before the lock opens.
            Vector3 localScale = _sprStar[i].transform.localScale;
            _sprStar[i].transform.localScale *= 3;
            iTween.ScaleTo(_sprStar[i].transform.gameObject, iTween.Hash(
            "oncomplete", "StarOnComplete",
            "oncompletetarget", this.gameObject,
            "onstart", "StarOnStart",
            "onstarttarget", this.gameObject,
            "onstartparams", _sprStar[i].gameObject,
            "delay", 0.3f * (i + 1),
            "scale", localScale,
            "islocal", true,
            "time", 0.2f,
            "easetype", iTween.EaseType.easeInBack));
        }
        StartCoroutine(OpenLock());
    }
    public IEnumerator OpenLock()
    {
        yield return new WaitForSeconds(1.2f);
        _lock = false;
        // While the level-up box exists, Update stops counting and the next button is ignored.
        LevelUPBoxUI.Show_LevelUPBoxUI();
    }
    public void StarOnStart(GameObject obj)
    {
        // obj is the star's GameObject, passed through onstartparams.
        UISprite spr = obj.GetComponent<UISprite>();
        spr.enabled = true;
    }

    public void StarOnComplete()
    {
        // The shake amplitude scales with the UI camera's orthographic size. It falls back to 1,
        // giving 0.03 units; a size of 2 gives 0.06.
        float orthographicSize = 1;

        if(Util.gameMain.uiCamera != null)
        {
            orthographicSize = Util.gameMain.uiCamera.camera.orthographicSize;
        }
        
        iTween.ShakePosition(this.gameObject, new Vector3(0.03f * orthographicSize, 0.03f * orthographicSize, 0), 0.1f);
        AudioManager.Instance.PlaySound("UI_evaluate_01");
    }

    void InitInfo()
    {
        DrawRewoadData data = BattleManager.Instance.drawRewoadData;
        // Every row and the item slot are hidden first, and the mode branches below turn back on
        // only what they need.
        if(_expParent != null)_expParent.SetActiveRecursively(false);
        if(_moneyParent != null)_moneyParent.SetActiveRecursively(false);
        if(_crystalParent != null)_crystalParent.SetActiveRecursively(false);
        if(_exploitParent != null)_exploitParent.SetActiveRecursively(false);
        if(_yuanbaoParent != null)_yuanbaoParent.SetActiveRecursively(false);
        if (_simpleItem != null) _simpleItem.gameObject.SetActiveRecursively(false);

        // This mode and the manor and ladder modes show their rows even when the amount is zero.
        // The Runaway and default branches show only positive amounts.
        if (BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_FIGHT_ITEM)
        {
            // 副本
            if (_expParent != null)
            {
                _expParent.SetActiveRecursively(true);
                // Each counter is its own coroutine, so all visible rows count up at the same
                // time.
                StartCoroutine(AdditionEffect(mLabExp, data.exp));                
            }

            if (_moneyParent != null)
            {
                _moneyParent.SetActiveRecursively(true);
                StartCoroutine(AdditionEffect(mLabMoney, data.money));
            }

            if (_crystalParent != null)
            {
                _crystalParent.SetActiveRecursively(true);
                StartCoroutine(AdditionEffect(mLabCrystal, data.crystal));                
            }
        }
        else if (BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_FIGHT_MANOR
            || BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_Manor_Revenge)
        {
            // 家园
            if (_moneyParent != null)
            {
                _moneyParent.SetActiveRecursively(true);
                StartCoroutine(AdditionEffect(mLabMoney, data.money));
            }
        }
        else if (BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_PVP_Ladder)
        {
            // 乱斗
            if (_exploitParent != null)
            {
                _exploitParent.SetActiveRecursively(true);
                StartCoroutine(AdditionEffect(mLabExploit, data.exploit));
            }
        }
        else if (BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_Activity_Runaway)
        {
            if (_moneyParent != null && data.money > 0)
            {
                _moneyParent.SetActiveRecursively(true);
                StartCoroutine(AdditionEffect(mLabMoney, data.money));
            }

            if (_yuanbaoParent != null && data.yuanbao > 0)
            {
                _yuanbaoParent.SetActiveRecursively(true);
                StartCoroutine(AdditionEffect(mLabYuanbao, data.yuanbao));
            }
        }
        else
        {
            if (_expParent != null && data.exp > 0)
            {
                _expParent.SetActiveRecursively(true);
                StartCoroutine(AdditionEffect(mLabExp, data.exp));
            }

            if (_moneyParent != null && data.money > 0)
            {
                _moneyParent.SetActiveRecursively(true);
                StartCoroutine(AdditionEffect(mLabMoney, data.money));
            }

            if (_yuanbaoParent != null && data.yuanbao > 0)
            {
                _yuanbaoParent.SetActiveRecursively(true);
                StartCoroutine(AdditionEffect(mLabYuanbao, data.yuanbao));
            }

            if (_exploitParent != null && data.exploit > 0)
            {
                _exploitParent.SetActiveRecursively(true);
                StartCoroutine(AdditionEffect(mLabExploit, data.exploit));
            }

            if (_crystalParent != null && data.crystal > 0)
            {
                _crystalParent.SetActiveRecursively(true);
                StartCoroutine(AdditionEffect(mLabCrystal, data.crystal));
            }
        }
        

        uint uid = data.itemUID;
        // A null lookup keeps the item slot hidden.
        item_info item = Player.Instance.playerPackage.getItem(uid);
        
        if (_simpleItem != null && item != null)
        {
            _simpleItem.gameObject.SetActiveRecursively(true);
            _simpleItem.setItem(item);
        }

        if(_moneyParent != null)
        {
            // The money row's parent is taken as the UITable of reward rows. Reposition lays out
            // the rows before they are adjusted below.
            UITable tb = _moneyParent.transform.parent.GetComponent<UITable>();

            if(tb != null)
            {
                tb.Reposition();
                List<Transform> children = tb.children;

                // A single visible row is moved 130 units right. With two rows or fewer, the item
                // moves down by the table's vertical padding.
                if(children.Count == 1)
                {
                    Transform t = children[0];
                    Vector3 v3 =  t.transform.localPosition;
                    v3.x += 130;
                    t.transform.localPosition = v3;
                }

                if (children.Count <= 2)
                {
                    float height = tb.padding.y * 1;
                    Vector3 v3 = _simpleItem.transform.localPosition;
                    v3.y -= height;
                    _simpleItem.transform.localPosition = v3;
                }
            }
        }
    }

    /// <summary>
    /// Adds a fixed step every 0.03 s. The step is floor(money / (0.5 / 0.03)): for 120 that is
    /// floor(7.2) = 7, so the count takes 18 ticks and the last is clamped to 120. Amounts below 17
    /// give a step of 0, which skips straight to the final text.
    /// </summary>
    public IEnumerator AdditionEffect(UILabel lab, int money, string suffix = null)
    {
        if (suffix == null)
        {
            suffix = "{0}";
        }

        float second = 0.5f;// 动画执行持续时间
        int waitForAddMoney = Mathf.FloorToInt(money / (second / 0.03f)); // 递增
        int cusMoney = 0;

        if (waitForAddMoney > 0)
        {
            while(cusMoney < money)
            {
                if (Time.timeScale == 0)
                {
                    yield return new WaitForSeconds(0.1f);
                }
                else
                {
                    cusMoney += waitForAddMoney;

                    if (cusMoney >= money)
                    {
                        cusMoney = money;
                    }

                    // While counting, suffix is used as a format string with {0} replaced by the
                    // running value. The final line writes the bare number without it.
                    lab.text = string.Format(suffix, cusMoney.ToString());
                    yield return new WaitForSeconds(0.03f);
                }
            }
        }

        lab.text = money.ToString();
    }

    void btnNext_clicked(NGUIExtraControl sender)
    {
        // Drops presses before OpenLock has run and while the level-up box is open.
        if (_lock)
        {
            return;
        }

        if (InterfaceManager.Instance.levelUPBoxUI != null)
        {
            return;
        }

        // The destination scene follows the battle mode. The two activity modes set the activity
        // type before loading the shared activity scene, and any other mode loads nothing.
        if (BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_FIGHT_ITEM)
        {
            SceneManager.Instance.LoadScene(SceneDefine.Scene_Compose, SceneEffect.SceneEffect_FadeInOut_Black_Loading);
        }
        else if (BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_FIGHT_MANOR
            || BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_Manor_Revenge)
        {
            SceneManager.Instance.LoadScene(SceneDefine.Scene_Manor,SceneEffect.SceneEffect_FadeInOut_Black_Loading);
        }
        else if (BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_PVP_Ladder)
        {
            SceneManager.Instance.LoadScene(SceneDefine.Scene_Ladder,SceneEffect.SceneEffect_FadeInOut_Black_Loading);
        }
        else if (BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_Activity_Runaway)
        {
            ActivityManager.Instance.setActivityType(ActivityType.Activity_Runaway);
            SceneManager.Instance.LoadScene(SceneDefine.Scene_Activity, SceneEffect.SceneEffect_FadeInOut_Black_Loading);
        }
        else if (BattleManager.Instance.getGameBattleMode() == GameBattleMode.GameBattleMode_Activity_Ikkitousen)
        {
            ActivityManager.Instance.setActivityType(ActivityType.Activity_Ikkitousen);
            SceneManager.Instance.LoadScene(SceneDefine.Scene_Activity, SceneEffect.SceneEffect_FadeInOut_Black_Loading);
        }
    }
}
