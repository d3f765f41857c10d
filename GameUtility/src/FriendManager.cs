using System.Collections.Generic;
using torvaro;
using GameUtility;

/// <summary>
/// Friends, enemies, the players who fought the manor or the military books, and the helper chosen
/// for the next battle. Init must run first, because the lists are made there.
/// </summary>
public class FriendManager
{
    static FriendManager instance = null;
    public static FriendManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new FriendManager();
            }
            return instance;
        }
    }

    List<SimpleFriendInfo> m_friendList;
    List<SimpleFriendInfo> m_enemyList;
    // One entry per fight, newest last; the same player can appear more than once.
    List<ManorFightPlayerInfo> m_manorFightList;
    List<MiniBookFightPlayerInfo> m_miliBookFightList;

    Reinforcements m_reinforcements;
    bool m_bReinforcementsSkillUsed;

    public bool Init()
    {
        m_friendList = new List<SimpleFriendInfo>();
        m_enemyList = new List<SimpleFriendInfo>();
        m_manorFightList = new List<ManorFightPlayerInfo>();
        m_miliBookFightList = new List<MiniBookFightPlayerInfo>();
        setReinforcements(null);
        return true;
    }

    #region 好友

    /// <summary>
    /// A name is kept once: adding it again replaces the old entry.
    /// </summary>
    public void addFriend(SimpleFriendInfo info)
    {
        removeFriend(info.Name);
        m_friendList.Add(info);
    }

    public void addFriend(FriendSavedData data)
    {
        SimpleFriendInfo info = new SimpleFriendInfo();
        info.Name = Util.ToUTF8(data.name);
        info.Level = data.level;
        info.last_flower_time = data.last_send_flower_time;
        info.type = FriendTypes.friend;
        addFriend(info);
    }

    public void removeFriend(string name)
    {
        SimpleFriendInfo info = m_friendList.Find(f => f.Name == name);
        if (info != null)
            m_friendList.Remove(info);
    }

    public void clearFriendPlayer()
    {
        m_friendList.Clear();
    }

    public List<SimpleFriendInfo> getFriendList()
    {
        return m_friendList;
    }

    public int getFriendCount()
    {
        return m_friendList.Count;
    }

    #endregion

    #region 仇人

    public void addEnemyPlayer(SimpleFriendInfo info)
    {
        removeEnemyPlayer(info.Name);
        m_enemyList.Add(info);
    }

    public void addEnemyPlayer(EnemySavedData data)
    {
        SimpleFriendInfo info = new SimpleFriendInfo();
        info.Name = Util.ToUTF8(data.name);
        info.Level = data.level;
        info.type = FriendTypes.enemy;
        addEnemyPlayer(info);
    }

    public void removeEnemyPlayer(string name)
    {
        SimpleFriendInfo info = getEnemyPlayer(name);
        if (info != null)
            m_enemyList.Remove(info);
    }

    public void clearEnemyPlayer()
    {
        m_enemyList.Clear();
    }

    public SimpleFriendInfo getEnemyPlayer(string name)
    {
        return m_enemyList.Find(f => f.Name == name);
    }

    public List<SimpleFriendInfo> getEnemyPlayerList()
    {
        return m_enemyList;
    }

    #endregion

    #region 庄园掠夺者

    static ManorFightPlayerInfo toManorFightPlayer(ManorRobberSavedData data)
    {
        ManorFightPlayerInfo info = new ManorFightPlayerInfo();
        info.Name = Util.ToUTF8(data.name);
        info.Level = data.level;
        info.bSucceed = data.is_success;
        info.gold = data.gold;
        info.fightTime = data.fight_time;
        return info;
    }

    public void addManorFightPlayer(ManorRobberSavedData data)
    {
        m_manorFightList.Add(toManorFightPlayer(data));
    }

    /// <summary>
    /// A new fight by a player already listed replaces that player's entry.
    /// </summary>
    public void updateManorFightPlayer(ManorRobberSavedData data)
    {
        ManorFightPlayerInfo info = toManorFightPlayer(data);
        ManorFightPlayerInfo old = getManorFightPlayer(info.Name);
        if (old != null)
            m_manorFightList.Remove(old);
        m_manorFightList.Add(info);
    }

    public void clearManorFightPlayer()
    {
        m_manorFightList.Clear();
    }

    public ManorFightPlayerInfo getManorFightPlayer(string name)
    {
        return m_manorFightList.Find(f => f.Name == name);
    }

    public List<ManorFightPlayerInfo> getManorFightPlayerList()
    {
        return m_manorFightList;
    }

    #endregion

    #region 兵书掠夺者

    static MiniBookFightPlayerInfo toMiliBookFightPlayer(PieceRobberSavedData data)
    {
        MiniBookFightPlayerInfo info = new MiniBookFightPlayerInfo();
        info.Name = Util.ToUTF8(data.name);
        info.Level = data.level;
        info.bSucceed = data.is_success;
        info.itemID = data.item_id;
        info.fightTime = data.fight_time;
        return info;
    }

    public void addMiliBookFightPlayer(PieceRobberSavedData data)
    {
        m_miliBookFightList.Add(toMiliBookFightPlayer(data));
    }

    public void updateMiliBookFightPlayer(PieceRobberSavedData data)
    {
        MiniBookFightPlayerInfo info = toMiliBookFightPlayer(data);
        MiniBookFightPlayerInfo old = getMiliBookFightPlayer(info.Name);
        if (old != null)
            m_miliBookFightList.Remove(old);
        m_miliBookFightList.Add(info);
    }

    public void clearMiliBookFightPlayer()
    {
        m_miliBookFightList.Clear();
    }

    public MiniBookFightPlayerInfo getMiliBookFightPlayer(string name)
    {
        return m_miliBookFightList.Find(f => f.Name == name);
    }

    public List<MiniBookFightPlayerInfo> getMiliBookFightPlayerList()
    {
        return m_miliBookFightList;
    }

    #endregion

    #region 援军

    /// <summary>
    /// The helper stays chosen after the battle, so the map screen can offer to befriend it.
    /// </summary>
    public void setReinforcements(Reinforcements rein)
    {
        m_reinforcements = rein;
        m_bReinforcementsSkillUsed = false;
    }

    public Reinforcements getReinforcements()
    {
        return m_reinforcements;
    }

    public void removeReinforcements()
    {
        setReinforcements(null);
    }

    /// <summary>
    /// The helper's general has walked onto the field: it uses its aid skill, once per helper.
    /// </summary>
    public void ReinforcementsArrived()
    {
        if (m_reinforcements == null || m_bReinforcementsSkillUsed)
            return;
        m_reinforcements.AidSkill();
    }

    /// <summary>
    /// Its skill is over; later arrivals of the same helper no longer cast it.
    /// </summary>
    public void ReinforcementsUseSkillEnd()
    {
        m_bReinforcementsSkillUsed = true;
    }

    #endregion
}
