/*
 * Runs the daily sign-in draw screen. setSignInInfo sets static state for login days and draws
 * used, with draws capped at three. Lottery sends one draw request at a time and remembers the
 * clicked card, and OnLottery reveals the reward on that card. Two events must both arrive, in
 * either order: the last draw's card finishes showing, and the list of remaining rewards comes in.
 * Then every unopened card is revealed and the scene changes two seconds later. A random talk
 * bubble shows every six to eight seconds.
 */
using UnityEngine;
using System.Collections;

using torvaro;

public class SignInUI : BaseUI
{
    public string _enableDayName = string.Empty;
    public string _disableDayName = string.Empty;

    public SignInTalk _singInTalk;
    public UILabel _lotteryNumber;

    private SignInCard mWaitLotteryCard;
    public SignInCard[] _signInCards;

    private int mShowAllCardTime = 0;

    public UISprite[] _sprDayBG;

    private float mShowTalkTime = 1f;



    /// <summary>
    /// Instance wrappers over static fields, so every SignInUI shares these counts.
    /// </summary>
    public int LotteryNum
    {
        get { return mLotteryNum; }
        set { mLotteryNum = value; }
    }

    public int MaxLotteryNum
    {
        get { return mMaxLotteryNum; }
        set { mMaxLotteryNum = value; }
    }

    private static int mLotteryNum;
    private static int mMaxLotteryNum;
    private static int mLoginDays = 0;

    public static void setSignInInfo(int reward_count, int loginCount)
    {
        mLoginDays = loginCount;

        // Example: loginCount 5 gives a cap of 3, and loginCount 2 gives a cap of 2.
        mMaxLotteryNum = Mathf.Min(3, mLoginDays);

        mLotteryNum = reward_count;
    }

    public static bool isCanLottery()
    {
        if (mLoginDays <= 0) return false;

        if (mLotteryNum >= mMaxLotteryNum) return false;

        if (!CheckManager.Instance.checkShowQianDaoUI()) return false;

        return true;
    }
    public override void Awake()
    {
        base.Awake();

        InterfaceManager.Instance.signinUI = this;
    }
	// Use this for initialization
	public override void Start ()
    {
	    base.Start();
        updateInfo();
        // With nothing left to draw, the screen leaves for the info scene after two seconds.
        if (!isCanLottery())
           Close(2.0f);
	}
	
	// Update is called once per frame
	public override void Update ()
    {
        base.Update();

        // The first bubble appears one second after the screen opens.
        mShowTalkTime -= Time.deltaTime;
        if (mShowTalkTime <= 0)
            ShowTalk();
    }

    public void updateInfo()
    {
        if (_sprDayBG != null)
        {
            for (int i = 0; i < _sprDayBG.Length; i++)
            {
                int tmpVal = i + 1;

                // Lights the background for the current day, and the last slot stays lit once the
                // days pass it. Example: 5 slots and loginDays 9 light index 4, while loginDays 0
                // lights none.
                if (tmpVal == mLoginDays || (mLoginDays > _sprDayBG.Length && tmpVal == _sprDayBG.Length))
                {
                    _sprDayBG[i].spriteName = _enableDayName;
                }
                else
                {
                    _sprDayBG[i].spriteName = _disableDayName;
                }
            }
        }

        updateLotteryCount();
    }

    public void updateLotteryCount()
    {
        if (_lotteryNumber == null) return;

        _lotteryNumber.text = string.Format("{0}/{1}", LotteryNum.ToString(), MaxLotteryNum.ToString());
    }

    public void ShowTalk()
    {
        if (_singInTalk == null)
            return;

        // Integer Random.Range leaves out the upper bound, so the next bubble comes after 6, 7 or
        // 8 seconds.
        mShowTalkTime = Random.Range(6, 9);

        string[] spriteNames = {
                "signin_talk_1",
                "signin_talk_2",
                "signin_talk_3",
                "signin_talk_4",
        };
        _singInTalk.showTalkContent(spriteNames[Random.Range(0, spriteNames.Length)]);
    }
    public bool Lottery(SignInCard card)
    {
        if (LotteryNum >= MaxLotteryNum)
            return false;

        // A pending reply blocks further draws until OnLottery clears it.
        if (mWaitLotteryCard != null)
            return false;

        // The count rises before the server answers, so the label updates at once.
        ++LotteryNum;
        mWaitLotteryCard = card;
        updateLotteryCount();
        
        // 发送请求
        NetMsg.SendGetLoginRewardRpt();

        InterfaceManager.Instance.NoticeWaiting(0.2f);

        return true;
    }

    /**
     * 响应发来的请求
     */
    public void OnLottery(int errcode, int reward_type, int reward)
    {
        InterfaceManager.Instance.EndNoticeWaiting();

        // Any positive error code shows the error and leaves the screen.
        if (errcode > 0)
        {
            InterfaceManager.Instance.NoticeErrcode(errcode);
            Close(2.0f);
            return;
        }

        if (mWaitLotteryCard == null)
            return;

        mWaitLotteryCard.setCardInfo(reward_type, reward);
        mWaitLotteryCard.ShowCard();
        // Clearing the card lets Lottery accept the next one.
        mWaitLotteryCard = null;
    }

    /**
     * 显示单张牌成功
     */
    public void OnShowCardCompleted()
    {
        // Only the reveal of the final allowed draw counts toward showing all cards.
        if (LotteryNum >= MaxLotteryNum)
        {
            ++mShowAllCardTime;
            ShowAllCard();
        }
    }

    public void OnAllCardInfo(System.Collections.Generic.List<RewardInfo> rewardList)
    {
        int index = 0;
        // Fills unopened cards in order with the remaining rewards. Cards left over once the list
        // runs out keep their state.
        foreach (var card in _signInCards)
        {
            if (card.IsOpen) continue;
            if (index >= rewardList.Count) break;

            var info = rewardList[index];
            card.setCardInfo(info.reward_type, info.reward);
            ++index;
        }

        ++mShowAllCardTime;
        ShowAllCard();
    }

    public void ShowAllCard()
    {
        // Needs two events, the final card shown and OnAllCardInfo, and whichever arrives second
        // starts the reveal.
        if (mShowAllCardTime < 2)
            return;

        Show_AllCard();
    }

    public void Show_AllCard()
    {
        foreach (var card in _signInCards)
        {
            if (!card.IsOpen) card.ShowCard();
        }
        Close(2.0f);
    }

    public void Close(float fwaitTime = 0)
    {
        StartCoroutine(I_Close(fwaitTime));
    }

    IEnumerator I_Close(float fwaitTime)
    {
        // Waits the given time, then loads the info scene with a black fade.
        yield return new WaitForSeconds ( fwaitTime );
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Info, SceneEffect.SceneEffect_FadeInOut_Black);
    }
}
