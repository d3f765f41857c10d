/*
 * Runs a daily talk mini-game with a seven-day reward track. Start notes the reward panel's
 * resting x, hides both panels and asks the server for today's day number and whether it is done.
 * If it is done, the reward panel is shown; if not, the start panel plays an intro talk.
 * mMengHuoType is a busy flag: a button click starts a talk only while it is None, the coroutine
 * resets it at the end, and mWaitReward blocks further clicks while a claim is pending. After a
 * successful claim, the track is redrawn, the day's item plays its finish effect, and a message
 * shows that day's money amount.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using torvaro;

public class ActivityMenghuo : BaseUI
{
    public enum MengHuoType
    {
        None,
        StartTalk,   //  开始对话
        Persuasion = 2,  //  游说信息
        Seduction,  //  美人计
        Intimidate //  离间信息
    }

    public GameObject _startActivityObject;
    public GameObject _rewardActivityObject;
    public GameObject _buttonsObject;

    public GameObject _menTalk;
    public UISprite _menTalkMsg;
    public GameObject _womanTalk;
    public UISprite _womanTalkMsg;

    public MenghuoRewardItem[] _rewardItemList;
    public UILabel _labDay;

    /// <summary>
    /// Day number from the server, counted from 1 and not wrapped. getWeek maps it onto the
    /// seven-slot track.
    /// </summary>
    int mDay = 0;
    bool mFinish = false;
    bool mWaitReward = false;
    MengHuoType mMengHuoType = MengHuoType.None;

    public override void Awake()
    {
        base.Awake();
        InterfaceManager.Instance.activityMenghuo = this;
    }

    public override void Start()
    {
        base.Start();

        // Must be read before ShowRewardActivityObject, which places the panel relative to this
        // value.
        rewardActivityObjectPosX = _rewardActivityObject.transform.localPosition.x;

        ShowStartActivityObject(false);
        ShowRewardActivityObject(false);

        SendActivityMenghuoRpt();
    }

    public override void Update()
    {
        if (!isShow()) return;

        base.Update();
    }

    void SendActivityMenghuoRpt() {
        NetMsg.SendActivityMenghuoRpt();

        InterfaceManager.Instance.NoticeWaiting(0.2f);
    }

    /// <summary>
    /// Updates the cached day and finished flag before either panel is shown, since both
    /// updateRewardInfo and the talk logic read them.
    /// </summary>
    public void OnActivityMenghuoNtf(int errcode, int today, bool finished_today) {

        InterfaceManager.Instance.EndNoticeWaiting();

        if (errcode > 0) {
            InterfaceManager.Instance.NoticeErrcode(errcode);
            return;
        }

        mDay = today;
        mFinish = finished_today;

        if(isFinish){
            ShowRewardActivityObject(true);
            updateRewardInfo();
        }
        else {
            ShowStartActivityObject(true);
            StartCoroutine(StartTalk());
        }
    }

    /// <summary>
    /// Intro sequence. The type is set to StartTalk so that clicks are refused until it ends. Both
    /// bubbles start at zero scale, the woman's pops in after 0.2 s, and the man's pops in 1 s
    /// later. After another 0.6 s the buttons fade in from an alpha of 0.
    /// </summary>
    IEnumerator StartTalk() {
        mMengHuoType = MengHuoType.StartTalk;

        if (_buttonsObject != null) {
            _buttonsObject.SetActiveRecursively(false);
        }

        GameUtility.Util.setUISpriteImage(_womanTalkMsg, "talk_11");
        GameUtility.Util.setUISpriteImage(_menTalkMsg, "talk_10");

        _womanTalk.transform.localScale = new Vector3(0, 0, 1);
        _menTalk.transform.localScale = new Vector3(0, 0, 1);

        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(_womanTalk.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.35f, "isLocal", true, "easetype", iTween.EaseType.easeOutBack));
       yield return new WaitForSeconds(1.0f);
        iTween.ScaleTo(_menTalk.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.35f, "isLocal", true, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.6f);

        if (_buttonsObject != null) {
            _buttonsObject.SetActiveRecursively(true);
            _buttonsObject.GetComponent<UIPanel>().color = new UnityEngine.Color(1, 1, 1, 0);
            iTween.ColorTo(_buttonsObject.gameObject, iTween.Hash("color", UnityEngine.Color.white, "time", 0.3f, "includechildren", false, "easetype", iTween.EaseType.easeOutBack));
        }

        mMengHuoType = MengHuoType.None;
        yield break;
    }

    /// <summary>
    /// Plays the talk for the chosen type. It pops the woman's bubble, waits 1 s, pops the man's,
    /// then waits 0.35 s. With bSucceed true, the success line is chosen for the man and the reward
    /// claim is sent before the busy flag is cleared.
    /// </summary>
    IEnumerator ActivityTalk() {
        UnityEngine.Random.seed = (int)Time.time;
        bool bSucceed = true;

        string womanTalk = "talk_11";
        string menTalk = "talk_10";

        if (mMengHuoType == MengHuoType.Persuasion) {
            womanTalk = "talk_9";
            menTalk = bSucceed ? "talk_6" : "talk_3";
        } else if (mMengHuoType == MengHuoType.Seduction) {
            womanTalk = "talk_8";
            menTalk = bSucceed ? "talk_5" : "talk_2";
        } else if (mMengHuoType == MengHuoType.Intimidate) {
            womanTalk = "talk_7";
            menTalk = bSucceed ? "talk_4" : "talk_1";
        }

        GameUtility.Util.setUISpriteImage(_womanTalkMsg, womanTalk);
        GameUtility.Util.setUISpriteImage(_menTalkMsg, menTalk);

        _womanTalk.transform.localScale = new Vector3(0, 0, 1);
        _menTalk.transform.localScale = new Vector3(0, 0, 1);

        iTween.ScaleTo(_womanTalk.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.35f, "isLocal", true, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(1.0f);
        iTween.ScaleTo(_menTalk.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.35f, "isLocal", true, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.35f);

        if (bSucceed) {
            // 发领取消息
            SendMenghuoRewardRpt();
        }

        mMengHuoType = MengHuoType.None;
    }

    /// <summary>
    /// Sets mWaitReward so startActivity refuses new talks until OnActivityMenghuoRewardNtf clears
    /// it.
    /// </summary>
    bool SendMenghuoRewardRpt() {
        InterfaceManager.Instance.NoticeWaiting(0.2f);
        NetMsg.SendActivityMenghuoRewardRpt();

        mWaitReward = true;
        return true;
    }

    public void OnActivityMenghuoRewardNtf(int errcode) {
        InterfaceManager.Instance.EndNoticeWaiting();
        // The wait flag is cleared before the error check, so after a failed claim the player can
        // start another talk.
        mWaitReward = false;
        if (errcode > 0) {
            InterfaceManager.Instance.NoticeErrcode(errcode);
            return;
        }

        // The server's day is today's; finishing it marks it done, so its own item is highlighted.
        mFinish = true;
        updateRewardInfo();

        ShowStartActivityObject(false);
        ShowRewardActivityObject(true);

        ActivityManager.Instance.UpdateActivityMenghuoNtf(mDay, true);

        // Uses the raw day as the item index, so PlayFinish runs only for days 1 through the list
        // length. With seven items, day 9 plays no effect.
        if (day >= 1 && day <= _rewardItemList.Length) {
            MenghuoRewardItem item = _rewardItemList[day - 1];
            item.PlayFinish();
        }

        string moneyFormat = GameConfig.Instance.GetGloableString(8500);
        InterfaceManager.Instance.NoticeMessage(string.Format(moneyFormat, getMoneyNumber(mDay)));
    }

    public int day {
        get { return mDay; }
    }

    public bool isFinish {
        get { return mFinish; }
    }

    /// <summary>
    /// The label shows the last completed slot: if today is not finished, the previous day is used.
    /// Day 8 unfinished gives getWeek(7) = 7, so "7/7"; day 8 finished gives "1/7". On the track,
    /// the item for today's slot shows the finished flag, and the earlier slots in the week show as
    /// finished.
    /// </summary>
    public void updateRewardInfo() {

        if (_labDay != null) {
            int realDay = day - (isFinish ? 0 : 1);
            _labDay.text = string.Format("{0}/7", getWeek(realDay));
        }

        if (_rewardItemList != null) {
            int week = getWeek(day);
            for (int i = 0; i < _rewardItemList.Length; ++i) {
                MenghuoRewardItem item = _rewardItemList[i];
                item.day = i + 1;
                if (item.day == week) {
                    item.isFinish = isFinish;
                } else {
                    item.isFinish = item.day < week;
                }
                item.updateReward();
            }
        }
    }

    /// <summary>
    /// Refuses to start if today is done, a claim is pending, or any talk (intro included) is still
    /// running. It returns whether a talk was started.
    /// </summary>
    bool startActivity(MengHuoType eType) {
        if (isFinish) return false;
        if (mWaitReward) return false;

        if (mMengHuoType != MengHuoType.None) {
            return false;
        }

        mMengHuoType = eType;
        StartCoroutine(ActivityTalk());
        return true;
    }

    void on_Persuasion_clicked(GameObject sender) {
        startActivity(MengHuoType.Persuasion);
    }

    void on_Seduction_clicked(GameObject sender) {
        startActivity(MengHuoType.Seduction);
    }

    void on_Intimidate_clicked(GameObject sender) {
        startActivity(MengHuoType.Intimidate);
    }

    /// <summary>
    /// Resting x of the reward panel, captured in Start.
    /// </summary>
    float rewardActivityObjectPosX;
    void ShowStartActivityObject(bool bShow) {
        _startActivityObject.SetActiveRecursively(bShow);
    }

    /// <summary>
    /// Hides the panel by moving it one screen width to the right of its resting x rather than
    /// deactivating it. Showing it puts it back at that x.
    /// </summary>
    void ShowRewardActivityObject(bool bShow) {
        Vector3 pos = _rewardActivityObject.transform.localPosition;
        pos.x = rewardActivityObjectPosX;
        if (!bShow) {
            pos.x = pos.x + Screen.width;
        }

        _rewardActivityObject.transform.localPosition = pos;
    }

    /// <summary>
    /// Maps a day number to a slot from 1 to 7: 7 gives 7, 8 gives 1, 14 gives 7. Zero gives 0, and
    /// a negative day gives a value of 0 or less.
    /// </summary>
    public int getWeek(int day) {
        int result = day % 7;
        
        if (result == 0 && day > 0) {
            result = 7;
        }

        return result;
    }

    /// <summary>
    /// Reads the seven daily amounts from the first row of mission reward type 1. Days 1 to 7 index
    /// that row directly. Any other day at or below 7, such as 0, returns 0.
    /// </summary>
    public int getMoneyNumber(int day) {
        List<int[]> rewardArray = GameConfig.Instance.GetMissionRewardByType(1);

        if (day <= 7) {
            if (day == 1) {
                return rewardArray[0][0];
            } else if (day == 2) {
                return rewardArray[0][1];
            } else if (day == 3) {
                return rewardArray[0][2];
            } else if (day == 4) {
                return rewardArray[0][3];
            } else if (day == 5) {
                return rewardArray[0][4];
            } else if (day == 6) {
                return rewardArray[0][5];
            } else if (day == 7) {
                return rewardArray[0][6];
            }

            return 0;

        }

        // Past day 7, the offset is wrapped. Day 15 gives (8) % 7 = 1, which is index 0, and day
        // 14 gives 0, which is index 6. Every day above 7 therefore reaches a value in the row.
        int week = (day - 7) % 7;
        if (week == 1) {
            return rewardArray[0][0];
        } else if (week == 2) {
            return rewardArray[0][1];
        } else if (week == 3) {
            return rewardArray[0][2];
        } else if (week == 4) {
            return rewardArray[0][3];
        } else if (week == 5) {
            return rewardArray[0][4];
        } else if (week == 6) {
            return rewardArray[0][5];
        } else if (week == 0) {
            return rewardArray[0][6];
        }

        return 0;
    }
}
