/*
 * Fills a sworn brother card with the name converted by GetUTF8String and the ingot and gold
 * amounts, each prefixed with "x".
 */
using UnityEngine;

public class SwornCardInfoUI : MonoBehaviour
{
    public UILabel _labName;
    public UILabel _labMoney;
    public UILabel _labIngot;
	
	public void Init(torvaro.SwornBrotherInfo info)
    {
        _labName.text = GameUtility.Util.GetUTF8String(info.role_name);
        _labIngot.text = "x" + info.yuanbao;
        _labMoney.text = "x" + info.gold;
    }
}
