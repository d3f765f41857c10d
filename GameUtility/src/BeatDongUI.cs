/*
 * Shows a shared boss fight. Start clears the log, resets the damage bar and sends request 4;
 * OnDestroy sends request 5. Three attack buttons each have a cooldown that Update counts down and
 * draws. A click whose cooldown has expired restarts that cooldown and sends the button's number
 * to the server. Server replies update the HP display, add log lines, and move a marker along a
 * bar according to the damage section. When the player's own hit is reported, a multiplier badge
 * and an effect are also shown. A result reply replaces the log with the final damage list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using torvaro;
using GameUtility;

public class BeatDongUI : MonoBehaviour
{
    /// <summary>
    /// Static, so cooldowns carry over between instances of this UI and keep their values while
    /// none exists. They count down only while some instance runs Update.
    /// </summary>
    static private float[] s_cdTime = new float[3];
    
    public UILabel _labHp;
    public UIFilledSprite _sprHP;
    public UISprite _sprBar;
    public GameObject _objHurtMultiple;
    public UISprite _sprHurtNumber;
    public BeatDongInfoList _infoList;
    public UILabel[] _labCD;
    public UIFilledSprite[] _sprCDFilled;
    public Transform[] _tranMovePoint;
    public GameObject _fxPoint;

    private int _bossMaxHP;
    private int _bossHP;
    private int _myHurt;
    /// <summary>
    /// Full cooldown per button in seconds, used both to restart a cooldown and as the fill ratio's
    /// denominator.
    /// </summary>
    private float[] _cdMaxTime = new float[] { 10, 10, 10 };

    public void Start()
    {
        _infoList.Clear();
        _sprBar.transform.localPosition = _tranMovePoint[0].localPosition;
        _objHurtMultiple.gameObject.SetActiveRecursively(false);
        InterfaceManager.Instance.beatDongUI = this;
        NetMsg.SendActivityDongzhuoRpt(4);
    }

    public void OnDestroy()
    {
        NetMsg.SendActivityDongzhuoRpt(5);
    }

    public void Update()
    {
        for (int i = 0; i < s_cdTime.Length; ++i)
        {
            if (s_cdTime[i] > 0)
            {
                s_cdTime[i] -= Time.deltaTime;
            }
            // Shows whole seconds rounded up, so 2.1 s displays as 3. The label is hidden once the
            // time reaches zero or below.
            _labCD[i].text = Mathf.Clamp(Mathf.CeilToInt(s_cdTime[i]), 0, 9999).ToString();
            _sprCDFilled[i].fillAmount = Mathf.Clamp(s_cdTime[i] / _cdMaxTime[i], 0, 1);
            _labCD[i].enabled = s_cdTime[i] > 0;
        }
    }

    /// <summary>
    /// The button's object name must be its number, from 1 to 3. Name "2" uses cooldown index 1 and
    /// sends 2 to the server.
    /// </summary>
    public void OnClick_Attack(GameObject obj)
    {
        // Attacks are refused with a notice when no boss data has arrived yet or the boss is at 0
        // HP.
        if (_bossMaxHP <= 0 || _bossHP <= 0)
        {
            InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8103));
            return;
        }

        int index = int.Parse(obj.transform.name) - 1;

        if (s_cdTime[index] > 0)
        {
            return;
        }

        s_cdTime[index] = _cdMaxTime[index];

        _objHurtMultiple.gameObject.SetActiveRecursively(false);
        Util.Log("打董卓了!" + int.Parse(obj.transform.name));
        NetMsg.SendActivityDongzhuoRpt(int.Parse(obj.transform.name));
    }

    public void CaActivityDongzhuoInfoNtf(int bossHP, int bossMaxHP)
    {
        Clear();

        _bossHP = bossHP;
        _bossMaxHP = bossMaxHP;
        _labHp.text = _bossHP + " / " + _bossMaxHP;
        // If bossMaxHP is 0, the float division gives a non-finite fill amount.
        _sprHP.fillAmount = (float)_bossHP / (float)_bossMaxHP;
    }

    // damageSection 伤害区间 大于40则是10倍伤害
    public void CaActivityDongzhuoNtf(int bossHP, string roleName, int damage, int damageSection)
    {
        Util.Log("damageSection: " + damageSection);
        _bossHP = bossHP;
        _labHp.text = _bossHP + " / " + _bossMaxHP;
        _sprHP.fillAmount = (float)_bossHP / (float)_bossMaxHP;

        _infoList.Add(roleName, damage);
        _myHurt = damageSection;
        _sprBar.transform.localPosition = _tranMovePoint[0].localPosition;
        Vector3 to = Vector3.zero;
        if (_myHurt <= 10)
        {
            to = new Vector3(_tranMovePoint[0].localPosition.x + ((_tranMovePoint[1].localPosition.x - _tranMovePoint[0].localPosition.x) / 10) * _myHurt,
                                  _tranMovePoint[0].localPosition.y, _tranMovePoint[0].localPosition.z);
        }
        else if (_myHurt <= 20)
        {
            to = new Vector3(_tranMovePoint[2].localPosition.x + ((_tranMovePoint[3].localPosition.x - _tranMovePoint[2].localPosition.x) / 10) * (_myHurt - 10),
                                 _tranMovePoint[0].localPosition.y, _tranMovePoint[0].localPosition.z);
        }
        else if (_myHurt <= 30)
        {
            to = new Vector3(_tranMovePoint[4].localPosition.x + ((_tranMovePoint[5].localPosition.x - _tranMovePoint[4].localPosition.x) / 10) * (_myHurt - 20),
                                _tranMovePoint[0].localPosition.y, _tranMovePoint[0].localPosition.z);
        }
        else if (_myHurt <= 40)
        {
            to = new Vector3(_tranMovePoint[6].localPosition.x + ((_tranMovePoint[7].localPosition.x - _tranMovePoint[6].localPosition.x) / 10) * (_myHurt - 30),
                                _tranMovePoint[0].localPosition.y, _tranMovePoint[0].localPosition.z);
        }
        else
        {
            to = new Vector3(_tranMovePoint[8].localPosition.x + ((_tranMovePoint[9].localPosition.x - _tranMovePoint[8].localPosition.x) / 10) * (_myHurt - 40),
                                _tranMovePoint[0].localPosition.y, _tranMovePoint[0].localPosition.z);
        }

        Hashtable param = new Hashtable();
        param.Add("position", to);
        param.Add("time", 0.5f);
        param.Add("easetype", iTween.EaseType.easeInOutCirc);
        param.Add("oncompletetarget", gameObject);
        param.Add("oncomplete", "MoveComplete");
        param.Add("islocal", true);

        iTween.MoveTo(_sprBar.gameObject, param);
        // The badge and effect appear only when the reported name matches the local player. The
        // same bands pick sprites hurt_1, hurt_2, hurt_3, hurt_5 and hurt_10.
        if (roleName == Player.Instance.name)
        {
            _objHurtMultiple.gameObject.SetActiveRecursively(true);

            if (_myHurt <= 10)
            {
                Util.setUISpriteImage(_sprHurtNumber, "hurt_1");
                InterfaceManager.Instance.PlayUIFX("fx_shanghai_1bei", _fxPoint);
            }
            else if (_myHurt <= 20)
            {
                Util.setUISpriteImage(_sprHurtNumber, "hurt_2");
                InterfaceManager.Instance.PlayUIFX("fx_shanghai_2bei", _fxPoint);
            }
            else if (_myHurt <= 30)
            {
                Util.setUISpriteImage(_sprHurtNumber, "hurt_3");
                InterfaceManager.Instance.PlayUIFX("fx_shanghai_2bei", _fxPoint);
            }
            else if (_myHurt <= 40)
            {
                Util.setUISpriteImage(_sprHurtNumber, "hurt_5");
                InterfaceManager.Instance.PlayUIFX("fx_shanghai_2bei", _fxPoint);
            }
            else
            {
                Util.setUISpriteImage(_sprHurtNumber, "hurt_10");
                InterfaceManager.Instance.PlayUIFX("fx_shanghai_10bei", _fxPoint);
            }

            // The badge starts at three times its size and shrinks to normal over 0.3 s.
            _objHurtMultiple.transform.localScale = new Vector3(3, 3, 1);

            param = new Hashtable();
            param.Add("scale", new Vector3(1, 1, 1));
            param.Add("time", 0.3f);
            param.Add("easetype", iTween.EaseType.easeInOutExpo);
            param.Add("islocal", true);

            iTween.ScaleTo(_objHurtMultiple.gameObject, param);
        }
    }

    /// <summary>
    /// Every entry except the last gets a rank from string 8106. Since len starts at Count and
    /// drops after each use, the ranks run 1, 2, and so on. The last entry uses string 8105 without
    /// a rank. A closing line from string 8104 is always appended.
    /// </summary>
    public void CaActivityDongzhuoResultNtf(List<DongzhuoDamageInfo> info)
    {
        Clear();

        int flag = 0;
        int len = info.Count;
        foreach (DongzhuoDamageInfo data in info)
        {
            flag++;
            if (flag >= info.Count)
            {
                string str = GameConfig.Instance.GetGloableString(8105);
                _infoList.Add(string.Format(str, Util.ToUTF8(data.role_name), data.damage, data.gold));
            }
            else
            {
                string str = GameConfig.Instance.GetGloableString(8106);
                _infoList.Add(string.Format(str, info.Count + 1 - len--, Util.ToUTF8(data.role_name), data.damage, data.gold));
            }
        }

        string s = GameConfig.Instance.GetGloableString(8104);
        _infoList.Add(s);
    }

    public void Clear()
    {
        _infoList.Clear();
    }

    /// <summary>
    /// Returns without showing anything when the description is empty or "0".
    /// </summary>
    public void OnClick_Explain()
    {
        string text = GameConfig.Instance.GetMissionDesByType(4);
        if (text == string.Empty || text == "0")
        {
            return;
        }

        TipPanel.Show(text);
    }
}
