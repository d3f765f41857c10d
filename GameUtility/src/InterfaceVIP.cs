/// <summary>
/// Declares lookups of VIP level data and introduction text, plus yes-or-no checks and ingot prices
/// for each purchasable or unlockable privilege.
/// </summary>
public interface InterfaceVIP
{
    string[] GetVIPIntroduction(int level);
    VipInfo Get(int level);
    int SBuyActionPointIngot();
    int SRaidsNormalPlotNum();
    int SRaidsElitePlotNum();
    bool SIsCanChallenge();
    int SBuyChallengeIngot();
    bool SIsCanLadder();
    int SBuyLadderIngot();
    bool SIsCanManorSnatch();
    int SBuyManorSnatchIngot();
    bool SIsCanMilibookSnatch();
    int SBuyMilibookSnatchIngot();
    bool SIsCanBuyVIPBox();
}
