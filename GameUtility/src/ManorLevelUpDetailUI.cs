/*
 * Detail panel for building or upgrading a manor building whose levels cap at 10. Init checks the
 * prerequisite building and the player level, closing the panel if either fails. It then fills the
 * name, the hourly yield and the max yield, each with its increase at the next level. Each stat
 * has two progress bars showing the current and next level as a fraction of the level-10 value. It
 * also shows the money and cash cost of the next step, rearranging the cost widgets when money is
 * free. The level-up buttons check the player's balance and send an upgrade request.
 * OnRecvUpgradeManorNtf reloads the manor and calls Refresh, which redraws, animates the bars and
 * notifies parents.
 */
using UnityEngine;
using System.Collections;
using GameUtility;

public class ManorLevelUpDetailUI : MonoBehaviour
{
    public UILabel _labName;

    public UIProgressSprite _sprOutputEfficProgressBar1;
    public UIProgressSprite _sprOutputEfficProgressBar2;
    public UILabel _labOutputEfficInfo;
    public UIProgressSprite _sprOutputMaxProgressBar1;
    public UIProgressSprite _sprOutputMaxProgressBar2;
    public UILabel _labOutputMaxInfo;

    public UILabel _labUseMoney;
    public UILabel _labUseCash;

    public GameObject _buildTran;

    // 免费升级元宝　和　金币  偏移后的位置
    public GameObject _objMoney;
    /// <summary>
    /// Cash cost widget; it is moved to a different x depending on whether the money widget is
    /// shown.
    /// </summary>
    public GameObject _objYB;

    /// <summary>
    /// _info is the config passed to Init and is used for a building not yet built; _manor is the
    /// player's owned building, or null.
    /// </summary>
    private ManorInfo _info;
    private Manor _manor;
    /// <summary>
    /// 初始化UI
    /// </summary>
    public void Init(ManorInfo info, Manor manor)
    {
        // Registers before any check, so the registration happens even when a check below closes
        // the panel.
        InterfaceManager.Instance.manorLevelUpDetailUI = this;

        // 前置检测
        if (info.PreBuild != 0 && Player.Instance.playerManor.getCurrentManor(info.PreBuild) == null)
        {
            InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8055));
            // Destroy is deferred to the end of the frame and Init does not return here, so the
            // fields below are still filled.
            OnClick_Close();
        }

        // 限制等级
        if (manor == null || manor.lv == 0)
        {
            if (info.LearnLv > Player.Instance.level)
            {
                string text = GameConfig.Instance.GetGloableString(8360);
                InterfaceManager.Instance.NoticeMessage(string.Format(text, info.LearnLv));
                OnClick_Close();
            }
        }


        _info = info;
        _manor = manor;

        // Money cost of the next step; it decides the layout of the cost widgets below.
        int tempCost = 0;
        if(_manor == null)
        {
            _labName.text = string.Format(GameConfig.Instance.GetGloableString(8056), _info.Name);
            _labOutputEfficInfo.text = "0 (+" + AttrCalculate.getManorHourYieldMoney(_info, 1) + ")";
            _sprOutputEfficProgressBar1.duration = 0;
            // Fraction of the level-10 value; if level 1 yields 100 and level 10 yields 1000, this
            // bar shows 0.1.
            _sprOutputEfficProgressBar2.duration = (float)AttrCalculate.getManorHourYieldMoney(_info, 1)/ (float)AttrCalculate.getManorHourYieldMoney(_info, 10);

            _labOutputMaxInfo.text = "0 (+" + AttrCalculate.getManorMaxYieldMoney(_info, 1) + ")";
            _sprOutputMaxProgressBar1.duration = 0;
            _sprOutputMaxProgressBar2.duration = (float)AttrCalculate.getManorMaxYieldMoney(_info, 1) / (float)AttrCalculate.getManorMaxYieldMoney(_info, 10);
            
            _labUseMoney.text = GameUtility.Util.ToFormatMoney(_info.CostMoney).ToString();
            _labUseCash.text = _info.CostCash.ToString();

            tempCost = _info.CostMoney;
        }
        else
        {
            // temp is the level step: 1 below level 10 and 0 at the cap, so Lv + temp never goes
            // past 10.
            int temp = _manor.manorInfo.Lv >= 10 ? 0 : 1;
            if (temp == 1)
            {
                _labName.text = string.Format(GameConfig.Instance.GetGloableString(8057), _manor.manorInfo.Name, _manor.manorInfo.Lv + temp);
                // At Lv 4 this reads "yield(4) (+yield(5)-yield(4))".
                _labOutputEfficInfo.text = AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv) + " (+" + (AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv + temp) - AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv)) + ")";
                _labOutputMaxInfo.text = AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv) + " (+" + (AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv + temp) - AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv)) + ")";
            }
            else
            {
                // At max level, the name gets the 8058 suffix and only the current values are
                // shown.
                _labName.text = _manor.manorInfo.Name + GameConfig.Instance.GetGloableString(8058);
                _labOutputEfficInfo.text = AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv).ToString();
                _labOutputMaxInfo.text = AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv).ToString();
            }
            // Bar 1 is the current level and bar 2 the next; at level 10 both use the same level.
            _sprOutputEfficProgressBar1.duration = (float)AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv) / (float)AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, 10);
            _sprOutputEfficProgressBar2.duration = (float)AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv + temp) / (float)AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, 10);

            _sprOutputMaxProgressBar1.duration = (float)AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv) / (float)AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, 10);
            _sprOutputMaxProgressBar2.duration = (float)AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv + temp) / (float)AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, 10);

            // If there is no next-level config, the costs of the current level are shown instead.
            ManorInfo m = GameConfig.Instance.getNextLevelManor(_manor.id);
            if (m == null)
            {
                m = _manor.manorInfo;
            }
            _labUseMoney.text = GameUtility.Util.ToFormatMoney(m.CostMoney).ToString();
            _labUseCash.text = m.CostCash.ToString();

            tempCost = m.CostMoney;
        }

        // The build controls are shown by default and hidden again at the end once level 10 is
        // reached.
        _buildTran.SetActiveRecursively(true);

        //免费升级显示调整
        if (tempCost <= 0)
        {
            _objMoney.SetActiveRecursively(false);
            _objYB.transform.localPosition = new Vector3(-10.67467f, _objMoney.transform.localPosition.y, _objMoney.transform.localPosition.z);
        }
        else
        {
            _objMoney.SetActiveRecursively(true);
            // With a money cost, both widgets sit at fixed x offsets on the money widget's row.
            _objMoney.transform.localPosition = new Vector3(-100.9101f, _objMoney.transform.localPosition.y, _objMoney.transform.localPosition.z);
            _objYB.transform.localPosition = new Vector3(96.63416f, _objMoney.transform.localPosition.y, _objMoney.transform.localPosition.z);
        }

        //升满等级
        if (_manor != null && _manor.manorInfo.Lv >= 10)
        {
            _buildTran.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// 刷新UI
    /// </summary>
    private void Refresh()
    {
        // Re-reads the building by BuildID from player data, so the redraw reflects the level
        // stored there after an upgrade.
        _manor = Player.Instance.playerManor.getCurrentManor(_info.BuildID);

        int temp = 1;
        int tempCost = 0;

        // For a building not yet built, only the labels and costs change; the bars are left to the
        // animation.
        if (_manor == null)
        {
            _labName.text = string.Format(GameConfig.Instance.GetGloableString(8056), _info.Name);
            _labOutputEfficInfo.text = "0 (+" + AttrCalculate.getManorHourYieldMoney(_info, 1) + ")";
            _labOutputMaxInfo.text = "0 (+" + AttrCalculate.getManorMaxYieldMoney(_info, 1) + ")";

            _labUseMoney.text = GameUtility.Util.ToFormatMoney(_info.CostMoney).ToString();
            _labUseCash.text = _info.CostCash.ToString();

            tempCost = _info.CostMoney;
        }
        else
        {
            temp = _manor.manorInfo.Lv >= 10 ? 0 : 1;
            if (temp == 1)
            {
                _labName.text = string.Format(GameConfig.Instance.GetGloableString(8057), _manor.manorInfo.Name, _manor.manorInfo.Lv + temp);
                _labOutputEfficInfo.text = AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv) + " (+" + (AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv + temp) - AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv)) + ")";
                _labOutputMaxInfo.text = AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv) + " (+" + (AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv + temp) - AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv)) + ")";
            }
            else
            {
                _labName.text = _manor.manorInfo.Name + GameConfig.Instance.GetGloableString(8058);
                _labOutputEfficInfo.text = AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv).ToString();
                _labOutputMaxInfo.text = AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv).ToString();
            }

            ManorInfo m = GameConfig.Instance.getNextLevelManor(_manor.id);
            if (m == null)
            {
                m = _manor.manorInfo;
            }
            _labUseMoney.text = GameUtility.Util.ToFormatMoney(m.CostMoney).ToString();
            _labUseCash.text = m.CostCash.ToString();

            tempCost = m.CostMoney;
        }

        StopCoroutine("AnimationFillAmount");
        // Starts the bar animation, which grows each bar from its current fill toward the new
        // target.
        StartCoroutine(AnimationFillAmount());

        _buildTran.SetActiveRecursively(true);

        //免费升级显示调整
        if (tempCost <= 0)
        {
            _objMoney.SetActiveRecursively(false);
            _objYB.transform.localPosition = new Vector3(-10.67467f, _objMoney.transform.localPosition.y, _objMoney.transform.localPosition.z);
        }
        else
        {
            _objMoney.SetActiveRecursively(true);
            _objMoney.transform.localPosition = new Vector3(-100.9101f, _objMoney.transform.localPosition.y, _objMoney.transform.localPosition.z);
            _objYB.transform.localPosition = new Vector3(96.63416f, _objMoney.transform.localPosition.y, _objMoney.transform.localPosition.z);
        }
        
        //升满等级
        if (_manor != null && _manor.manorInfo.Lv >= 10)
        {
            _buildTran.SetActiveRecursively(false);
        }

        // SendMessageUpwards calls RefreshMoney and then RefreshSelectCommon on this object and
        // its ancestors; DontRequireReceiver avoids an error when nobody handles them.
        transform.SendMessageUpwards("RefreshMoney", SendMessageOptions.DontRequireReceiver);
        transform.SendMessageUpwards("RefreshSelectCommon", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// 动画
    /// </summary>
    /// <returns></returns>
    public IEnumerator AnimationFillAmount()
    {
        // Reads _manor.manorInfo, so it expects _manor to be set. level is Lv-1 clamped at 0, and
        // nextLevel is level+1 capped at 10; for Lv 5 they are 4 and 5.
        int level = _manor.manorInfo.Lv - 1;
        level = level < 0 ? 0 : level;
        int nextLevel = level + 1;
        nextLevel = nextLevel >= 10 ? 10 : nextLevel;

        #region 条1
        //当前等级 收益效率
        float outputEfficBar1From = 0.0f;
        //下一等级 收益效率
        float outputEfficBar2From = 0.0f;
        if (_manor.manorInfo.Lv > 0)
        {
            outputEfficBar1From = (float)AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, level) / (float)AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, 10);
            outputEfficBar2From = (float)AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, nextLevel) / (float)AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, 10);
        }

        //当前等级 收益效率
        nextLevel++;
        // For Lv 5 this gives 6, so bar 1 targets yield(5)/yield(10) and bar 2 targets
        // yield(6)/yield(10).
        nextLevel = nextLevel >= 10 ? 10 : nextLevel;
        float outputEfficBar1To;
        if (_manor.manorInfo.Lv >= 10)
        {
            // At Lv 10, nextLevel stays 10 after the cap, so both targets become 1.0.
            outputEfficBar1To = (float)AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, nextLevel) / (float)AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, 10);
        }
        else
        {
            outputEfficBar1To = (float)AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, nextLevel - 1) / (float)AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, 10);
        }
        //下一等级 收益效率
        float outputEfficBar2To = (float)AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, nextLevel) / (float)AttrCalculate.getManorHourYieldMoney(_manor.manorInfo, 10);

        #endregion
        #region 条2
        // Resets to level+1 for the max-yield pair; it follows the same pattern, so for Lv 5 the
        // targets are max(5)/max(10) and max(6)/max(10).
        nextLevel = level + 1;
        nextLevel = nextLevel >= 10 ? 10 : nextLevel;
        //当前等级 收益效率
        float outputMaxBar1From = 0.0f;
        //下一等级 收益效率
        float outputMaxBar2From = 0.0f;
        if (_manor.manorInfo.Lv > 0)
        {
            outputMaxBar1From = (float)AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, _manor.manorInfo.Lv) / (float)AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, 10);
            outputMaxBar2From = (float)AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, nextLevel) / (float)AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, 10);
        }

        //当前等级 收益效率
        nextLevel++;
        nextLevel = nextLevel >= 10 ? 10 : nextLevel;

        float outputMaxBar1To;
        if (_manor.manorInfo.Lv >= 10)
        {
            outputMaxBar1To = (float)AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, nextLevel) / (float)AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, 10);
        }
        else
        {
            outputMaxBar1To = (float)AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, nextLevel - 1) / (float)AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, 10);
        }
        //下一等级 收益效率
        float outputMaxBar2To = (float)AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, nextLevel) / (float)AttrCalculate.getManorMaxYieldMoney(_manor.manorInfo, 10);
        #endregion


        #region 繁忙等式
        float safe = 0f;
        // Every 0.05 s each bar gains 0.02, clamped to its target, until both reach it or 50 steps
        // pass (about 2.5 s); going from 0.3 to 0.5 takes 10 steps. Bars only grow, so a bar
        // already past its target is left for the snap below.
        while ((_sprOutputEfficProgressBar1.duration < outputEfficBar1To || _sprOutputMaxProgressBar1.duration < outputMaxBar1To) && safe < 50f)
        {

            float tempValue = 0.0f;

            tempValue = _sprOutputEfficProgressBar1.duration + 0.02f;
            tempValue = tempValue >= outputEfficBar1To ? outputEfficBar1To : tempValue;
            _sprOutputEfficProgressBar1.duration = tempValue;


            tempValue = _sprOutputMaxProgressBar1.duration + 0.02f;
            tempValue = tempValue >= outputMaxBar1To ? outputMaxBar1To : tempValue;
            _sprOutputMaxProgressBar1.duration = tempValue;

            safe++;
            yield return new WaitForSeconds(0.05f);
        }
        // Snaps to the exact targets, covering the step cap and bars that started above their
        // target.
        _sprOutputEfficProgressBar1.duration = outputEfficBar1To;
        _sprOutputMaxProgressBar1.duration = outputMaxBar1To;
        #endregion

        // Short pause so bar 2 animates after bar 1.
        yield return new WaitForSeconds(0.2f);

        #region 繁忙等式
        safe = 0f;
        // There is no step cap here; the loop still ends because each step clamps to its target,
        // so both bars reach their targets in at most 50 steps.
        while ((_sprOutputEfficProgressBar2.duration < outputEfficBar2To || _sprOutputMaxProgressBar2.duration < outputMaxBar2To) && safe < 50f)
        {
            float tempValue = 0.0f;
            tempValue = _sprOutputEfficProgressBar2.duration + 0.02f;
            tempValue = tempValue >= outputEfficBar2To ? outputEfficBar2To : tempValue;
            _sprOutputEfficProgressBar2.duration = tempValue;

            tempValue = _sprOutputMaxProgressBar2.duration + 0.02f;
            tempValue = tempValue >= outputMaxBar2To ? outputMaxBar2To : tempValue;
            _sprOutputMaxProgressBar2.duration = tempValue;

            yield return new WaitForSeconds(0.05f);
        }
        _sprOutputEfficProgressBar2.duration = outputEfficBar2To;
        _sprOutputMaxProgressBar2.duration = outputMaxBar2To;

        #endregion
    }



    /// <summary>
    /// 关闭UI
    /// </summary>
    public void OnClick_Close()
    {
        // The parameterless overload always refreshes the parents.
        OnClick_Close(true);
    }

    /// <summary>
    /// 关闭UI
    /// </summary>
    public void OnClick_Close(bool tf)
    {
        // Destroy takes effect at the end of the frame, so the transform is still valid for the
        // messages below; passing false skips the parent refresh.
        Destroy(gameObject);

        if (tf)
        {
            transform.SendMessageUpwards("RefreshMoney", SendMessageOptions.DontRequireReceiver);
            transform.SendMessageUpwards("RefreshSelectCommon", SendMessageOptions.DontRequireReceiver);
        }
    }


    /// <summary>
    /// 元宝升级
    /// </summary>
    public void OnClick_LevelUP_Cash()
    {
        ManorInfo m = null;
        if (_manor != null)
        {
            // Targets the next level, capped at 10; for a building not yet built, the config
            // passed to Init is used instead.
            int tempLv = (_manor.lv + 1) >= 10 ? 10 : (_manor.lv + 1);
            m = GameConfig.Instance.GetManorInfo(_manor.manorInfo.BuildID, tempLv);
        }
        else
        {
            m = _info;
        }

        if (m == null)
        {
            // With no config for the target level, nothing is sent.
            return;
        }

        //元宝
        if (m.CostCash > Player.Instance.cash)
        {
            // If cash is short, a recharge/cancel box is shown and no request is sent.
            InterfaceManager.Instance.MessageBox(2055, MsgBoxType.MsgBoxType_RechargeCancel);
            return;
        }

        GameUtility.Util.Log("元宝升级封地, id:" + m.BuildID);
        // The cash handler passes true and the money handler passes false; otherwise they differ
        // only in which balance they check.
        NetMsg.SendUpgradeManorRpt(m.BuildID, true);
    }

    /// <summary>
    /// 金币升级
    /// </summary>
    public void OnClick_LevelUP_Money()
    {
        ManorInfo m = null;
        if (_manor != null)
        {
            int tempLv = (_manor.lv + 1) >= 10 ? 10 : (_manor.lv + 1);
            m = GameConfig.Instance.GetManorInfo(_manor.manorInfo.BuildID, tempLv);
        }
        else
        {
            m = _info;
        }

        if (m == null)
        {
            return;
        }

        //金币
        if (m.CostMoney > Player.Instance.money)
        {
            // If money is short, a notice is shown and no request is sent.
            InterfaceManager.Instance.NoticeMessage(1007);
            return;
        }

        GameUtility.Util.Log("金币升级封地, id:" + m.BuildID);
        NetMsg.SendUpgradeManorRpt(m.BuildID, false);
    }


    public void OnRecvUpgradeManorNtf(int Errcode, int id)
    {
        Debug.Log("err:" + Errcode);

        // On error, the panel is left as it was.
        if (Errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
            return;
        }
        else
        {
            // Message 8059 follows a first build and 8060 follows an upgrade.
            if (_manor == null)
                InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8059));
            else
                InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8060));
        }

        // Records whether the building existed before this reply, so LevelUp is skipped after a
        // first build.
        bool _flag = true;
        if (_manor == null)
        {
            _flag = false;
        }
        // Reloads from player data; if the building is still missing, the panel is not refreshed.
        _manor = Player.Instance.playerManor.getCurrentManor(_info.BuildID);

        if (_manor == null)
        {
            Debug.Log("manor is null: id = " + id);
            return;
        }

        // Calls LevelUp only for a building that existed before and is below level 10.
        if (_flag && _manor.lv < 10)
        {
            _manor.LevelUp();
        }

        Debug.Log("My Level:" + _manor.lv);

        // Redraws the labels and costs, animates the bars and notifies the parent windows.
        Refresh();
    }

}
