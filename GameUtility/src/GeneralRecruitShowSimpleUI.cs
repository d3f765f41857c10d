/*
 * Reveals one recruited general as a card. Show resolves the general from a config id or a player
 * UID. updateInfo then locks the lottery if one is set, picks the star sprite, hides the extra
 * objects and starts showCard. showCard fades the mask, scales the frame up, fills the star
 * background, shrinks the star info in, shakes and plays a sound, then pulses the continue label
 * without end. BackOnClick either advances the lottery or runs the callback and destroys the
 * object.
 */
using System.Collections;
using GameUtility;
using UnityEngine;

public class GeneralRecruitShowSimpleUI : MonoBehaviour
{
    public GeneralFrame _frame;
    public UISprite _mask;
    public GameObject[] _showObject;
    public BoxCollider _continueCollider;
    public UILabel _onClickContinue;
    public UISprite _sprStar;

    public BattleSettlementLottery _lottery;
    public UIFilledSprite _starInfoBackground;
    public Transform _starInfoTran;
    public Transform _shakeTran;

    private PlayerGeneral _general;
    
    public delegate void CallBack();
    private CallBack _callBack;

    #region OnClickMethod

    public void BackOnClick()
    {
        StopCoroutine("showCard");

        // With a lottery the page is only hidden for reuse, and the lottery is unlocked before
        // being advanced. Without one, the callback runs first and the object is then destroyed.
        if (_lottery != null)
        {
            gameObject.SetActiveRecursively(false);
            _lottery.Lock = false;
            _lottery.BtnNextOnClick(null);
        }
        else
        {
            if (_callBack != null)
            {
                _callBack();
            }

            Destroy(gameObject);
        }
    }

    #endregion

    // 显示开包信息
    //id配置表Id
    public void Show(int id, CallBack callback = null)
    {
        _callBack = callback;
        _general = PlayerGeneral.newGeneral(id);

        // An unknown id leaves the page unchanged, although the callback has already been stored.
        if(_general == null) return;

        updateInfo();
    }

    //uid玩家武将列表UID
    public void Show(uint uid, CallBack callback = null)
    {
        _callBack = callback;
        _general = Player.Instance.getGeneral(uid);

        if (_general == null) return;

        updateInfo();
    }

    public void updateInfo()
    {
        if(_general == null || _general.generalInfo == null) return;

		if (_lottery != null)
		{
			_lottery.Lock = true;
		}

        gameObject.SetActiveRecursively(true);

        _frame.Show(_general);

        // Stars 1 to 4 use global strings 8043 to 8046. A value of 5 or any other value, including
        // 0, uses 8047.
        switch (_general.star)
        {
            case 1:
                _sprStar.spriteName = GameConfig.Instance.GetGloableString(8043);
                break;
            case 2:
                _sprStar.spriteName = GameConfig.Instance.GetGloableString(8044);
                break;
            case 3:
                _sprStar.spriteName = GameConfig.Instance.GetGloableString(8045);
                break;
            case 4:
                _sprStar.spriteName = GameConfig.Instance.GetGloableString(8046);
                break;
            case 5:
            default:
                _sprStar.spriteName = GameConfig.Instance.GetGloableString(8047);
                break;
        }
        
        _mask.enabled = false;
        _continueCollider.enabled = false;

        foreach(var obj in _showObject)
        {
            obj.SetActiveRecursively(false);
        }

        StartCoroutine(showCard());
    }

    private IEnumerator showCard(float delay = 0.5f)
    {
        _starInfoBackground.fillAmount = 0f;
        
        foreach (var obj in _showObject)
        {
            obj.SetActiveRecursively(true);
        }

        _starInfoTran.gameObject.SetActiveRecursively(false);

        _mask.enabled = true;
        _mask.alpha = 1;
        
        _onClickContinue.enabled = false;
        _onClickContinue.alpha = 0f;

        // The alpha drops by 0.13 every 0.02 s. From 1 it is 0.09 after seven steps and goes below
        // zero on the eighth, which ends the loop.
        while (_mask.alpha > 0)
        {
            _mask.alpha -= 0.13f;

            yield return new WaitForSeconds(0.02f);
        }

        _mask.enabled = false;

        yield return new WaitForSeconds(0.1f);

        iTween.ScaleTo(_frame.gameObject, iTween.Hash("scale", new Vector3(1.4f, 1.4f, 1f), "time", 0.5f, "easetype", iTween.EaseType.easeInSine, "islocal", true));

        yield return new WaitForSeconds(0.5f);

        var backFillAmount = 0f;
        // The fill grows by 0.15 per step. The seventh step reaches 1.05, which is clamped to 1
        // and ends the loop.
        while (backFillAmount < 1f)
        {
            backFillAmount += 0.15f;
            _starInfoBackground.fillAmount = backFillAmount > 1f ? 1f : backFillAmount;

            yield return new WaitForSeconds(0.02f);
        }

        var startScale = 2.5f;
        _starInfoTran.localScale = new Vector3(startScale, startScale, 1f);
        _starInfoTran.gameObject.SetActiveRecursively(true);
        // The scale goes 2.5, 2.3 and so on down to 1.1 after seven steps. The eighth step gives
        // 0.9, which is replaced by 1 and ends the loop.
        while (startScale > 1f)
        {
            startScale -= 0.2f;
            _starInfoTran.localScale = startScale < 1f ? new Vector3(1f, 1f, 1f) : new Vector3(startScale, startScale, 1f);
            yield return new WaitForSeconds(0.02f);
        }

        if (GameUtility.Util.gameMain.uiCamera != null)
        {
            // The shake amplitude is 3% of the UI camera's orthographic size, so it follows the
            // camera's view height. Without that camera a fixed 0.03 is used.
            iTween.ShakePosition(_shakeTran.gameObject, new Vector3(0.03f * GameUtility.Util.gameMain.uiCamera.camera.orthographicSize, 0.03f * GameUtility.Util.gameMain.uiCamera.camera.orthographicSize, 0), 0.2f);
        }
        else
        {
            iTween.ShakePosition(_shakeTran.gameObject, new Vector3(0.03f, 0.03f, 0), 0.2f);
        }
        
        AudioManager.Instance.PlaySound("UI_Card_01");

        yield return new WaitForSeconds(1);

        var objScale = gameObject.transform.localScale;
        var labScale = _onClickContinue.transform.localScale;
        // Divides the label's scale by this object's own local scale. For example, a root scale of
        // 2 turns a label scale of 1 into 0.5.
        _onClickContinue.transform.localScale = new Vector3(labScale.x / objScale.x, labScale.y / objScale.y, labScale.z / objScale.z);

        _continueCollider.enabled = true;
        _onClickContinue.alpha = 0f;
        _onClickContinue.enabled = true;
        bool add = true;

        // The alpha changes by 0.1 every 0.05 s between 0 and 1 and reverses at each end. The loop
        // has no exit, so it ends only when the coroutine is stopped or the object is deactivated
        // or destroyed.
        while(true)
        {
            if(add)
            {
                _onClickContinue.alpha += 0.1f;

                if(_onClickContinue.alpha > 1f)
                {
                    _onClickContinue.alpha = 1f;
                    add = false;
                }
            }
            else
            {
                _onClickContinue.alpha -= 0.1f;

                if(_onClickContinue.alpha < 0f)
                {
                    _onClickContinue.alpha = 0f;
                    add = true;
                }
            }

            yield return new WaitForSeconds(0.05f);
        }
    }
}
