/*
 * Shows one equipment entry held in m_selectEquip: its item widget, description, experience bar,
 * an attribute-table header, the player's money, an upgrade cost and up to three attribute rows.
 * Awake indexes every NGUIExtraControl child by its GameObject name, and reset and updateEquipInfo
 * fetch widgets from that map using the name constants below. setMiliBook stores a new selection
 * and refreshes with the exp flag set, while updateMiliBook refreshes the same selection without
 * it. _showUpgrade switches both the header sprite and the row text between current values only
 * and current plus next values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameUtility;

public class MiliBookFrame : MonoBehaviour
{
    #region params
    /// <summary>
    /// Child names used as keys into m_controlList. The description, exp, title and three
    /// row-parent entries are read without a ContainsKey check and must exist; the two money labels
    /// are optional.
    /// </summary>
    private const string STR_EQUIP_EQUIP_DESC           = "equip_labDesc";
    private const string STR_EQUIP_EQUIP_EXP            = "equip_exp";
    private const string STR_EQUIP_ATTRIBUTE_TITLE      = "attribute_title";
    private const string STR_EQUIP_ATTRIBUTE_HP         = "labHp";
    private const string STR_EQUIP_ATTRIBUTE_SCORE      = "labScore";
    private const string STR_EQUIP_ATTRIBUTE_LEADNUM    = "labLeadNum";
    private const string STR_EQUIP_ATTRIBUTE_HP_PARENT      = "hp";
    private const string STR_EQUIP_ATTRIBUTE_SCORE_PARENT   = "score";
    private const string STR_EQUIP_ATTRIBUTE_LEADNUM_PARENT = "leadNum";
    private const string STR_EQUIP_PLAYER_MONEY             = "labMoney";
    private const string STR_EQUIP_CONSUME_MONEY            = "labMoneyCost";
    #endregion

    /// <summary>
    /// Item widget showing the selected entry's icon and level; optional.
    /// </summary>
    public SimpleItemControl    _equip = null;

    /// <summary>
    /// Filled once in Awake. If two children share a name, the control found last is kept.
    /// </summary>
    private Dictionary<string, NGUIExtraControl>            m_controlList       = null;
    private equip_info                                      m_selectEquip       = null;
    /// <summary>
    /// Anchor for the attribute rows, taken from the hp row's first position; Vector3.zero marks it
    /// as not yet captured.
    /// </summary>
    private UnityEngine.Vector3                             m_startEquipAttrPosition        = UnityEngine.Vector3.zero;
    
    //扩展外部接口
    public bool         _showUpgrade                = false;
    /// <summary>
    /// Header sprite names, used when _showUpgrade is false and when it is true respectively.
    /// </summary>
    public string       _attr_title                 = string.Empty;
    public string       _attr_upgrade_title         = string.Empty;

    #region MonoBehavior接口
    public void Awake()
    {
        m_controlList = new Dictionary<string, NGUIExtraControl>();

        NGUIExtraControl[] all_control = GetComponentsInChildren<NGUIExtraControl>();
        foreach (NGUIExtraControl con in all_control)
        {
            m_controlList[con.name] = con;
        }
    }

    public void Start()
    {
        // Shows the blank state only when no entry was set before Start.
        if (m_selectEquip == null)
        {
            reset();
        }
    }
    #endregion
    
    #region MessageHandle
    /// <summary>
    /// 重置
    /// </summary>
    public void reset()
    {
        //清除左边的兵书显示图
        if (_equip != null)
        {
            // Clears the widgets to a neutral state. m_selectEquip itself is kept, so miliBook
            // still returns it.
            _equip.reset();
        }

        //显示兵书说明
        UILabel label = null;
        UISprite sprite = null;
        label = m_controlList[STR_EQUIP_EQUIP_DESC].GetComponent<UILabel>();
        if (label != null)
        {
            label.text = string.Empty;
        }

        //显示兵书经验条
        Expbar expbar = m_controlList[STR_EQUIP_EQUIP_EXP].GetComponent<Expbar>();
        if (expbar != null)
        {
            expbar.reset();
        }

        //显示兵书属性列表表头
        sprite = m_controlList[STR_EQUIP_ATTRIBUTE_TITLE].GetComponent<UISprite>();
        if (sprite != null)
        {
            if (!_showUpgrade)
            {
                sprite.spriteName = _attr_title;
            }
            else
            {
                sprite.spriteName = _attr_upgrade_title;
            }
            
            // Scales the header to the chosen sprite's outer pixel size, so titles of different
            // sizes show at native size.
            sprite.gameObject.transform.localScale = new UnityEngine.Vector3(sprite.sprite.outer.width, sprite.sprite.outer.height, 1);
        }

        //显示玩家金钱
        if (m_controlList.ContainsKey(STR_EQUIP_PLAYER_MONEY))
        {
            // The money labels are optional and are set to "0" only when present.
            label = m_controlList[STR_EQUIP_PLAYER_MONEY].GetComponent<UILabel>();
            if (label != null)
            {
                label.text = "0";
            }
        }

        //显示金钱消耗
        if (m_controlList.ContainsKey(STR_EQUIP_CONSUME_MONEY))
        {
            label = m_controlList[STR_EQUIP_CONSUME_MONEY].GetComponent<UILabel>();
            if (label != null)
            {
                label.text = "0";
            }
        }

        //重置兵书属性栏
        UnityEngine.GameObject parentHp = m_controlList[STR_EQUIP_ATTRIBUTE_HP_PARENT].gameObject;
        UnityEngine.GameObject parentScore = m_controlList[STR_EQUIP_ATTRIBUTE_SCORE_PARENT].gameObject;
        UnityEngine.GameObject parentLeadNum = m_controlList[STR_EQUIP_ATTRIBUTE_LEADNUM_PARENT].gameObject;
        // All three attribute rows are hidden; updateEquipInfo shows only the ones present in its
        // attribute table.
        if (parentHp != null)
        {
            NGUITools.SetActive(parentHp, false);
        }

        if (parentScore != null)
        {
            NGUITools.SetActive(parentScore, false);
        }

        if (parentLeadNum != null)
        {
            NGUITools.SetActive(parentLeadNum, false);
        }
    }

    /// <summary>
    /// 取得当前选中的兵书
    /// </summary>
    public equip_info miliBook
    {
        get
        {
            return m_selectEquip;
        }
    }

    /// <summary>
    /// 设置兵书
    /// </summary>
    /// <param name="equip"></param>
    public void setMiliBook(equip_info equip)
    {
        // Stores the selection and refreshes with bExpImmediate set to true, whereas
        // updateMiliBook leaves it false. The flag is only forwarded to Expbar.setExpInfo.
        m_selectEquip = equip;
        updateEquipInfo(true);
    }

    /// <summary>
    /// 更新兵书信息
    /// </summary>
    public void updateMiliBook()
    {
        updateEquipInfo();
    }
	
    void updateEquipInfo(bool bExpImmediate = false)
    {
        // Returns without touching the widgets when there is no selection, when isNull reports an
        // empty entry, or when the item or equip config is missing.
        if (m_selectEquip == null || m_selectEquip.isNull())
        {
            return;
        }
        
        ItemInfo    item    = m_selectEquip.itemInfo;
        EquipInfo   equip   = m_selectEquip.equipInfo;

        if (item == null || equip == null)
        {
            return;
        }

        //显示左边的兵书显示图
        if (_equip != null)
        {
            _equip.setItem(m_selectEquip);
        }

        //显示兵书说明
        UILabel label = null;
        UISprite sprite = null;
        label = m_controlList[STR_EQUIP_EQUIP_DESC].GetComponent<UILabel>();
        if (label != null)
        {
            label.text = item.Des;
        }

        //显示兵书经验条
        Expbar expbar = m_controlList[STR_EQUIP_EQUIP_EXP].GetComponent<Expbar>();
        if (expbar != null)
        {
            expbar.setExpInfo(m_selectEquip, bExpImmediate);
        }

        //显示兵书属性列表表头
        sprite = m_controlList[STR_EQUIP_ATTRIBUTE_TITLE].GetComponent<UISprite>();
        if (sprite != null)
        {
            if (!_showUpgrade)
            {
                sprite.spriteName = _attr_title;
            }
            else
            {
                sprite.spriteName = _attr_upgrade_title;
            }
            sprite.gameObject.transform.localScale = new UnityEngine.Vector3(sprite.sprite.outer.width, sprite.sprite.outer.height, 1);
        }

        //显示玩家金钱
        if (m_controlList.ContainsKey(STR_EQUIP_PLAYER_MONEY))
        {
            label = m_controlList[STR_EQUIP_PLAYER_MONEY].GetComponent<UILabel>();
            if (label != null)
            {
                // Shows Player's formatted money string, while the cost comparison below uses the
                // raw money value.
                label.text = Player.Instance.formatMoney;
            }
        }

        //显示金钱消耗
        if (m_controlList.ContainsKey(STR_EQUIP_CONSUME_MONEY))
        {
            // The cost row is looked up by the entry's level and its item subtype.
            EquipUpExpCost cost = GameConfig.Instance.GetEquipUpExpCost(m_selectEquip.lv, m_selectEquip.itemInfo.nSubType);
            if (equip != null)
            {
                int nEquipLevel = 0;
                int nPlayerLevel = m_selectEquip.lv;
                // Only entries below level 60 show a cost; at 60 and above the label reads 0. For
                // example, lv 59 shows cost.Cost and lv 60 shows "0".
                if (nPlayerLevel < 60)
                {
                    nEquipLevel = cost.Cost;
                }

                label = m_controlList[STR_EQUIP_CONSUME_MONEY].GetComponent<UILabel>();
                if (label != null)
                {
                    label.text = string.Format("{0:d}", nEquipLevel);
                    // Red when the cost exceeds the player's money and white otherwise, so a red
                    // state left from an earlier call is cleared.
                    if (nEquipLevel > Player.Instance.money)
                    {
                        label.color = UnityEngine.Color.red;
                    }
                    else
                    {
                        label.color = UnityEngine.Color.white;
                    }
                }
            }
        }

        //重置兵书属性栏
        UnityEngine.GameObject parentHp = m_controlList[STR_EQUIP_ATTRIBUTE_HP_PARENT].gameObject;
        UnityEngine.GameObject parentScore = m_controlList[STR_EQUIP_ATTRIBUTE_SCORE_PARENT].gameObject;
        UnityEngine.GameObject parentLeadNum = m_controlList[STR_EQUIP_ATTRIBUTE_LEADNUM_PARENT].gameObject;
        // Rows are hidden first so that attributes missing from this level's table do not keep
        // values from a previous entry.
        if (parentHp != null)
        {
            NGUITools.SetActive(parentHp, false);
        }

        if (parentScore != null)
        {
            NGUITools.SetActive(parentScore, false);
        }

        if (parentLeadNum != null)
        {
            NGUITools.SetActive(parentLeadNum, false);
        }

        // Each entry maps an attribute key to a "current-next" string for this level.
        Dictionary<uint, string> dicEquipAttr = AttrCalculate.getEquipUpgradeAttr(equip, m_selectEquip.lv);
        if (dicEquipAttr != null)
        {
            //显示兵书属性
            int nCount = 0;
            foreach(KeyValuePair<uint, string> curAttrPair in dicEquipAttr)
            {
                uint nAttrKey       = curAttrPair.Key;
                string strAttrValue = curAttrPair.Value;
                // Splits the value on '-', so "120-150" gives 120 now and 150 after upgrade. With
                // _showUpgrade the row reads "+120       +150", otherwise "+120".
                string[] attrParts   = strAttrValue.Split('-');
                int nAttrCurValue   = Convert.ToInt32(attrParts[0]);
                int nAttrNextValue  = Convert.ToInt32(attrParts[1]);
                // Key 8 fills the hp row, 13 the lead-number row and 6 the score row; other keys
                // are ignored and not counted.
                if (nAttrKey == 8)
                {
                    label = m_controlList[STR_EQUIP_ATTRIBUTE_HP].GetComponent<UILabel>();
                    if (label != null)
                    {
                        if (!_showUpgrade)
                        {
                            label.text = string.Format("+{0:d}", nAttrCurValue);
                        }
                        else
                        {
                            label.text = string.Format("+{0:d}       +{1:d}", nAttrCurValue, nAttrNextValue);
                        }
                        NGUITools.SetActive(parentHp, true);
                    }
                    // nCount counts each matched key even when its label is missing, while the row
                    // becomes active only when the label exists.
                    nCount += 1;
                }
                else if (nAttrKey == 13)
                {
                    label = m_controlList[STR_EQUIP_ATTRIBUTE_LEADNUM].GetComponent<UILabel>();
                    if (label != null)
                    {
                        if (!_showUpgrade)
                        {
                            label.text = string.Format("+{0:d}", nAttrCurValue);
                        }
                        else
                        {
                            label.text = string.Format("+{0:d}       +{1:d}", nAttrCurValue, nAttrNextValue);
                        }
                        NGUITools.SetActive(parentLeadNum, true);
                    }
                    nCount += 1;
                }
                else if (nAttrKey == 6)
                {
                    label = m_controlList[STR_EQUIP_ATTRIBUTE_SCORE].GetComponent<UILabel>();
                    if (label != null)
                    {
                        if (!_showUpgrade)
                        {
                            label.text = string.Format("+{0:d}", nAttrCurValue);
                        }
                        else
                        {
                            label.text = string.Format("+{0:d}       +{1:d}", nAttrCurValue, nAttrNextValue);
                        }
                        NGUITools.SetActive(parentScore, true);
                    }
                    nCount += 1;
                }
            }

            // Layout needs all three rows. The active ones are stacked in the fixed order hp,
            // score, leadNum, regardless of dictionary order.
            if (parentHp != null && parentScore != null && parentLeadNum != null)
            {
                // The hp row's first position becomes the anchor. Later calls move that row, so
                // reusing the stored anchor keeps offsets from compounding.
                if (m_startEquipAttrPosition == UnityEngine.Vector3.zero)
                {
                    m_startEquipAttrPosition = parentHp.transform.localPosition;
                }
                int posReset = 0;
                int nItemHeight = 30;//子控件高度
                int maxLevel = 2;
                // Centers the rows on a two-row space using integer math. nCount 1 gives an offset
                // of 15, so the single row sits 15 below the anchor. nCount 2 gives 0, with rows
                // at 0 and -30. nCount 3 gives -15, with rows at +15, -15 and -45.
                int nOffset = (maxLevel - nCount) * nItemHeight / 2;
                UnityEngine.GameObject[] childs = { parentHp, parentScore, parentLeadNum };
                for (int i = 0; i < childs.Length; ++i)
                {
                    // Only active rows take a slot through posReset, so hidden rows leave no gap.
                    if (childs[i].active == true)
                    {
                        UnityEngine.Vector3 vecPos = m_startEquipAttrPosition;
                        vecPos.y -= (posReset++) * nItemHeight + nOffset;
                        childs[i].transform.localPosition = vecPos;
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// 播放升级动画
    /// </summary>
    public void PlayLevelUpAni()
    {
        if (_equip == null || _equip._itemLevel == null)
        {
            return;
        }
        // Plays on the item widget's level label; skipped when either the widget or its label is
        // unassigned.
        Util.PlayLevelUpAni(_equip._itemLevel.gameObject);
    }
    #endregion
}
