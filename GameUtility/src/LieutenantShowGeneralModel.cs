/*
 * Shows a hero's three assist slots, bond names and bonus totals. Init loads the hero by uid.
 * Refresh redraws the bond label, the slot cards and the summed bonuses, then asks LieutenantUI to
 * reload its frame. Slot buttons either open LieutenantChooseGeneralModel or send an unequip
 * request. The equip and unequip replies update the hero's slot locally and call Refresh again, so
 * the screen redraws from _generalInfo.
 */
using System.Collections.Generic;
using UnityEngine;

public class LieutenantShowGeneralModel : BaseUI
{
    /// <summary>
    /// Text colour for a total that a related assistant raises; _color is used otherwise.
    /// </summary>
    public Color _colorEdge = new Color(0.01f, 1.00f, 0.82f);
    public Color _color = new Color(0.98f, 0.88f, 0.00f);
    public LieutenantChooseGeneralModel _lieutenantChooseGeneralModel;

    /// <summary>
    /// _frameList, _buttonList and _sprLieutenantInfo are indexed by slot 0 to 2, so each needs at
    /// least three entries.
    /// </summary>
    public GeneralFrame[] _frameList;
    public GameObject[] _buttonList;

    public UISprite[] _sprLieutenantInfo;

    public UILabel _labGeneralAttack;
    public UILabel _labSoliderAttack;
    public UILabel _labGeneralHP;
    public UILabel _labFormation;

    public UISprite _sprGeneralAttack;
    public UISprite _sprSoliderAttack;
    public UISprite _sprGeneralHP;
    public UISprite _sprFormation;

    public UILabel _labLieutenant;

    /// <summary>
    /// Hero whose slots are shown; the picker reads it as its current hero.
    /// </summary>
    private PlayerGeneral _generalInfo;
    public PlayerGeneral GeneralInfo
    {
        get { return _generalInfo; }
    }

    public override void Awake()
    {
        base.Awake();
        gameObject.SetActiveRecursively(false);
        InterfaceManager.Instance.lieutenantShowGeneralModel = this;
    }


    /// <summary>
    /// A missing hero is logged and the screen stays hidden; Refresh reads _generalInfo and expects it to be set.
    /// </summary>
    public void Init(uint uid)
    {
        _generalInfo = Player.Instance.getGeneral(uid);
        if (_generalInfo == null)
        {
            GameUtility.Util.Log("LieutenantShowGeneralModel, 无法找到指定武将");
            return;
        }

        gameObject.SetActiveRecursively(true);
        Refresh();
    }

    public void OnClick_ShowChooseGeneral(GameObject obj)
    {
        // Opens the picker only when the filter yields at least one hero. The slot comes from the
        // clicked object's name, which must parse as an integer.
        GeneralFilter _filter = new GeneralFilter();
        _filter.State_Filter = 31u;
        _filter.currentGeneral = this.GeneralInfo;

        List<PlayerGeneral> _list = _filter.getFilterGeneralList();

        if (_list.Count > 0)
        {
            _lieutenantChooseGeneralModel.Show(this, int.Parse(obj.name));
        }
        else
        {
            InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8135));
        }
    }

    public void OnClick_Clear(GameObject obj)
    {
        //清除该助将
        InterfaceManager.Instance.NoticeWaiting(0.2f);
        // The slot is read from the button's name, and the uid of the assistant in that slot is
        // sent. The reply finds the slot again from that uid.
        NetMsg.SendUnequipAssistantRpt((int)_generalInfo.getAssistGeneral(int.Parse(obj.name)).uid);
    }

    public void Refresh()
    {
        // 羁绊名称
        if (GameConfig.Instance.AssistantInfo.ContainsKey(_generalInfo.generalInfo.ID))
        {
            // 该武将有羁绊
            AssistantInfo _info = GameConfig.Instance.AssistantInfo[_generalInfo.generalInfo.ID];

            // Bond label: a fixed prefix, then up to three configured partner names separated by
            // commas. Partners already assigned are wrapped in the NGUI colour tags [FFFF00]…[-]
            // so they show in yellow.
            _labLieutenant.text = GameConfig.Instance.GetGloableString(8133);

            GeneralInfo _general = GameConfig.Instance.GetGeneralInfo(_info.assistant1);
            if (_general != null)
            {
                if (_generalInfo.isExistAssistGeneral(_general.ID))
                {
                    _labLieutenant.text += "[FFFF00]" + _general.Name + "[-]";
                }
                else
                {
                    _labLieutenant.text += _general.Name;
                }
            }

            _general = GameConfig.Instance.GetGeneralInfo(_info.assistant2);
            if (_general != null)
            {
                if (_generalInfo.isExistAssistGeneral(_general.ID))
                {
                    _labLieutenant.text += ", [FFFF00]" + _general.Name + "[-]";
                }
                else
                {
                    _labLieutenant.text += ", " + _general.Name;
                }
            }

            _general = GameConfig.Instance.GetGeneralInfo(_info.assistant3);
            if (_general != null)
            {
                if (_generalInfo.isExistAssistGeneral(_general.ID))
                {
                    _labLieutenant.text += ", [FFFF00]" + _general.Name + "[-]";
                }
                else
                {
                    _labLieutenant.text += ", " + _general.Name;
                }
            }
        }
        else
        {
            // Heroes without a config entry get another fixed text.
            _labLieutenant.text = GameConfig.Instance.GetGloableString(8134);
        }

        // 助将卡
        RefreshGeneralCardData();


        // 武将基本属性
        RefreshGeneralMainData();

        // lieutenantUI may not be registered, so its frame is reloaded only when it is.
        if (InterfaceManager.Instance.lieutenantUI != null)
        {
            InterfaceManager.Instance.lieutenantUI.UpdateGeneralInfo();
        }
    }

    // 刷新助将卡
    private void RefreshGeneralCardData()
    {
        for (int i = 0; i < 3; i++)
        {
            // Each slot first hides both its button and its card, then shows exactly one of them.
            // An empty slot shows the add button. A filled slot shows the card, with a 20_percent
            // badge for a related assistant and a 10_percent badge otherwise.
            PlayerGeneral _assistantGeneral = _generalInfo.getAssistGeneral(i);
            _buttonList[i].SetActiveRecursively(false);
            _frameList[i].gameObject.SetActiveRecursively(false);
            if (_assistantGeneral == null)
            {
                Debug.Log("无卡");
                _buttonList[i].SetActiveRecursively(true);
                _sprLieutenantInfo[i].enabled = false;
            }
            else
            {
                Debug.Log("有卡");
                _frameList[i].Show(_assistantGeneral.uid);
                _frameList[i].gameObject.SetActiveRecursively(true);
                _sprLieutenantInfo[i].enabled = true;
                if (this._generalInfo.isRelation(_assistantGeneral))
                {
                    GameUtility.Util.setUISpriteImage(_sprLieutenantInfo[i], "20_percent");
                }
                else
                {
                    GameUtility.Util.setUISpriteImage(_sprLieutenantInfo[i], "10_percent");
                }
            }
        }
    }

    // 刷新武将属性
    private void RefreshGeneralMainData()
    {
        int _attack = 0;
        int _blood = 0;
        bool _assistantAttack = false;
        bool _assistantBlood = false;
        bool _asssitantSoliderAttack = false;
        // Sums the values that getAssistGeneralAttr returns for codes 6u and 8u over all assigned
        // assistants; two assistants giving 120 and 80 show 200.
        List<PlayerGeneral> _list = this._generalInfo.getAssistGeneralList();
        foreach (PlayerGeneral general in _list)
        {
            int tempAttack = AttrCalculate.getAssistGeneralAttr(_generalInfo, general, 6u);
            int tempBlood = AttrCalculate.getAssistGeneralAttr(_generalInfo, general, 8u);

            // A total is highlighted only if some related assistant contributes a positive value.
            // An unrelated assistant adds to the number but not to the colour. FloorToInt on an
            // int leaves the value unchanged.
            if (this._generalInfo.isRelation(general))
            {
                if (Mathf.FloorToInt(tempAttack) > 0)
                {
                    _assistantAttack = true;
                }
                if (Mathf.FloorToInt(tempBlood) > 0)
                {
                    _assistantBlood = true;
                }
            }

            _attack += tempAttack;
            _blood += tempBlood;
        }

        _labGeneralAttack.text = _attack.ToString();
        _labGeneralHP.text = _blood.ToString();

        if (_assistantAttack)
        {
            _labGeneralAttack.color = _colorEdge;
            GameUtility.Util.setUISpriteImage(_sprGeneralAttack, GameConfig.Instance.GetGloableString(8136));
        }
        else
        {
            _labGeneralAttack.color = _color;
            GameUtility.Util.setUISpriteImage(_sprGeneralAttack, GameConfig.Instance.GetGloableString(8137));
        }

        if (_assistantBlood)
        {
            _labGeneralHP.color = _colorEdge;
            GameUtility.Util.setUISpriteImage(_sprGeneralHP, GameConfig.Instance.GetGloableString(8138));
        }
        else
        {
            _labGeneralHP.color = _color;
            GameUtility.Util.setUISpriteImage(_sprGeneralHP, GameConfig.Instance.GetGloableString(8139));
        }

        if (_asssitantSoliderAttack)
        {
            _labSoliderAttack.color = _colorEdge;
            GameUtility.Util.setUISpriteImage(_sprSoliderAttack, GameConfig.Instance.GetGloableString(8140));
        }
        else
        {
            _labSoliderAttack.color = _color;
            GameUtility.Util.setUISpriteImage(_sprSoliderAttack, GameConfig.Instance.GetGloableString(8141));
        }
    }

    public void SetAssistGeneral(int pos, uint uid)
    {
        // Uid 0, the only uint not above zero, means no change: the screen just redraws without
        // sending a request.
        if (uid <= 0)
        {
            Refresh();
            return;
        }

        //装备助将
        InterfaceManager.Instance.NoticeWaiting(0.2f);
        // The slot changes only in the reply handler, after the server accepts.
        NetMsg.SendEquipAssistantRpt((int)_generalInfo.uid, (int)uid, pos);
    }


    public void OnRecvEquipAssistantNtf(int Errcode, int pos, uint uid)
    {
        InterfaceManager.Instance.EndNoticeWaiting();
        if (Errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
            return;
        }
        // Stores the assistant in the slot the server returns.
        _generalInfo.setAssistGeneral(pos, uid);
        Refresh();
    }

    public void OnRecvUnequipAssistantNtf(int Errcode, uint pos, uint uid)
    {
        InterfaceManager.Instance.EndNoticeWaiting();
        if (Errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
            return;
        }
        // The slot is found from the removed uid in the local hero, not from pos.
        _generalInfo.setAssistGeneral(_generalInfo.getAssistGeneralIndex(uid), (PlayerGeneral)null);
        Refresh();
    }
}
