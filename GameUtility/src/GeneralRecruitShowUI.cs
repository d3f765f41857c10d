/*
 * Shows the result of one recruit draw as a timed sequence. Show resets the panel, looks up the
 * general by uid and starts a chain of coroutines: openChest, then showCard, then showRecruit.
 * Together they open the chest, reveal the card front, fade in the back behind a mask, fill and
 * scale the star info, shake the panel and finally offer the continue prompt. The owner's
 * EvenPumping value steers the ending: at 1 or more the prompt is skipped and Success is called at
 * once, while at zero or less BackOnClick also hides the panel. initializeUIFX must run before the
 * chain, because the coroutines use the animations, sprite and tweens it caches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;


/**
 * 英雄招募结果显示
 */
public class GeneralRecruitShowUI : MonoBehaviour
{

    public GeneralFrame _frame;         //正面
    public GeneralFrame _frame2;        //背面
    /// <summary>
    /// Uid of the general on show; both the front and back frames are filled from it.
    /// </summary>
    private uint _uid;
    private PlayerGeneral _general;


    public UISprite _mask;
    /// <summary>
    /// Show and the coroutines index this array at 0, 1 and 2, so it needs at least three entries.
    /// </summary>
    public GameObject[] _continue1;         //点击可继续 - 卡牌出现前
    public GameObject[] _continue2;         //点击可继续 - 卡牌出现后

    public BoxCollider _continueCollider;

    public UILabel _onClickContinue;        //点击继续文字

    public UISprite _sprStar;

    public UIButton _btnOne;
    public UIButton _btnThree;

    public UIFilledSprite _starInfoBackground;    //星级信息背景
    public Transform _starInfoTran;     //星级内容信息

    public Transform _shakeTran;        //需要震动的Transform

    public GeneralRecruitUI _mainController;



    public GameObject _fxPoint;

    /** 卡牌开始UI动画 */
    private Animation aniCard;
    /** 箱子开始UI动画 */
    private Animation aniChest;
    private TweenColor[] tweenColors;
    private TweenScale[] tweenScales;
    private UISprite sprChest;

    #region 协程


    /***
     * 等待
     */
    public IEnumerator Wait()
    {

        yield return new WaitForSeconds(0.6f);

        foreach (GameObject obj in _continue1)
        {
            obj.SetActiveRecursively(false);
        }

        foreach (GameObject obj in _continue2)
        {
            obj.SetActiveRecursively(true);
        }

        _continueCollider.enabled = false;
        _onClickContinue.enabled = false;

        _onClickContinue.alpha = 0;

        _mask.enabled = true;
        _mask.alpha = 1;

        // Alpha starts at 1 and drops 0.13 every 0.02 s, so it reaches zero or below after eight
        // steps, about 0.16 s.
        while (_mask.alpha > 0)
        {
            _mask.alpha -= 0.13f;
            yield return new WaitForSeconds(0.02f);
        }
        _mask.enabled = false;

    }

    #endregion

    /**
     * 抽取1次按钮被点击
     */
    public void OnClick_One()
    {
        // A value of 1 makes BackOnClick keep the panel visible, and makes later
        // ShowTouchInfo(true) calls go straight to Success.
        _mainController.EvenPumping = 1;
        BackOnClick();
    }


    /**
     * 连续抽取按钮被点击
     */
    public void OnClick_Three()
    {
        // EvenPumping is zeroed first so BackOnClick hides the panel and notifies the tutorial
        // before TenRecruitOnClick starts the next round.
        _mainController.EvenPumping = 0;
        BackOnClick();
        _mainController.TenRecruitOnClick();
    }



    /**
    * 被点击则继续招募操作
    */
    public void BackOnClick()
    {

        this.StopCoroutine("Wait");
        ShowTouchInfo(false);     //关闭点击功能
        // Zero or less means no series is running: the panel is hidden and the recruit_end guide
        // wait is reported before Success runs.
        if (_mainController.EvenPumping <= 0)
        {
            gameObject.SetActiveRecursively(false);
            TutorialManager.Instance.checkCompletedWaitGuide(GuideWaitTypes.recruit_end);
        }
        _mainController.Success();

    }

    /*
     * 是否显示可以点击的信息
     */
    public void ShowTouchInfo(bool bShow)
    {
        // In a series the prompt is never shown; Success is called at once, so the next result
        // follows without a click.
        if (bShow && _mainController.EvenPumping >= 1)
        {
            _mainController.Success();
            return;
        }

        _continueCollider.enabled = bShow;
        _onClickContinue.enabled = bShow;
        TweenColor tweenColor = _onClickContinue.GetComponent<TweenColor>();
        // Without a TweenColor the collider and label are still switched; only the blinking is
        // skipped.
        if (tweenColor == null)
        {
            return;
        }
        if (bShow)
        {
            // Reset and Sample(0) make the blink start from its first color each time rather than
            // where it last stopped.
            tweenColor.Reset();
            tweenColor.Sample(0, false);
            tweenColor.Play(true);
        }
        else
        {
            // Leaves the label at the tween's starting color and then stops the tween.
            tweenColor.Sample(0, true);
            tweenColor.enabled = false;
        }

    }

    /** 找寻特效 */
    private void initializeUIFX() {
        //查找开始UI动画和TweenColor
        Animation[] anims = GetComponentsInChildren<Animation>();
        // Children are matched by object name, and one with any other name leaves the fields
        // unchanged.
        foreach (var item in anims)
        {
            if (item.name == "GeneralFrame")
            {
                aniCard = item;
            }
            else if (item.name == "ChestAni")
            {
                aniChest = item;
            }
        }
        // The chest sprite comes from the first pre-card object; the tween arrays come only from
        // the front frame, and openChest restarts them.
        sprChest = _continue1[0].GetComponentInChildren<UISprite>();
        tweenColors = _frame.GetComponentsInChildren<TweenColor>();
        tweenScales = _frame.GetComponentsInChildren<TweenScale>();
    }

    /**
     * 显示将领招募的结果  (默认将领已经被插入玩家账号)
     */
    public void Show(uint uid)
    {
        this.StopCoroutine("Wait");
        // The object is activated before initializeUIFX because GetComponentsInChildren skips
        // inactive children by default.
        gameObject.SetActiveRecursively(true);
        
        initializeUIFX();
        //开始播放开箱子动画
        aniChest.Play("chest_ani");

        //移除之前的粒子特效
        foreach (Transform one in _fxPoint.transform)
        {
            // Clears particles left from the previous result so effects don't pile up across
            // draws.
            Destroy(one.gameObject);
        }

        //设置数据
        this._uid = uid;
        this._general = Player.Instance.getGeneral(this._uid);
        // An unknown uid stops here, after the chest animation has started, and no reveal
        // coroutine is launched.
        if (_general == null)
        {
            return;
        }

        _btnOne.gameObject.SetActiveRecursively(false);
        _btnThree.gameObject.SetActiveRecursively(false);

        //设置初始数据
        sprChest.spriteName = GameConfig.Instance.GetGloableString(8048);
        // Stars 1 to 4 each pick their own key; any other value, including 0 or above 5, falls to
        // the default.
        switch (_general.star)
        {

            case 1: _sprStar.spriteName = GameConfig.Instance.GetGloableString(8043); break; //1星文字
            case 2: _sprStar.spriteName = GameConfig.Instance.GetGloableString(8044); break; //2星文字
            case 3: _sprStar.spriteName = GameConfig.Instance.GetGloableString(8045); break; //3星文字
            case 4: _sprStar.spriteName = GameConfig.Instance.GetGloableString(8046); break; //4星文字
            default: _sprStar.spriteName = GameConfig.Instance.GetGloableString(8047); break; //5星文字
        }
       
        _mask.enabled = false;

        // These parts stay hidden until openChest and showCard reveal them.
        _continue1[1].gameObject.SetActiveRecursively(false);
        _continue1[2].gameObject.SetActiveRecursively(false);
        _frame.gameObject.SetActiveRecursively(false);

        foreach (GameObject obj in _continue2)
        {
            obj.SetActiveRecursively(false);
        }

        _continueCollider.enabled = false;
        _onClickContinue.enabled = false;

        _onClickContinue.alpha = 0;

        // Each stage starts the next one, so this single call drives the whole reveal.
        this.StartCoroutine(openChest(0.0f));
    }

    #region  协程动画

    /***
     * 开启箱子动画
     */
    private IEnumerator openChest(float delay)
    {
        AudioManager.Instance.PlaySound("UI_treasure_01");
        yield return new WaitForSeconds(delay);

        sprChest.spriteName = GameConfig.Instance.GetGloableString(8049);

        foreach(TweenScale item in tweenScales){
            item.Reset();
            // The scale is set to the start value so the previous result's end scale is not shown
            // before the tween runs.
            item.transform.localScale = item.from;   //将缩放重置
            item.Play(true);
        }

        foreach(TweenColor item in tweenColors){
            item.Reset();
            // Each object that carries a TweenColor must also have a UISlicedSprite for this line.
            item.GetComponent<UISlicedSprite>().color = item.from;
            item.Play(true);
        }

        _continue1[2].gameObject.SetActiveRecursively(true);    //显示可以点击的UI

        //显示将领基本信息
        this.StartCoroutine(showCard(0.0f));
    }

    /**
     * 显示将领卡面
     */
    private IEnumerator showCard(float delay){
        yield return new WaitForSeconds(delay);

        _frame.Show(_uid);

        _continue1[1].gameObject.SetActiveRecursively(true);

        aniCard.Play("card_animation");

        //显示将领动画效果
        this.StartCoroutine(showRecruit(1.6f));
    }

    /***
     * 播放抽奖将领翻转后显示一些信息动画效果
     */
    private IEnumerator showRecruit(float delay)
    {

        yield return new WaitForSeconds(delay);

        // The star background starts empty; the loop below fills it.
        _starInfoBackground.fillAmount = 0.0f;
        foreach (GameObject obj in _continue1)
        {
            obj.SetActiveRecursively(false);
        }
        foreach (GameObject obj in _continue2)
        {
            obj.SetActiveRecursively(true);
        }

        InterfaceManager.Instance.PlayUIFX("fx_chouka", _fxPoint);

        _starInfoTran.gameObject.SetActiveRecursively(false);
        _frame2.Show(_uid);

        _mask.enabled = true;

        _mask.alpha = 1;
        _continueCollider.enabled = false;
        _onClickContinue.enabled = false;

        _onClickContinue.alpha = 0;

        while (_mask.alpha > 0)
        {
            _mask.alpha -= 0.13f;
            yield return new WaitForSeconds(0.02f);
        }
        _mask.enabled = false;

        yield return new WaitForSeconds(0.1f);

        float i = 0;

        while (i < 1)
        {
            // i runs 0.15, 0.30 … 0.90, then 1.05, which is clamped to 1, so the fill takes seven
            // steps.
            _starInfoBackground.fillAmount = (i += 0.15f) > 1 ? 1 : i;
            yield return new WaitForSeconds(0.02f);
        }

        i = 2.5f;

        // Scale shrinks by 0.2 per step: 2.3, 2.1 … 1.1, then 0.9 is clamped to 1 and the loop
        // ends after eight steps.
        _starInfoTran.localScale = new Vector3(i, i, 1);

        _starInfoTran.gameObject.SetActiveRecursively(true);

        while (i > 1)
        {

            _starInfoTran.localScale = (i -= 0.2f) < 1 ? new Vector3(1, 1, 1) : new Vector3(i, i, 1);
            yield return new WaitForSeconds(0.02f);
        }

        AudioManager.Instance.PlaySound("UI_Card_01");

        //震动效果
        iTween.ShakePosition(_shakeTran.gameObject, new Vector3(0.03f, 0.03f, 0), 0.2f);

        yield return new WaitForSeconds(1.0f);

        _btnOne.gameObject.SetActiveRecursively(true);
        _btnThree.gameObject.SetActiveRecursively(true);

        // The buttons stay hidden during a series, and otherwise appear only once world map 1001
        // is completed.
        if (_mainController.EvenPumping > 0)
        {
            _btnOne.gameObject.SetActiveRecursively(false);
            _btnThree.gameObject.SetActiveRecursively(false);
        }
        else if (Player.Instance.isCompletedWorldMap(1001))
        {
            _btnOne.gameObject.SetActiveRecursively(true);
            _btnThree.gameObject.SetActiveRecursively(true);
        }
        else
        {
            _btnOne.gameObject.SetActiveRecursively(false);
            _btnThree.gameObject.SetActiveRecursively(false);
        }

        //显示可以点击的信息
        ShowTouchInfo(true);

    }

    #endregion
}
