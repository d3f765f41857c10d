/*
 * Keeps per-type attribute values for a game object and derives each current value from its base,
 * flat and percent parts. Callers write a part through setAttr or changeAttr with a GOBAttrOp. A
 * base, flat or percent write recomputes the current value right away, while a current-value write
 * only clamps it at zero. Both methods set the type's update mark, which consumers read with
 * getUpdateMark and reset with clearUpdateMark.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds four values per attribute type: the current value, the base, a flat bonus and a percent
/// bonus. Every dictionary has a key for each type below Type_Max, so lookups by any valid
/// type never miss.
/// </summary>
public class GOBAttr
{
    public Dictionary<uint, int> m_attr;
    public Dictionary<uint, int> m_baseAttr;
    public Dictionary<uint, int> m_addAttr;
    public Dictionary<uint, int> m_percentAttr;
    /// <summary>
    /// Per-type flags that setAttr, changeAttr and clearAttr raise, and that clearUpdateMark
    /// resets.
    /// </summary>
    public Dictionary<uint, bool> m_updateMark;

    /// <summary>
    /// Every type starts at 0, with its mark false.
    /// </summary>
    public GOBAttr()
    {
        m_attr = new Dictionary<uint, int>();
        for (uint i = 0; i < (uint)GOBAttrType.Type_Max; ++i)
        {
            m_attr[i] = 0;
        }

        m_baseAttr = new Dictionary<uint, int>();
        for (uint i = 0; i < (uint)GOBAttrType.Type_Max; ++i)
        {
            m_baseAttr[i] = 0;
        }

        m_addAttr = new Dictionary<uint, int>();
        for (uint i = 0; i < (uint)GOBAttrType.Type_Max; ++i)
        {
            m_addAttr[i] = 0;
        }

        m_percentAttr = new Dictionary<uint, int>();
        for (uint i = 0; i < (uint)GOBAttrType.Type_Max; ++i)
        {
            m_percentAttr[i] = 0;
        }

        m_updateMark = new Dictionary<uint, bool>();
        for (uint i = 0; i < (uint)GOBAttrType.Type_Max; ++i)
        {
            m_updateMark[i] = false;
        }
    }

    /// <summary>
    /// Resets all four values of only the seven listed types and marks them updated. Types such as
    /// energy recovery and MP use keep their values and marks.
    /// </summary>
    public void clearAttr()
    {
        uint[] attrTypes = new uint[]{
                                         (uint)GOBAttrType.Type_atk,
                                         (uint)GOBAttrType.Type_hp_max,
                                         (uint)GOBAttrType.Type_hp,
                                         (uint)GOBAttrType.Type_mp_max,
                                         (uint)GOBAttrType.Type_mp,
                                         (uint)GOBAttrType.Type_leadNum,
                                         (uint)GOBAttrType.Type_speed};

        for (uint i = 0; i < attrTypes.Length; ++i)
        {
            m_attr[attrTypes[i]] = 0;
        }

        for (uint i = 0; i < attrTypes.Length; ++i)
        {
            m_baseAttr[attrTypes[i]] = 0;
        }

        for (uint i = 0; i < attrTypes.Length; ++i)
        {
            m_addAttr[attrTypes[i]] = 0;
        }

        for (uint i = 0; i < attrTypes.Length; ++i)
        {
            m_percentAttr[attrTypes[i]] = 0;
        }

        for (uint i = 0; i < attrTypes.Length; ++i)
        {
            m_updateMark[attrTypes[i]] = true;
        }
    }

    /// <summary>
    /// A current value is only clamped at zero and is not capped by the matching max type here. Any
    /// other op triggers updateAttr, which overwrites the current value of that type.
    /// </summary>
    public void setAttr(GOBAttrOp attrOp, uint type, int value)
    {
        if (attrOp == GOBAttrOp.Attrop_Current)
        {
            m_attr[type] = value;
            if (m_attr[type] < 0)
            {
                m_attr[type] = 0;
            }
        }
        else if (attrOp == GOBAttrOp.AttrOp_Base)
        {
            m_baseAttr[type] = value;
            updateAttr(type);
        }
        else if (attrOp == GOBAttrOp.AttrOp_Value)
        {
            m_addAttr[type] = value;
            updateAttr(type);
        }
        else if (attrOp == GOBAttrOp.AttrOp_Percent)
        {
            m_percentAttr[type] = value;
            updateAttr(type);
        }

        // The mark is set even when the op matches no branch and nothing changed.
        setUpdateMark(type, true);
    }

    public void changeAttr(GOBAttrOp attrOp, uint type, int value)
    {
        if (attrOp == GOBAttrOp.Attrop_Current)
        {
            m_attr[type] += value;
            if (m_attr[type] < 0)
            {
                m_attr[type] = 0;
            }
        }
        else if (attrOp == GOBAttrOp.AttrOp_Base)
        {
            m_baseAttr[type] += value;
            updateAttr(type);
        }
        else if (attrOp == GOBAttrOp.AttrOp_Value)
        {
            m_addAttr[type] += value;
            updateAttr(type);
        }
        else if (attrOp == GOBAttrOp.AttrOp_Percent)
        {
            m_percentAttr[type] += value;
            updateAttr(type);
        }

        setUpdateMark(type, true);
    }

    public int getAttr(uint type)
    {
        return m_attr[type];
    }

    public int getAttr(uint type, GOBAttrOp attrOp)
    {
        if (attrOp == GOBAttrOp.Attrop_Current)
        {
            return m_attr[type];
        }
        else if (attrOp == GOBAttrOp.AttrOp_Base)
        {
            return m_baseAttr[type];
        }
        else if (attrOp == GOBAttrOp.AttrOp_Value)
        {
            return m_addAttr[type];
        }
        else if (attrOp == GOBAttrOp.AttrOp_Percent)
        {
            return m_percentAttr[type];
        }

        // An unrecognized op returns 0.
        return 0;
    }

    public void updateAttr()
    {
        for (uint i = 0; i < (uint)GOBAttrType.Type_Max; ++i)
        {
            updateAttr(i);
        }
    }

    /// <summary>
    /// Recomputing replaces any current value written with Attrop_Current, such as lowered HP.
    /// </summary>
    public void updateAttr(uint type)
    {
        if (type == (uint)GOBAttrType.Type_mp_max || type == (uint)GOBAttrType.Type_mp)
        {
            m_attr[type] = m_baseAttr[type] + m_addAttr[type];
        }
        else
        {
            // The percent applies to the base only, not the flat bonus. For example, base 200,
            // flat 30 and 15% give 200 + 30 + 30 = 260. MP types skip the percent and would give
            // 230.
            m_attr[type] = m_baseAttr[type] + m_addAttr[type] + (int)(m_baseAttr[type] * m_percentAttr[type] / 100f);
        }
    }
    
    /// <summary>
    /// Reading a type at or above Type_Max throws, because no key exists for it.
    /// </summary>
    public bool getUpdateMark(uint type)
    {
        return m_updateMark[type];
    }

    protected void setUpdateMark(uint type, bool value)
    {
        m_updateMark[type] = value;
    }

    public void clearUpdateMark()
    {
        for (uint i = 0; i < (uint)GOBAttrType.Type_Max; ++i)
        {
            m_updateMark[i] = false;
        }
    }
}
