using UnityEngine;
using System.Collections.Generic;

public class BuffProxy
{
    MovableObject m_pOwner;
    List<BuffEffect> m_buffList;

    public BuffProxy(MovableObject owner)
    {
        m_pOwner = owner;
        m_buffList = new List<BuffEffect>();
    }

    public void Clear()
    {
        m_buffList.Clear();
    }

    public void addBuff(BuffEffect buff)
    {
        m_buffList.Add(buff);
        buff._start();
    }

    public void Update()
    {
        BuffEffect buff = null;
        for(int i = 0; i < m_buffList.Count; i++)
        {
            buff = m_buffList[i];
            if (buff == null) continue;

            if (buff.isRelease())
            {
                m_buffList.Remove(buff);
                i--;
            }
            else
                buff.Update();            
        }
    }

    public BuffEffect getBuffByType(EffectType effectType)
    {
        BuffEffect buff = null;
        for (int i = 0; i < m_buffList.Count; i++)
        {
            buff = m_buffList[i];
            if (buff == null) continue;

            if (buff.GetBuffType() == (int)effectType)
            {
                return buff;
            }
        }

        return null;
    }

    public bool isExistBuffType(EffectType effectType)
    {
        BuffEffect buff = null;
        for (int i = 0; i < m_buffList.Count; i++)
        {
            buff = m_buffList[i];
            if (buff == null || buff.isRelease()) continue;

            if (buff.GetBuffType() == (int)effectType)
            {
                return true;
            }
        }

        return false;
    }

    public bool isBingDong()
    {
        return isExistBuffType(EffectType.Type_BingDong);
    }

    public bool isYunXuan()
    {
        return isExistBuffType(EffectType.Type_YunXuan);
    }

    public bool isShenDun()
    {
        return isExistBuffType(EffectType.Type_ShenDun);
    }

    public bool isFengJin()
    {
        return isExistBuffType(EffectType.Type_FengJin);
    }

    public bool TriggerBuffEffect(Buff_TriggerType triggerType)
    {
        BuffEffect buff = null;
        for (int i = 0; i < m_buffList.Count; i++)
        {
            buff = m_buffList[i];
            if (buff == null || buff.buffInfo == null) continue;

            if (buff.buffInfo.TriggerType == (int)triggerType)
            {
                buff._exec();
                return true;
            }
        }

        return false;
    }

    public bool TriggerBuffEffect(EffectType effectType)
    {
        BuffEffect buff = null;
        for (int i = 0; i < m_buffList.Count; i++)
        {
            buff = m_buffList[i];
            if (buff == null) continue;

            if ((EffectType)buff.GetBuffType() == effectType)
            {
                buff._exec();
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// 炮弹打出， 触发神弓
    /// </summary>
    public int TriggerShenGong(int bullet)
    {
        BuffEffect buff = null;
        for (int i = 0; i < m_buffList.Count; i++)
        {
            buff = m_buffList[i];
            if (buff == null || buff.buffInfo == null || buff.buffInfo.Effect == null) continue;

            if (buff.GetBuffType() == 207 && buff.buffInfo.Effect.EffectParams[0] == bullet)
            {
                return buff.buffInfo.Effect.EffectParams[1];
            }
        }
        return 0;
    }
    /// <summary>
	/// 触发铁壁
	/// </summary>
    public bool TriggerTieBi()
    {
        return TriggerBuffEffect(EffectType.Type_TieBi);
    }

    public bool TriggerZhongYi()
    {
        return TriggerBuffEffect(EffectType.Type_ZhongYi);
    }

    public bool TriggerHuDun()
    {
        return TriggerBuffEffect(EffectType.Type_HuDun);
    }
}
