/*
 * Shows an integer with one child sprite per digit, choosing each sprite name from the digit and
 * an optional font prefix. initialize gathers the children named "num_1" to "num_10" into slots,
 * reads the prefix from the first sprite and measures the spacing between slots. setNumber then
 * places the slots by that spacing and the alignment and assigns a digit to each.
 */
using System;
using UnityEngine;

//数字类，用法如下：
//1、将类挂接到控件上
//2、定义最大值MaxNumber，显示值 numLen 必须等于 MaxNumber.ToString().Length 的长度
//3、设置数值：setNumber
public class NGUIExtraNumber : NGUIExtraControl
{
    public enum AlignType
    {
        Left,			//左对齐，向右扩张
        Right			//右对齐，向左扩张
        , Center		// 居中显示
    }
    //--------------------------------------------------------------------------
    // Configurable options
    //--------------------------------------------------------------------------
    public string NumElementName = "num";
    /// <summary>
    /// Caps the shown value and fixes the digit count used for padding and alignment: 999 gives
    /// three digits.
    /// </summary>
    public int MaxNumber = 999;
    public bool FillFormat = true;
    public AlignType mAlignType;

    //--------------------------------------------------------------------------
    // Protected data
    //--------------------------------------------------------------------------
    protected const int Max_Num_Len = 10;   //最大长度
    protected UISprite[] arrNumberSprite;	//数字列表
    protected int numLen;					//数字长度
    protected int nFont;					//字体
    protected float mInterval;				//间隔位置
    protected Vector3 mStartPos = Vector3.zero;

    protected override void initialize()
    {
        base.initialize();
        arrNumberSprite = new UISprite[Max_Num_Len];

        //获取UISprite组件
        UISprite[] sprites = this.GetComponentsInChildren<UISprite>();
        // The prefix comes from the first child sprite's sprite name: "3_7" gives nFont 3 and
        // later names such as "3_5". A name without exactly one underscore gives 0 and plain names
        // such as "5". A non-numeric prefix makes int.Parse throw.
        if (sprites.Length >= 1)
        {
            string spriteName = sprites[0].spriteName;
            string[] tempStrings = spriteName.Split('_');
            if (tempStrings.Length == 2)
            {
                nFont = int.Parse(tempStrings[0]);
            }
            else
            {
                nFont = 0;
            }
        }

        for (int i = 0; i < sprites.Length; ++i)
        {
            string name = sprites[i].name;
            string[] tempStrings = name.Split('_');
            // A child named "num_2" fills slot 1. numLen takes the number of the last matching
            // child in component order, not the largest one, so children should be ordered by
            // number.
            if (tempStrings.Length == 2 && tempStrings[0] == NumElementName)
            {
                uint pos = uint.Parse(tempStrings[1]);
                if (pos > 0 && pos <= Max_Num_Len)
                {
                    arrNumberSprite[pos - 1] = sprites[i];
                    numLen = (int)pos;
                }
            }
        }

        if (arrNumberSprite.Length > 0 && arrNumberSprite[0] != null)
        {
            mStartPos = arrNumberSprite[0].transform.localPosition;
            mStartPos.x = 0;

            // mInterval is the x step from slot 1 to slot 2 and stays 0 when there is one slot;
            // mStartPos keeps slot 1's y and z with x set to 0.
            if (arrNumberSprite.Length > 1 && arrNumberSprite[1] != null)
            {
                mInterval = arrNumberSprite[1].transform.localPosition.x - arrNumberSprite[0].transform.localPosition.x;
            }
        }
    }

    protected override void starting()
    {
        base.starting();
    }

    public void setNumber(int number)
    {
        number = Math.Min(number, MaxNumber);	// 数值要一致

        int length = MaxNumber.ToString().Length;   //最大长度     999 就是 3
        if (length < 1)
        {
            return;
        }

        int numberLength = number.ToString().Length;
        if (FillFormat)
        {
            numberLength = length;
        }

        Vector3 currentNumberPos = mStartPos;
        // With mInterval 20 and three digits, Right starts at x -60, so the digits sit at -60, -40
        // and -20 and end at 0. Center starts at -30, and Left starts at 0.
        if (mAlignType == AlignType.Right)
        {
            currentNumberPos.x -= mInterval * numberLength;
        }
        else if (mAlignType == AlignType.Center)
        {
            currentNumberPos.x -= mInterval * numberLength / 2f;
        }

        string positiveNumberStr = string.Format("{0:d}", number);
        if (FillFormat)
        {
            // With FillFormat, 7 becomes "007" for MaxNumber 999. Without it only "7" is drawn and
            // the later slots are hidden.
            positiveNumberStr = positiveNumberStr.PadLeft(length, '0');
        }

        for (int i = 0; i < this.numLen; ++i)
        {
            UISprite numSprite = arrNumberSprite[i];
            if (numSprite == null)
            {
                continue;
            }

            Vector3 numberPos = currentNumberPos;
            numberPos.x += (float)(i * mInterval);
            numSprite.transform.localPosition = numberPos;

            numSprite.enabled = true;
            if (i < positiveNumberStr.Length)
            {
                char numChar = positiveNumberStr[i];
                // A minus sign is not drawn: its slot keeps its old sprite and skips the scale
                // step.
                if (numChar < '0' || numChar > '9')
                {
                    continue;
                }

                string spriteStr = string.Format("{0}", numChar);
                if (nFont > 0)
                {
                    spriteStr = string.Format("{0}_{1}", nFont, numChar);
                }

                numSprite.spriteName = spriteStr;
            }
            else
            {
                numSprite.spriteName = "0";
                if (!FillFormat)
                {
                    numSprite.enabled = false;
                }
            }

            // Scales the slot to the sprite's pixel size in the atlas.
            numSprite.gameObject.transform.localScale = new Vector3(numSprite.sprite.outer.width, numSprite.sprite.outer.height, 1.0f);
        }
    }
}
