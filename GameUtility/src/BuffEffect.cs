/*
 * Drives one timed buff on a game object. setBuffEffect binds the owner and source and loads the
 * buff's configuration by id, then _start resets the counters and plays the start FX and sound.
 * Each Update call advances elapsed time, runs the periodic effect through _exec at configured
 * intervals, and calls _end when the configured lifetime runs out. _exec sends an integer value
 * through the shared effect pipeline and keeps the returned value for the next run. _end runs at
 * most once; it reverses type 205 effects and plays the ending FX and sound.
 */
using UnityEngine;

/// <summary>
/// Buff效果类
/// </summary>
public class BuffEffect
{
    /// <summary>
    /// Buff结束事件
    /// </summary>
    public const string Buff_Release = "Release";

    private MovableObject m_pOwner;//Buff持有者
    private MovableObject m_pSource;//Buff来至
    private bool m_bStart = false;//开始
    private bool m_bRelease = false;//结束
    private float m_fPassTime = 0;//累计加载时间
    private float m_fIntervalPassTime = 0;//总间隔时间
    private int m_iExecCount = 0;//已经执行次数
    /// <summary>
    /// Value carried between executions: it is sent to the effect as a string and replaced by
    /// whatever integer the effect writes back.
    /// </summary>
    private int m_effValue;//效果属性

    private BuffInfo m_buffInfo;

    public BuffEffect()
    {

    }
    /// <summary>
    /// 设置效果处理器
    /// </summary>
    /// <param name="owner"></param>
    /// <param name="source"></param>
    /// <param name="buffID"></param>
    /// <returns></returns>
    public bool setBuffEffect(MovableObject owner, MovableObject source, int buffID)
    {
        m_pOwner = owner;
        m_pSource = source;
        // A missing configuration makes this return false; later calls then do nothing because
        // each of them checks m_buffInfo.
        m_buffInfo = GameConfig.Instance.GetBuffInfo(buffID);
        if (m_buffInfo == null)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 获取Buff类型
    /// </summary>
    /// <returns></returns>
    public int GetBuffType()
    {
        if (m_buffInfo == null || m_buffInfo.Effect == null)
        {
            return 0;
        }
        // Returns 0 when there is no configuration or no effect, so none of the type checks in
        // _start or _end match.
        return m_buffInfo.Effect.Effect_Type;
    }

    public BuffInfo buffInfo
    {
        get { return m_buffInfo; }
    }

    /// <summary>
    /// 开始
    /// </summary>
    public void _start()
    {
        if (m_buffInfo == null)
        {
            return;
        }
        // Resets time and execution counters so a restarted buff begins a new schedule; Update
        // does nothing until this flag is set.
        m_bStart = true;
        m_fPassTime = 0;
        m_fIntervalPassTime = 0;
        m_iExecCount = 0;
        if (m_pOwner != null)
        {
            if (m_buffInfo.FX > 0)
            {
                // The start FX is played with the flag set to true and removed by id in _end; the
                // start sound is played with false.
                m_pOwner.PlayFx(m_buffInfo.FX, true);
            }
            if (m_buffInfo.Sound > 0)
            {
                m_pOwner.PlaySound(m_buffInfo.Sound, false);
            }
        }

        //BUFF效果处理
        if (GetBuffType() == 202 ||
            GetBuffType() == 203)
        {
            //眩晕暂停
            m_pOwner.Stand();
        }
        else if (GetBuffType() == 251)
        {
            //蓄力状态
            BattleManager.Instance.CameraMovetoObj(m_pOwner, false, 0.3f);
            if (m_pOwner == GOBManager.Instance.getMainPlayer() && InterfaceManager.Instance.mainUI != null)
            {
                InterfaceManager.Instance.mainUI.checkSkillState();
            }
        }
    }

    /// <summary>
    /// 结束
    /// </summary>
    public void _end()
    {
        if (m_bRelease)
        {
            return;
        }
        // Recover must run before m_bRelease is set and uses m_iExecCount, so it undoes exactly as
        // many type 205 executions as have run so far.
        Recover();//属性恢复

        // Setting this flag makes later _end calls return at once and makes Update stop, so the
        // end FX and sound play only once.
        m_bRelease = true;
        if (m_pOwner != null && m_buffInfo != null)
        {
            if (m_buffInfo.FX > 0)
            {
                m_pOwner.removeFx(m_buffInfo.FX);
            }
            if (m_buffInfo.EndFX > 0)
            {
                m_pOwner.PlayFx(m_buffInfo.EndFX, false);
            }
            if (m_buffInfo.EndSound > 0)
            {
                m_pOwner.PlaySound(m_buffInfo.EndSound, false);
            }
        }

        //BUFF效果结束处理
        if (GetBuffType() == 251)
        {
            //蓄力状态
            if (m_pOwner == GOBManager.Instance.getMainPlayer() && InterfaceManager.Instance.mainUI != null)
            {
                InterfaceManager.Instance.mainUI.checkSkillState();
            }
        }
    }

    /// <summary>
    /// 效果是否释放
    /// </summary>
    /// <returns></returns>
    public bool isRelease()
    {
        return m_bRelease;
    }

    /// <summary>
    /// 执行
    /// </summary>
    public void _exec()
    {
        if (m_buffInfo == null || m_buffInfo.Effect == null)
        {
            return;
        }

        SkillEffect effect = new SkillEffect();
        // The effect is applied from the owner to the owner, not from m_pSource.
        effect.setEffect(m_pOwner, m_pOwner, m_buffInfo.Effect);
        effect.strParams = m_effValue.ToString();
        EffectManager.Instance.ExecEffect(effect);
        //结束，执行反向效果
        if (effect.strParams == Buff_Release)
        {
            _end();
        }
        else
        {
            // The effect writes back either the release sentinel or a new integer, and that
            // integer becomes the input for the next _exec.
            m_effValue = System.Convert.ToInt32(effect.strParams);
        }

        // Counted even on the run that ended the buff, because Recover relies on this count.
        m_iExecCount++;
    }

    /// <summary>
    /// 属性值恢复,有些效果是永久的(攻速，移速变化)
    /// eg:Effect_Type == 205 (即时操作对象属性)
    /// </summary>
    private void Recover()
    {
        // 由于只会计算人物属性, 子弹及其它GameObj无关
        if (m_buffInfo == null || m_buffInfo.Effect == null)
        {
            return;
        }

        if (m_buffInfo.Effect.Effect_Type != 205)
        {
            return;
        }
        // Undoes a type 205 change by running the same effect once per past execution with
        // effectParams[1] negated. For example, three executions of +10 are followed by three
        // executions of -10.
        for (int i = 0; i < m_iExecCount; ++i)
        {
            SkillEffect effect = new SkillEffect();
            effect.setEffect(m_pOwner, m_pOwner, m_buffInfo.Effect);
            effect.effectParams[1] = -effect.effectParams[1];
            EffectManager.Instance.ExecEffect(effect);
        }
    }

    /// <summary>
    /// 更新
    /// </summary>
    public void Update()
    {
        if (!m_bStart || m_bRelease)
        {
            return;
        }
        if (m_buffInfo == null)
        {
            return;
        }

        // Both timers use frame delta time: m_fPassTime measures total lifetime and
        // m_fIntervalPassTime holds the time not yet spent on executions.
        m_fPassTime += Time.deltaTime;
        m_fIntervalPassTime += Time.deltaTime;

        //不是单次执行
        if (m_buffInfo.TriggerType == 1)
        {
            float fIntervalTime = m_buffInfo.iIntervalTime / 1000.0f;
            // The loop catches up on missed ticks and keeps the remainder. With a 500 ms interval
            // and a 1.2 s frame, it runs twice and carries 0.2 s over, stopping once ExecCount
            // executions have run.
            while (m_fIntervalPassTime >= fIntervalTime && m_iExecCount < m_buffInfo.ExecCount)
            {
                m_fIntervalPassTime -= fIntervalTime;
                _exec();
            }
        }

        //效果结束
        if (m_buffInfo.iLeftTime >= 0 && m_fPassTime >= m_buffInfo.iLeftTime / 1000.0f)
        {
            _end();
        }
    }
}
