/*
 * Plays a card-reveal sequence for a general gaining stars, moving through UISchedules as the
 * player clicks. Init loads the general's config, the star config and the player's existing copy,
 * then starts the drop animation. Clicks flip the card, then either add a brand-new general to the
 * player and finish, or play the fuse animation if the player already owns it.
 * AnimationPlayComplete moves from the fuse animation into the experience step, and any click at a
 * later stage runs the callback, or loads the info scene when none was given.
 */
using System.Collections;
using UnityEngine;

public class GeneralRisingStarUI : MonoBehaviour
{
    /// <summary>
    /// Stages in order; OnClick and AnimationPlayComplete switch on the current one to choose the
    /// next step.
    /// </summary>
    private enum UISchedules
    {
        ShowGetGeneralTrans,                     //卡片降落动画
        ShowGetGeneralInfoTrans,                 //翻转获得卡片信息
        ShowFuseGeneralTrans,                    //升星UI，点出升星动画
        ShowFuseGeneralExpAddTrans,              //升星动画，添加经验（UI自动完成）
        ShowFuseGeneralResult,                   //升星结果界面
    }
    public delegate void CallBack();

    public UnityEngine.Transform _getGeneralTrans;      // 动画预设体
    public UILabel _getGeneralCardLabName;              // 名字
    public UISprite _getGeneralCardImage;               // 图片
    public UISprite _getGeneralStarImage;               // 星级
    public UILabel _getGeneralTitle;                    // 图片上面的标记
    public UILabel _getGeneralStarLevel;                // 星级
    public UILabel _getGeneralStarLevelContent;         // 星级加成
    public UILabel _getGeneralContent;                  // 将领描述

    private UISchedules _uiSchedule;                    // 目前状态
    private int _generalID;                             // 将领ID
    private int _star;                                  // 将领星级
    private GeneralInfo _info;
    private PlayerGeneral _playerGeneral;
    private GeneralStarInfo _generalStarInfo;
    private CallBack _callBack;
    /// <summary>
    /// Set by Init so that Start does not overwrite a sequence started before the first frame.
    /// </summary>
    private bool _inited;

    /// <summary>
    /// 启动
    /// </summary>
    public void Start()
    {
        // Without an earlier Init call, the screen starts with built-in default values and no
        // callback, so finishing it loads the info scene.
        if (!_inited)
        {
            Init(1002,3,null);
        }
    }

    /// <summary>
    /// 初始化数据，开始升星动画
    /// </summary>
    /// <param name="generalID">卡片ID</param>
    /// <param name="star">升星星数</param>
    public void Init(int generalID , int star , CallBack dlg)
    {
        _inited = true;
        _generalID = generalID;
        _callBack = dlg;
        _star = star;
        // The general's and the star's config, and the player's own copy of the general if any,
        // are loaded before the first animation starts.
        _info = GameConfig.Instance.GetGeneralInfo(_generalID);
        // Null when the player does not own this general; CheckGeneralIsExists relies on that to
        // choose between adding and fusing.
        _playerGeneral = Player.Instance.getGeneralArray().Find(g => g.getID() == _generalID);
        _generalStarInfo = GameConfig.Instance.GetGeneralStarInfo(_star);
        ShowGetGeneralTrans();
    }

    /// <summary>
    /// 卡片降落预设体动画入口
    /// </summary>
    private void ShowGetGeneralTrans()
    {
        _uiSchedule = UISchedules.ShowGetGeneralTrans;
        _getGeneralCardLabName.text = _info.Name;
        // The card image is looked up using the general's name as the sprite name.
        SetPic(_getGeneralCardImage, _info.Name);
        _getGeneralTrans.animation.Play("RusingStarShow");
    }

    /// <summary>
    /// 卡片翻转预设体动画入口
    /// </summary>
    private void ShowGetGeneralInfoTrans()
    {
        _uiSchedule = UISchedules.ShowGetGeneralInfoTrans;
        _getGeneralTrans.animation.Play("RusingStarInfoShow");
    }

    /// <summary>
    /// 升星动画入口
    /// </summary>
    private void ShowFuseGeneralTrans()
    {
        _uiSchedule = UISchedules.ShowFuseGeneralTrans;
        _getGeneralTrans.animation.Play("RusingStarRusing");
    }

    /// <summary>
    /// 升星 -- 增加经验入口
    /// </summary>
    private void ShowFuseGeneralExpAddTrans()
    {
        _uiSchedule = UISchedules.ShowFuseGeneralExpAddTrans;
        // The experience step is a coroutine that only waits briefly; it does not advance the
        // stage itself.
        StartCoroutine(AddGeneralExp());
    }

    /// <summary>
    /// 升星 -- 升星结果动画入口
    /// </summary>
    private void ShowFuseGeneralResult()
    {
        _uiSchedule = UISchedules.ShowFuseGeneralResult;
        _getGeneralTrans.animation.Play("RusingStarRusingResult");
    }

    /// <summary>
    /// 升星时添加经验
    /// </summary>
    /// <returns></returns>
    private IEnumerator AddGeneralExp()
    {
        yield return new WaitForSeconds(0.2f);
    }

    /// <summary>
    /// 检测是否有该英雄
    /// </summary>
    private void CheckGeneralIsExists()
    {
        //没有该英雄，直接添加到玩家武将列表中，否则显示动画
        if (_playerGeneral == null)
        {
            // A new general is created with the star value written through setAttr and handed to
            // the player, and the sequence then ends at once without the fuse animation.
            _playerGeneral = new PlayerGeneral();
            _playerGeneral.Init(_generalID);
            _playerGeneral.setAttr(15, _star);
            Player.Instance.addGeneral(_playerGeneral);
            CallBacks();
        }
        else
        {
            ShowFuseGeneralTrans();
        }
    }

    /// <summary>
    /// 给精灵设置图片
    /// </summary>
    /// <param name="sprite">精灵</param>
    /// <param name="newName">图片名</param>
    private void SetPic(UISprite sprite, string newName)
    {
        sprite.spriteName = newName;
        // Resizes the sprite to its frame's pixel size so the image shows at native size.
        sprite.gameObject.transform.localScale = new UnityEngine.Vector3(sprite.sprite.outer.width, sprite.sprite.outer.height, 1);
    }

    /// <summary>
    /// 动画播放完成
    /// </summary>
    private void AnimationPlayComplete()
    {
        // Only the end of the fuse animation advances the sequence automatically; every other
        // stage waits for a click.
        switch (_uiSchedule)
        {
            case UISchedules.ShowFuseGeneralTrans:
                ShowFuseGeneralExpAddTrans();
                break;

        }
    }

    /// <summary>
    /// 点击按钮
    /// </summary>
    private void OnClick()
    {
        // Clicking during the drop flips the card, clicking the info card decides between adding
        // and fusing, and clicking at any later stage finishes.
        switch (_uiSchedule)
        {
            case UISchedules.ShowGetGeneralTrans:
                ShowGetGeneralInfoTrans();
                break;
            
            case UISchedules.ShowGetGeneralInfoTrans:
                CheckGeneralIsExists();
                break;

            default:
                CallBacks();
                break;
        }
    }

    private void CallBacks()
    {
        // A null callback falls back to returning to the info scene.
        if (_callBack != null)
        {
            _callBack();
        }
        else
        {
            SceneManager.Instance.LoadScene(SceneDefine.Scene_Info);
        }
    }
}
