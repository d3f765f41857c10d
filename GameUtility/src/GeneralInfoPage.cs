/*
 * Fills a general's detail panel: fate equipment slots with owned or not-owned tags, base attack
 * and HP, growth per upgrade, and the description text. Awake registers the page with
 * InterfaceManager, and SelectGeneral stores the general and repaints. A null general leaves the
 * panel unchanged, and any label left unassigned is skipped.
 */
using UnityEngine;
using GameUtility;

public class GeneralInfoPage : MonoBehaviour
{
    public SimpleItemControl[] _fate_equip;
    public UISprite[] _spr_have_get;

    public UILabel _hp;
    public UILabel _hp_up;
    public UILabel _atk;
    public UILabel _atk_up;

    public UILabel _generalDesc;

    PlayerGeneral m_selectPlayerGeneral;
    public void Awake()
    {
        InterfaceManager.Instance.generalInfoPage = this;
    }

    // Use this for initialization
    public void Start()
    {

    }
    public void Update()
    {

    }

    public void SelectGeneral(PlayerGeneral playerGeneral)
    {
        this.m_selectPlayerGeneral = playerGeneral;

        //刷新UI
        this.updateGeneralInfo();
    }

    //刷新武将详细信息
    private void updateGeneralInfo()
    {
        if (this.m_selectPlayerGeneral == null)
            return;
        // _fate_equip and _spr_have_get are paired by index. A slot without a matching tag entry
        // still shows its item. Slot 0 is the fate weapon and slot 1 the fate mount. Any later
        // slot keeps equipId 0 and is drawn as disabled with the "tianming_none" tag.
        for (int i = 0; i < _fate_equip.Length; i++)
        {
            UISprite getTag = null;
            SimpleItemControl itemControl = _fate_equip[i];
            if (i < _spr_have_get.Length)
            {
                getTag = _spr_have_get[i];
            }

            if (itemControl != null)
            {
                int equipId = 0;
                EquipPos equipPos = EquipPos.EquipPos_Null;
                if (i == 0)
                {
                    equipPos = EquipPos.EquipPos_Weapon;
                    equipId = m_selectPlayerGeneral.generalInfo.FateWeapon;
                }
                else if (i == 1)
                {
                    equipPos = EquipPos.EquipPos_Mount;
                    equipId = m_selectPlayerGeneral.generalInfo.FateMount;
                }
                // An id of 0 or less means no fate item is configured for this slot.
                if (equipId > 0)
                {
                    itemControl.general = m_selectPlayerGeneral;
                    itemControl.setEquip(equipId);

                    if(getTag != null)
                    {
                        // The not-owned image is set first and is then hidden only when the
                        // general already holds that fate equipment.
                        Util.setUISpriteImage(getTag, "no_have_text");

                        if (m_selectPlayerGeneral.isHaveFateEquip(equipPos))
                        {
                            getTag.enabled = false;
                        }
                        else
                        {
                            getTag.enabled = true;
                        }
                    }
                    
                }
                else
                {
                    itemControl.setNull_Disable();
                    if (getTag != null)
                    {
                        Util.setUISpriteImage(getTag, "tianming_none");
                        getTag.enabled = true;
                    }
                }
            }
        }
        
        UILabel lab = null;
        lab = _atk;
        if (lab != null)
        {
            int atkBase = AttrCalculate.getGeneralBaseAttr(6u, this.m_selectPlayerGeneral.generalInfo);
            // The text is a global config string followed directly by the integer base value.
            lab.text = GameConfig.Instance.GetGloableString(4900) + atkBase;
        }
        lab = _atk_up;
        if (lab != null)
        {
            float atkUp = 0f;
            UpgradeAttrInfo upgradeInfo = GameConfig.Instance.GetUpgradeAttrInfo(this.m_selectPlayerGeneral.generalInfo.ID);
            if (upgradeInfo != null)
            {
                // The stored value is divided by 100 and formatted with "####.#". For example, 250
                // shows "2.5", 1234 shows "12.3" and 50 shows ".5", while 0 adds nothing after the
                // prefix string. Without a config row the value stays 0.
                atkUp = upgradeInfo.ATK/100f;
            }
            lab.text = GameConfig.Instance.GetGloableString(4901) + atkUp.ToString("####.#");
        }
        lab = _hp;
        if (lab != null)
        {
            int hpBase = AttrCalculate.getGeneralBaseAttr(8u, this.m_selectPlayerGeneral.generalInfo);
            lab.text = GameConfig.Instance.GetGloableString(4902) + hpBase;
        }
        lab = _hp_up;
        if (lab != null)
        {
            float hpUp = 0f;
            UpgradeAttrInfo upgradeInfo = GameConfig.Instance.GetUpgradeAttrInfo(this.m_selectPlayerGeneral.generalInfo.ID);
            if (upgradeInfo != null)
            {
                hpUp = upgradeInfo.HP/100f;
            }
            lab.text = GameConfig.Instance.GetGloableString(4903) + hpUp.ToString("####.#");
        }
        lab = _generalDesc;
        if (lab != null)
        {
            lab.text = this.m_selectPlayerGeneral.generalInfo.Des;
        }

        return;

    }
}
