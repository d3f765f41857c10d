/*
 * Shows one claimable reward row. Init fills the title, content and tip labels, stores a callback
 * and a value to hand back, and makes the button either yellow and clickable or grey with its
 * collider off. OnClick_Get passes the stored value to the callback, then greys the button and
 * turns the collider off, so further clicks do nothing until Init runs again.
 */
using UnityEngine;

public class ASimplePayGetItem : MonoBehaviour
{
    public delegate void CallBack(object val);
	
	public UILabel _labTitle;
	public UILabel _labContent;

    public CallBack _callBack;

    public UILabel _labTip;
    private object _bakVal;

    public UISprite _sprBtn;
    public BoxCollider _collider;

	public void Init(string title , string content ,bool isCanGet,string tipVal,CallBack callBack,object returnVal=null)
	{
		_labTitle.text = title;
		_labContent.text = content;
        _callBack = callBack;
        
        _bakVal = returnVal;
        _labTip.text = tipVal;

        if (isCanGet)
        {
            _sprBtn.spriteName = "button_yellow_2";
            _collider.enabled = true;
        }
        else
        {
            _sprBtn.spriteName = "button_gray_1";
            _collider.enabled = false;
        }
	}

    public void OnClick_Get()
    {
        if (_callBack != null)
        {
            _callBack(_bakVal);
        }

        _sprBtn.spriteName = "button_gray_1";
        _collider.enabled = false;
    }

}
