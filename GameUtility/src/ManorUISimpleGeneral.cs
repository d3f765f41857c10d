/*
 * Fills one guard slot. Given a general, it shows the head icon at 60% of the sprite's size, a
 * background colour from the general's info and the earned stars. Given null, it shows a
 * placeholder sprite from a fixed atlas at full size and hides the background and stars.
 */
using UnityEngine;

public class ManorUISimpleGeneral : MonoBehaviour
{
    public UISprite _sprBackground;
    public UISprite _sprGeneral;
    public Transform _starPanel;
    public UIAtlas _uiAtlas;

    public void Show(PlayerGeneral general)
    {
        if (general != null)
        {
            GameUtility.Util.setUISpriteImage(_sprGeneral, general.generalInfo.HeadIcon2);
            _sprGeneral.gameObject.transform.localScale = new Vector3(_sprGeneral.sprite.outer.width * 0.6f, _sprGeneral.sprite.outer.height * 0.6f, 1);

            _sprBackground.enabled = true;
            GameUtility.Util.setGeneralBGColor(_sprBackground, general.generalInfo);
            foreach (Transform trans in _starPanel)
            {
                // Star children are named by index and each name must parse as an integer. A
                // general with 3 stars shows children 0, 1 and 2.
                if (int.Parse(trans.name) < general.star)
                {
                    trans.GetComponent<UISprite>().alpha = 1;
                }
                else
                {
                    trans.GetComponent<UISprite>().alpha = 0;
                }
            }
        }
        else
        {
            _sprGeneral.atlas = _uiAtlas;
            _sprGeneral.spriteName = GameConfig.Instance.GetGloableString(8067);
            _sprGeneral.gameObject.transform.localScale = new Vector3(_sprGeneral.sprite.outer.width, _sprGeneral.sprite.outer.height, 1);
            _sprBackground.enabled = false;
            foreach (Transform trans in _starPanel)
            {
                trans.GetComponent<UISprite>().alpha = 0;
            }
        }
    }
}
