/// <summary>
/// Replays a PVP battle the server decided: the result is forced (resoult: 0 win, 1 loss, 2 loss
/// by timeout) and the rolls come from the server's seed, one sequence a side.
/// </summary>
public class BattleSimulator
{
    static BattleSimulator instance = null;
    public static BattleSimulator Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new BattleSimulator();
            }
            return instance;
        }
    }

    int m_resoult;
    uint[] m_random = new uint[2];
    int m_attacker;
    SimplePlayerInfo m_battleTarget;

    public int resoult
    {
        get { return m_resoult; }
    }

    public void Init()
    {
        m_battleTarget = null;
        SetSimulation(0, 0);
    }

    public void SetSimulation(int resoult, int seed)
    {
        m_resoult = resoult;
        m_random[0] = (uint)seed;
        m_random[1] = (uint)seed ^ 0x9E3779B9;
        m_attacker = 0;
    }

    // Rolls are drawn only when asked for, so the replay does not depend on the frame rate.
    public void Update()
    {
    }

    public void SetBattleTarget(SimplePlayerInfo target)
    {
        m_battleTarget = target;
    }

    public SimplePlayerInfo GetBattleTarget()
    {
        return m_battleTarget;
    }

    public void SwitchAttacker()
    {
        m_attacker = 1 - m_attacker;
    }

    /// <summary>
    /// 1 to 100, like the Random.Range(1, 101) it stands in for.
    /// </summary>
    public int GetRandom()
    {
        m_random[m_attacker] = m_random[m_attacker] * 1103515245 + 12345;
        return (int)((m_random[m_attacker] >> 16) & 0x7FFF) % 100 + 1;
    }
}
