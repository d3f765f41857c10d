/*
 * Draws a string as a row of sprites, one cloned prefab child per character, with each sprite name
 * built from a format plus that character. Assigning a different Text destroys the old children
 * and rebuilds the row. Left alignment lays characters out forward from the origin. Right
 * alignment reads the string backwards and steps leftwards, so the last character stays anchored
 * at the origin. Size scales each sprite's outer pixel size and only takes effect on the next
 * rebuild.
 */
using UnityEngine;
using GameUtility;

public class MainUISpriteNum : MonoBehaviour
{
    public Transform _perfab;

    public enum Alignments
    {
        Left,
        Right,
    };
    public Alignments _align;

    private Transform _transform;
    // Use this for initialization
    void Awake()
    {
        _transform = this.transform;
    }

    private string _text = string.Empty;

    private string _format_left = "2_{0}";
    private string _format_right = "1_{0}";

    private float _size = 1f;
    public float Size
    {
        get
        {
            return _size;
        }
        set
        {
            _size = value;
        }
    }
    public string Text
    {
        get
        {
            return _text;
        }
        set
        {
            bool isUpdate = false;

            // Assigning the same text skips the rebuild, so repeated updates with an unchanged
            // value cost nothing.
            if (_text != value)
            {
                isUpdate = true;
            }

            _text = value;

            if (isUpdate)
            {
                UpdateText();
            }
        }
    }

    private void UpdateText()
    {
        Vector3 index = new Vector3(0f, 0f, 0f);
        // Covers Text being assigned before Awake has cached the transform.
        if (_transform == null)
        {
            _transform = this.transform;
        }
        foreach (Transform num in _transform)
        {
            // Unity's Destroy is deferred to the end of the frame, so the old children are removed
            // after the new ones are added in this same call.
            Destroy(num.gameObject);
        }
        for (int i = 0; i < _text.Length; i++)
        {
            Transform tempObj = (Instantiate(_perfab, new Vector3(0f, 0f, 0f), Quaternion.identity) as Transform);
            UISprite sprite = tempObj.GetComponent<UISprite>();

            tempObj.parent = _transform;

            tempObj.localPosition = index;

            if (_align == Alignments.Left)
            {
                sprite.pivot = UIWidget.Pivot.Left;

                sprite.spriteName = string.Format(_format_left, _text.Substring(i, 1));

                tempObj.localScale = new Vector3(sprite.sprite.outer.width * _size, sprite.sprite.outer.height * _size, 1f);

                // Advance is the scaled width plus 2, never less than 24; for example, an outer
                // width of 10 at size 1 gives 24, and a width of 30 gives 32.
                index += new Vector3(Mathf.Max(24f, tempObj.localScale.x + 2f), 0f, 0f);
            }
            else
            {
                sprite.pivot = UIWidget.Pivot.Right;

                // Reads from the end, so "123" puts 3 at x=0, then 2 and 1 at increasingly
                // negative x.
                sprite.spriteName = string.Format(_format_right, _text.Substring(_text.Length - i - 1, 1));

                tempObj.localScale = new Vector3(sprite.sprite.outer.width * _size, sprite.sprite.outer.height * _size, 1f);

                index -= new Vector3(Mathf.Max(24f, tempObj.localScale.x + 2f), 0f, 0f);
            }
        }
    }
}
