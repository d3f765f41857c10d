/*
 * Assigns a fixed integer to each message kind, and protobuf-net writes that integer on the wire
 * whenever a field of this enum type is serialized. Each member is an explicit number, so
 * declaration order never affects the encoding, and the numbers are neither contiguous nor sorted
 * in the source. Most stems appear twice, as an Rpt member and an Ntf member, with the Ntf member
 * one above the Rpt member. Some stems have only one of the two, and gaps in the numbering are
 * left unused. One member at 999 sits far above the real ids.
 */
using ProtoBuf;

namespace torvaro
{			
    /// <summary>
    /// The contract Name only sets the name protobuf-net uses for this enum in schemas. Every
    /// member sets its wire number twice, once as the ProtoEnum Value and once as the C# constant.
    /// Keep the two equal when adding or moving a member. C# accepts two members with the same
    /// number, but protobuf-net could then not tell them apart, so a new member needs a number no
    /// other member uses.
    /// </summary>
    [ProtoContract(Name=@"AsClMessageId")]
    public enum AsClMessageId
    {
            
      /// <summary>
      /// No member is 0, yet default(AsClMessageId) is 0, so an enum field that is never assigned
      /// holds a number with no name here. The pairing starts here: Rpt 1 with Ntf 2, then 3/4,
      /// 5/6, 7/8 and 9/10, each Rpt odd and its Ntf the next even number.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaLoginRpt", Value=1)]
      PID_CaLoginRpt = 1,
            
      [ProtoEnum(Name=@"PID_CaLoginNtf", Value=2)]
      PID_CaLoginNtf = 2,
            
      [ProtoEnum(Name=@"PID_CaLogoutRpt", Value=3)]
      PID_CaLogoutRpt = 3,
            
      [ProtoEnum(Name=@"PID_CaLogoutNtf", Value=4)]
      PID_CaLogoutNtf = 4,
            
      [ProtoEnum(Name=@"PID_CaCreateAccountRpt", Value=5)]
      PID_CaCreateAccountRpt = 5,
            
      [ProtoEnum(Name=@"PID_CaCreateAccountNtf", Value=6)]
      PID_CaCreateAccountNtf = 6,
            
      [ProtoEnum(Name=@"PID_CaCreateRoleRpt", Value=7)]
      PID_CaCreateRoleRpt = 7,
            
      [ProtoEnum(Name=@"PID_CaCreateRoleNtf", Value=8)]
      PID_CaCreateRoleNtf = 8,
            
      [ProtoEnum(Name=@"PID_CaCreateGeneralRpt", Value=9)]
      PID_CaCreateGeneralRpt = 9,
            
      [ProtoEnum(Name=@"PID_CaCreateGeneralNtf", Value=10)]
      PID_CaCreateGeneralNtf = 10,
            
      /// <summary>
      /// 11 and 12 are Ntf members with no Rpt partner, which ends the first run of odd/even pairs.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaBasicInfoNtf", Value=11)]
      PID_CaBasicInfoNtf = 11,
            
      [ProtoEnum(Name=@"PID_CaStartGameNtf", Value=12)]
      PID_CaStartGameNtf = 12,
            
      /// <summary>
      /// Numbering jumps from 12 to 31, leaving 13 through 30 unassigned. 31 and 32 are both Ntf
      /// members with no Rpt partner.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaHeartBeatNtf", Value=31)]
      PID_CaHeartBeatNtf = 31,
            
      [ProtoEnum(Name=@"PID_CaUpdatePlayerFlagNtf", Value=32)]
      PID_CaUpdatePlayerFlagNtf = 32,
            
      /// <summary>
      /// Chat is the only stem whose two members are not one apart. The Rpt member is 35 and is
      /// declared before its Ntf at 33. Code that took Rpt + 1 to find the matching Ntf would get
      /// 36, which is PID_CaLostPacketRpt.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaChatRpt", Value=35)]
      PID_CaChatRpt = 35,
            
      [ProtoEnum(Name=@"PID_CaChatNtf", Value=33)]
      PID_CaChatNtf = 33,
            
      /// <summary>
      /// 34 has no Rpt partner and fills the slot between the Chat Ntf (33) and the Chat Rpt (35).
      /// </summary>
      [ProtoEnum(Name=@"PID_CaWaitInLineNtf", Value=34)]
      PID_CaWaitInLineNtf = 34,
            
      /// <summary>
      /// 36 and 37 are Rpt members with no Ntf partner. Nothing from 38 to 100 is assigned.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaLostPacketRpt", Value=36)]
      PID_CaLostPacketRpt = 36,
            
      [ProtoEnum(Name=@"PID_CaAccountStateRpt", Value=37)]
      PID_CaAccountStateRpt = 37,
            
      /// <summary>
      /// A new block starts at 101. Members 101 through 106 are all Ntf with no Rpt partner.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaUpdateItemNtf", Value=101)]
      PID_CaUpdateItemNtf = 101,
            
      [ProtoEnum(Name=@"PID_CaUpdateLevelNtf", Value=102)]
      PID_CaUpdateLevelNtf = 102,
            
      [ProtoEnum(Name=@"PID_CaUpdateMoneyNtf", Value=103)]
      PID_CaUpdateMoneyNtf = 103,
            
      [ProtoEnum(Name=@"PID_CaUpdateYuanbaoNtf", Value=104)]
      PID_CaUpdateYuanbaoNtf = 104,
            
      [ProtoEnum(Name=@"PID_CaUpdateExpNtf", Value=105)]
      PID_CaUpdateExpNtf = 105,
            
      [ProtoEnum(Name=@"PID_CaUpdateVipLevelNtf", Value=106)]
      PID_CaUpdateVipLevelNtf = 106,
            
      /// <summary>
      /// 107 is never assigned, so this member follows 106 with a gap of one.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaUpdateGeneralNtf", Value=108)]
      PID_CaUpdateGeneralNtf = 108,
            
      /// <summary>
      /// 109 is a Rpt member with no Ntf partner, and 110 after it is an Ntf with no Rpt partner.
      /// From 111, odd Rpt / even Ntf pairs run without a break up to 160.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaSaveCustomDataRpt", Value=109)]
      PID_CaSaveCustomDataRpt = 109,
            
      [ProtoEnum(Name=@"PID_CaUpdateTiantiRankNtf", Value=110)]
      PID_CaUpdateTiantiRankNtf = 110,
            
      /// <summary>
      /// The pairs from 111 to 160 keep the rule of odd Rpt and next even Ntf. For example,
      /// PID_CaEquipWeaponRpt 123 pairs with PID_CaEquipWeaponNtf 124.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaEnterRegionalRpt", Value=111)]
      PID_CaEnterRegionalRpt = 111,
            
      [ProtoEnum(Name=@"PID_CaEnterRegionalNtf", Value=112)]
      PID_CaEnterRegionalNtf = 112,
            
      [ProtoEnum(Name=@"PID_CaChallengeBossRpt", Value=113)]
      PID_CaChallengeBossRpt = 113,
            
      [ProtoEnum(Name=@"PID_CaChallengeBossNtf", Value=114)]
      PID_CaChallengeBossNtf = 114,
            
      [ProtoEnum(Name=@"PID_CaEquipGeneralRpt", Value=115)]
      PID_CaEquipGeneralRpt = 115,
            
      [ProtoEnum(Name=@"PID_CaEquipGeneralNtf", Value=116)]
      PID_CaEquipGeneralNtf = 116,
            
      [ProtoEnum(Name=@"PID_CaUnequipGeneralRpt", Value=117)]
      PID_CaUnequipGeneralRpt = 117,
            
      [ProtoEnum(Name=@"PID_CaUnequipGeneralNtf", Value=118)]
      PID_CaUnequipGeneralNtf = 118,
            
      [ProtoEnum(Name=@"PID_CaEquipSoldierRpt", Value=119)]
      PID_CaEquipSoldierRpt = 119,
            
      [ProtoEnum(Name=@"PID_CaEquipSoldierNtf", Value=120)]
      PID_CaEquipSoldierNtf = 120,
            
      [ProtoEnum(Name=@"PID_CaEquipFormationRpt", Value=121)]
      PID_CaEquipFormationRpt = 121,
            
      [ProtoEnum(Name=@"PID_CaEquipFormationNtf", Value=122)]
      PID_CaEquipFormationNtf = 122,
            
      [ProtoEnum(Name=@"PID_CaEquipWeaponRpt", Value=123)]
      PID_CaEquipWeaponRpt = 123,
            
      [ProtoEnum(Name=@"PID_CaEquipWeaponNtf", Value=124)]
      PID_CaEquipWeaponNtf = 124,
            
      [ProtoEnum(Name=@"PID_CaUnequipWeaponRpt", Value=125)]
      PID_CaUnequipWeaponRpt = 125,
            
      [ProtoEnum(Name=@"PID_CaUnequipWeaponNtf", Value=126)]
      PID_CaUnequipWeaponNtf = 126,
            
      [ProtoEnum(Name=@"PID_CaEquipMountRpt", Value=127)]
      PID_CaEquipMountRpt = 127,
            
      [ProtoEnum(Name=@"PID_CaEquipMountNtf", Value=128)]
      PID_CaEquipMountNtf = 128,
            
      [ProtoEnum(Name=@"PID_CaUnequipMountRpt", Value=129)]
      PID_CaUnequipMountRpt = 129,
            
      [ProtoEnum(Name=@"PID_CaUnequipMountNtf", Value=130)]
      PID_CaUnequipMountNtf = 130,
            
      [ProtoEnum(Name=@"PID_CaEquipMoloBookRpt", Value=131)]
      PID_CaEquipMoloBookRpt = 131,
            
      [ProtoEnum(Name=@"PID_CaEquipMoloBookNtf", Value=132)]
      PID_CaEquipMoloBookNtf = 132,
            
      [ProtoEnum(Name=@"PID_CaUnequipMoloBookRpt", Value=133)]
      PID_CaUnequipMoloBookRpt = 133,
            
      [ProtoEnum(Name=@"PID_CaUnequipMoloBookNtf", Value=134)]
      PID_CaUnequipMoloBookNtf = 134,
            
      [ProtoEnum(Name=@"PID_CaUpgradeGeneralRpt", Value=135)]
      PID_CaUpgradeGeneralRpt = 135,
            
      [ProtoEnum(Name=@"PID_CaUpgradeGeneralNtf", Value=136)]
      PID_CaUpgradeGeneralNtf = 136,
            
      [ProtoEnum(Name=@"PID_CaUpgradeSkillRpt", Value=137)]
      PID_CaUpgradeSkillRpt = 137,
            
      [ProtoEnum(Name=@"PID_CaUpgradeSkillNtf", Value=138)]
      PID_CaUpgradeSkillNtf = 138,
            
      [ProtoEnum(Name=@"PID_CaUpgradeSoldierRpt", Value=139)]
      PID_CaUpgradeSoldierRpt = 139,
            
      [ProtoEnum(Name=@"PID_CaUpgradeSoldierNtf", Value=140)]
      PID_CaUpgradeSoldierNtf = 140,
            
      [ProtoEnum(Name=@"PID_CaUpgradeFormationRpt", Value=141)]
      PID_CaUpgradeFormationRpt = 141,
            
      [ProtoEnum(Name=@"PID_CaUpgradeFormationNtf", Value=142)]
      PID_CaUpgradeFormationNtf = 142,
            
      [ProtoEnum(Name=@"PID_CaUpgradeWeaponRpt", Value=143)]
      PID_CaUpgradeWeaponRpt = 143,
            
      [ProtoEnum(Name=@"PID_CaUpgradeWeaponNtf", Value=144)]
      PID_CaUpgradeWeaponNtf = 144,
            
      [ProtoEnum(Name=@"PID_CaUpgradeMountRpt", Value=145)]
      PID_CaUpgradeMountRpt = 145,
            
      [ProtoEnum(Name=@"PID_CaUpgradeMountNtf", Value=146)]
      PID_CaUpgradeMountNtf = 146,
            
      [ProtoEnum(Name=@"PID_CaUpgradeMoloBookRpt", Value=147)]
      PID_CaUpgradeMoloBookRpt = 147,
            
      [ProtoEnum(Name=@"PID_CaUpgradeMoloBookNtf", Value=148)]
      PID_CaUpgradeMoloBookNtf = 148,
            
      /// <summary>
      /// 149/150 follows the same pattern as the rest of this run: the Rpt is odd and its Ntf is
      /// the next number.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaComposeItemRpt", Value=149)]
      PID_CaComposeItemRpt = 149,
            
      [ProtoEnum(Name=@"PID_CaComposeItemNtf", Value=150)]
      PID_CaComposeItemNtf = 150,
            
      [ProtoEnum(Name=@"PID_CaGeneralAddStarRpt", Value=151)]
      PID_CaGeneralAddStarRpt = 151,
            
      [ProtoEnum(Name=@"PID_CaGeneralAddStarNtf", Value=152)]
      PID_CaGeneralAddStarNtf = 152,
            
      [ProtoEnum(Name=@"PID_CaSellGeneralRpt", Value=153)]
      PID_CaSellGeneralRpt = 153,
            
      [ProtoEnum(Name=@"PID_CaSellGeneralNtf", Value=154)]
      PID_CaSellGeneralNtf = 154,
            
      [ProtoEnum(Name=@"PID_CaBuyShopItemRpt", Value=155)]
      PID_CaBuyShopItemRpt = 155,
            
      [ProtoEnum(Name=@"PID_CaBuyShopItemNtf", Value=156)]
      PID_CaBuyShopItemNtf = 156,
            
      [ProtoEnum(Name=@"PID_CaDrawCardRpt", Value=157)]
      PID_CaDrawCardRpt = 157,
            
      [ProtoEnum(Name=@"PID_CaDrawCardNtf", Value=158)]
      PID_CaDrawCardNtf = 158,
            
      [ProtoEnum(Name=@"PID_CaDrawCardInfoRpt", Value=159)]
      PID_CaDrawCardInfoRpt = 159,
            
      [ProtoEnum(Name=@"PID_CaDrawCardInfoNtf", Value=160)]
      PID_CaDrawCardInfoNtf = 160,
            
      /// <summary>
      /// 161 through 164 are four Ntf members in a row with no Rpt partners. The next pair starts
      /// at 165, which is odd again.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaUpdateActionPointNtf", Value=161)]
      PID_CaUpdateActionPointNtf = 161,
            
      [ProtoEnum(Name=@"PID_CaUpdateCrystalNtf", Value=162)]
      PID_CaUpdateCrystalNtf = 162,
            
      [ProtoEnum(Name=@"PID_CaUpdateFriendshipNtf", Value=163)]
      PID_CaUpdateFriendshipNtf = 163,
            
      [ProtoEnum(Name=@"PID_CaUpdateExploitNtf", Value=164)]
      PID_CaUpdateExploitNtf = 164,
            
      [ProtoEnum(Name=@"PID_CaChallengeRegionalRpt", Value=165)]
      PID_CaChallengeRegionalRpt = 165,
            
      [ProtoEnum(Name=@"PID_CaChallengeRegionalNtf", Value=166)]
      PID_CaChallengeRegionalNtf = 166,
            
      /// <summary>
      /// 167/168 and 169/170 continue the odd Rpt pairs. 171 and 172 are left unassigned.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaRefreshPiecesOwnerListRpt", Value=167)]
      PID_CaRefreshPiecesOwnerListRpt = 167,
            
      [ProtoEnum(Name=@"PID_CaRefreshPiecesOwnerListNtf", Value=168)]
      PID_CaRefreshPiecesOwnerListNtf = 168,
            
      [ProtoEnum(Name=@"PID_CaChallengePiecesOwnerRpt", Value=169)]
      PID_CaChallengePiecesOwnerRpt = 169,
            
      [ProtoEnum(Name=@"PID_CaChallengePiecesOwnerNtf", Value=170)]
      PID_CaChallengePiecesOwnerNtf = 170,
            
      /// <summary>
      /// 173 is a single Ntf. Because of it the next pairs start on even numbers: 174/175, 176/177
      /// and 178/179. The rule that the Ntf is one above the Rpt still holds, but the Rpt is no
      /// longer odd.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaAddPiecesChallengerNtf", Value=173)]
      PID_CaAddPiecesChallengerNtf = 173,
            
      [ProtoEnum(Name=@"PID_CaUpgradeManorRpt", Value=174)]
      PID_CaUpgradeManorRpt = 174,
            
      [ProtoEnum(Name=@"PID_CaUpgradeManorNtf", Value=175)]
      PID_CaUpgradeManorNtf = 175,
            
      [ProtoEnum(Name=@"PID_CaReapManorRpt", Value=176)]
      PID_CaReapManorRpt = 176,
            
      [ProtoEnum(Name=@"PID_CaReapManorNtf", Value=177)]
      PID_CaReapManorNtf = 177,
            
      [ProtoEnum(Name=@"PID_CaSetManorGeneralRpt", Value=178)]
      PID_CaSetManorGeneralRpt = 178,
            
      [ProtoEnum(Name=@"PID_CaSetManorGeneralNtf", Value=179)]
      PID_CaSetManorGeneralNtf = 179,
            
      /// <summary>
      /// 180 is a single Ntf. The following pairs, 181/182 and 183/184, are back to an odd Rpt.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaUpdateManorNtf", Value=180)]
      PID_CaUpdateManorNtf = 180,
            
      [ProtoEnum(Name=@"PID_CaRefreshManorsOwnerListRpt", Value=181)]
      PID_CaRefreshManorsOwnerListRpt = 181,
            
      [ProtoEnum(Name=@"PID_CaRefreshManorsOwnerListNtf", Value=182)]
      PID_CaRefreshManorsOwnerListNtf = 182,
            
      [ProtoEnum(Name=@"PID_CaChallengeManorsOwnerRpt", Value=183)]
      PID_CaChallengeManorsOwnerRpt = 183,
            
      [ProtoEnum(Name=@"PID_CaChallengeManorsOwnerNtf", Value=184)]
      PID_CaChallengeManorsOwnerNtf = 184,
            
      /// <summary>
      /// 185 and 186 are never assigned, and 187 is a single Ntf member.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaAddManorsChallengerNtf", Value=187)]
      PID_CaAddManorsChallengerNtf = 187,
            
      /// <summary>
      /// These members, 205/206 and then 209/210, are declared before 188 through 204, so reading
      /// the source in order does not give ascending numbers. 207 and 208 are not assigned anywhere
      /// in the enum.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaEnemyInfoRpt", Value=205)]
      PID_CaEnemyInfoRpt = 205,
            
      [ProtoEnum(Name=@"PID_CaEnemyInfoNtf", Value=206)]
      PID_CaEnemyInfoNtf = 206,
            
      [ProtoEnum(Name=@"PID_CaManorRevengeRpt", Value=209)]
      PID_CaManorRevengeRpt = 209,
            
      [ProtoEnum(Name=@"PID_CaManorRevengeNtf", Value=210)]
      PID_CaManorRevengeNtf = 210,
            
      /// <summary>
      /// 188 through 197 form five pairs, each with an even Rpt, for example 190/191. 198 through
      /// 200 are unassigned.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaFindFriendRpt", Value=188)]
      PID_CaFindFriendRpt = 188,
            
      [ProtoEnum(Name=@"PID_CaFindFriendNtf", Value=189)]
      PID_CaFindFriendNtf = 189,
            
      [ProtoEnum(Name=@"PID_CaAddFriendRpt", Value=190)]
      PID_CaAddFriendRpt = 190,
            
      [ProtoEnum(Name=@"PID_CaAddFriendNtf", Value=191)]
      PID_CaAddFriendNtf = 191,
            
      [ProtoEnum(Name=@"PID_CaDelFriendRpt", Value=192)]
      PID_CaDelFriendRpt = 192,
            
      [ProtoEnum(Name=@"PID_CaDelFriendNtf", Value=193)]
      PID_CaDelFriendNtf = 193,
            
      [ProtoEnum(Name=@"PID_CaSendFlowerToFriendRpt", Value=194)]
      PID_CaSendFlowerToFriendRpt = 194,
            
      [ProtoEnum(Name=@"PID_CaSendFlowerToFriendNtf", Value=195)]
      PID_CaSendFlowerToFriendNtf = 195,
            
      [ProtoEnum(Name=@"PID_CaRecommendFriendsRpt", Value=196)]
      PID_CaRecommendFriendsRpt = 196,
            
      [ProtoEnum(Name=@"PID_CaRecommendFriendsNtf", Value=197)]
      PID_CaRecommendFriendsNtf = 197,
            
      /// <summary>
      /// 201/202 and 203/204 have odd Rpt members again and fill the numbers just below 205, which
      /// is declared above.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaAddEnemyRpt", Value=201)]
      PID_CaAddEnemyRpt = 201,
            
      [ProtoEnum(Name=@"PID_CaAddEnemyNtf", Value=202)]
      PID_CaAddEnemyNtf = 202,
            
      [ProtoEnum(Name=@"PID_CaDelEnemyRpt", Value=203)]
      PID_CaDelEnemyRpt = 203,
            
      [ProtoEnum(Name=@"PID_CaDelEnemyNtf", Value=204)]
      PID_CaDelEnemyNtf = 204,
            
      /// <summary>
      /// 211 continues directly after the 209/210 pair declared earlier. From here, odd Rpt / even
      /// Ntf pairs run to 226.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaGeneralQuickAddStarRpt", Value=211)]
      PID_CaGeneralQuickAddStarRpt = 211,
            
      [ProtoEnum(Name=@"PID_CaGeneralQuickAddStarNtf", Value=212)]
      PID_CaGeneralQuickAddStarNtf = 212,
            
      [ProtoEnum(Name=@"PID_CaGetAchievementRewardRpt", Value=213)]
      PID_CaGetAchievementRewardRpt = 213,
            
      [ProtoEnum(Name=@"PID_CaGetAchievementRewardNtf", Value=214)]
      PID_CaGetAchievementRewardNtf = 214,
            
      [ProtoEnum(Name=@"PID_CaRefreshQunyingPlayerListRpt", Value=215)]
      PID_CaRefreshQunyingPlayerListRpt = 215,
            
      [ProtoEnum(Name=@"PID_CaRefreshQunyingPlayerListNtf", Value=216)]
      PID_CaRefreshQunyingPlayerListNtf = 216,
            
      [ProtoEnum(Name=@"PID_CaChallengeQunyingPlayerRpt", Value=217)]
      PID_CaChallengeQunyingPlayerRpt = 217,
            
      [ProtoEnum(Name=@"PID_CaChallengeQunyingPlayerNtf", Value=218)]
      PID_CaChallengeQunyingPlayerNtf = 218,
            
      [ProtoEnum(Name=@"PID_CaBuyQunyingPvpCountRpt", Value=219)]
      PID_CaBuyQunyingPvpCountRpt = 219,
            
      [ProtoEnum(Name=@"PID_CaBuyQunyingPvpCountNtf", Value=220)]
      PID_CaBuyQunyingPvpCountNtf = 220,
            
      [ProtoEnum(Name=@"PID_CaEquipAssistantRpt", Value=221)]
      PID_CaEquipAssistantRpt = 221,
            
      [ProtoEnum(Name=@"PID_CaEquipAssistantNtf", Value=222)]
      PID_CaEquipAssistantNtf = 222,
            
      [ProtoEnum(Name=@"PID_CaUnequipAssistantRpt", Value=223)]
      PID_CaUnequipAssistantRpt = 223,
            
      [ProtoEnum(Name=@"PID_CaUnequipAssistantNtf", Value=224)]
      PID_CaUnequipAssistantNtf = 224,
            
      /// <summary>
      /// 225/226 is followed by a gap: 227 and 228 are unassigned, and the next pair starts at 229.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaRefreshTiantiPlayerListRpt", Value=225)]
      PID_CaRefreshTiantiPlayerListRpt = 225,
            
      [ProtoEnum(Name=@"PID_CaRefreshTiantiPlayerListNtf", Value=226)]
      PID_CaRefreshTiantiPlayerListNtf = 226,
            
      [ProtoEnum(Name=@"PID_CaGetTiantiRewardRpt", Value=229)]
      PID_CaGetTiantiRewardRpt = 229,
            
      [ProtoEnum(Name=@"PID_CaGetTiantiRewardNtf", Value=230)]
      PID_CaGetTiantiRewardNtf = 230,
            
      [ProtoEnum(Name=@"PID_CaBuyVipChestRpt", Value=231)]
      PID_CaBuyVipChestRpt = 231,
            
      [ProtoEnum(Name=@"PID_CaBuyVipChestNtf", Value=232)]
      PID_CaBuyVipChestNtf = 232,
            
      [ProtoEnum(Name=@"PID_CaBuyActionPointRpt", Value=233)]
      PID_CaBuyActionPointRpt = 233,
            
      [ProtoEnum(Name=@"PID_CaBuyActionPointNtf", Value=234)]
      PID_CaBuyActionPointNtf = 234,
            
      /// <summary>
      /// 235 is a single Ntf. That makes the next pair 236/237 start on an even Rpt, and 238 is
      /// another single Ntf.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaContinueLoginInfoNtf", Value=235)]
      PID_CaContinueLoginInfoNtf = 235,
            
      [ProtoEnum(Name=@"PID_CaGetLoginRewardRpt", Value=236)]
      PID_CaGetLoginRewardRpt = 236,
            
      [ProtoEnum(Name=@"PID_CaGetLoginRewardNtf", Value=237)]
      PID_CaGetLoginRewardNtf = 237,
            
      [ProtoEnum(Name=@"PID_CaLeftLoginRewardsNtf", Value=238)]
      PID_CaLeftLoginRewardsNtf = 238,
            
      /// <summary>
      /// From 239 the pairs are odd Rpt again, for example 241/242.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaActivityZhaoyunRpt", Value=239)]
      PID_CaActivityZhaoyunRpt = 239,
            
      [ProtoEnum(Name=@"PID_CaActivityZhaoyunNtf", Value=240)]
      PID_CaActivityZhaoyunNtf = 240,
            
      [ProtoEnum(Name=@"PID_CaActivityZhaoyunRewardRpt", Value=241)]
      PID_CaActivityZhaoyunRewardRpt = 241,
            
      [ProtoEnum(Name=@"PID_CaActivityZhaoyunRewardNtf", Value=242)]
      PID_CaActivityZhaoyunRewardNtf = 242,
            
      [ProtoEnum(Name=@"PID_CaActivityMenghuoRpt", Value=243)]
      PID_CaActivityMenghuoRpt = 243,
            
      [ProtoEnum(Name=@"PID_CaActivityMenghuoNtf", Value=244)]
      PID_CaActivityMenghuoNtf = 244,
            
      [ProtoEnum(Name=@"PID_CaActivityMenghuoRewardRpt", Value=245)]
      PID_CaActivityMenghuoRewardRpt = 245,
            
      [ProtoEnum(Name=@"PID_CaActivityMenghuoRewardNtf", Value=246)]
      PID_CaActivityMenghuoRewardNtf = 246,
            
      [ProtoEnum(Name=@"PID_CaActivityDongzhuoRpt", Value=247)]
      PID_CaActivityDongzhuoRpt = 247,
            
      [ProtoEnum(Name=@"PID_CaActivityDongzhuoNtf", Value=248)]
      PID_CaActivityDongzhuoNtf = 248,
            
      /// <summary>
      /// 249 and 250 are two Ntf members with no Rpt partner. Both come right after the 247/248
      /// pair.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaActivityDongzhuoResultNtf", Value=249)]
      PID_CaActivityDongzhuoResultNtf = 249,
            
      [ProtoEnum(Name=@"PID_CaActivityDongzhuoInfoNtf", Value=250)]
      PID_CaActivityDongzhuoInfoNtf = 250,
            
      /// <summary>
      /// 251 and 252 are single Ntf members. The 253/254 pair that follows starts on an odd Rpt.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaMailListNtf", Value=251)]
      PID_CaMailListNtf = 251,
            
      [ProtoEnum(Name=@"PID_CaNewMailNtf", Value=252)]
      PID_CaNewMailNtf = 252,
            
      [ProtoEnum(Name=@"PID_CaReadMailRpt", Value=253)]
      PID_CaReadMailRpt = 253,
            
      [ProtoEnum(Name=@"PID_CaReadMailNtf", Value=254)]
      PID_CaReadMailNtf = 254,
            
      [ProtoEnum(Name=@"PID_CaActivityGuanyuRpt", Value=255)]
      PID_CaActivityGuanyuRpt = 255,
            
      [ProtoEnum(Name=@"PID_CaActivityGuanyuNtf", Value=256)]
      PID_CaActivityGuanyuNtf = 256,
            
      /// <summary>
      /// These two members are 271/272 but are declared before 257 through 270. The same stem's
      /// first pair is 255/256, so the pair numbers for one stem need not be adjacent.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaActivityGuanyuRewardRpt", Value=271)]
      PID_CaActivityGuanyuRewardRpt = 271,
            
      [ProtoEnum(Name=@"PID_CaActivityGuanyuRewardNtf", Value=272)]
      PID_CaActivityGuanyuRewardNtf = 272,
            
      /// <summary>
      /// Numbering drops back from 272 to 257 here and rises to 270 across the next seven pairs.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaActivityTaoyuanRpt", Value=257)]
      PID_CaActivityTaoyuanRpt = 257,
            
      [ProtoEnum(Name=@"PID_CaActivityTaoyuanNtf", Value=258)]
      PID_CaActivityTaoyuanNtf = 258,
            
      [ProtoEnum(Name=@"PID_CaActivityTaoyuanRewardRpt", Value=259)]
      PID_CaActivityTaoyuanRewardRpt = 259,
            
      [ProtoEnum(Name=@"PID_CaActivityTaoyuanRewardNtf", Value=260)]
      PID_CaActivityTaoyuanRewardNtf = 260,
            
      [ProtoEnum(Name=@"PID_CaActivityBaozouRpt", Value=261)]
      PID_CaActivityBaozouRpt = 261,
            
      [ProtoEnum(Name=@"PID_CaActivityBaozouNtf", Value=262)]
      PID_CaActivityBaozouNtf = 262,
            
      [ProtoEnum(Name=@"PID_CaActivityBaozouStartRpt", Value=263)]
      PID_CaActivityBaozouStartRpt = 263,
            
      [ProtoEnum(Name=@"PID_CaActivityBaozouStartNtf", Value=264)]
      PID_CaActivityBaozouStartNtf = 264,
            
      [ProtoEnum(Name=@"PID_CaActivityBaozouAttrRewardRpt", Value=265)]
      PID_CaActivityBaozouAttrRewardRpt = 265,
            
      [ProtoEnum(Name=@"PID_CaActivityBaozouAttrRewardNtf", Value=266)]
      PID_CaActivityBaozouAttrRewardNtf = 266,
            
      [ProtoEnum(Name=@"PID_CaActivityBaozouRankingsRpt", Value=267)]
      PID_CaActivityBaozouRankingsRpt = 267,
            
      [ProtoEnum(Name=@"PID_CaActivityBaozouRankingsNtf", Value=268)]
      PID_CaActivityBaozouRankingsNtf = 268,
            
      [ProtoEnum(Name=@"PID_CaActivityFirstRechargeRpt", Value=269)]
      PID_CaActivityFirstRechargeRpt = 269,
            
      [ProtoEnum(Name=@"PID_CaActivityFirstRechargeNtf", Value=270)]
      PID_CaActivityFirstRechargeNtf = 270,
            
      /// <summary>
      /// 273/274 follows 269/270 because 271 and 272 were already taken by the pair declared above.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaActivityFirstRechargeRewardRpt", Value=273)]
      PID_CaActivityFirstRechargeRewardRpt = 273,
            
      [ProtoEnum(Name=@"PID_CaActivityFirstRechargeRewardNtf", Value=274)]
      PID_CaActivityFirstRechargeRewardNtf = 274,
            
      [ProtoEnum(Name=@"PID_CaActivityTotalRechargeRpt", Value=275)]
      PID_CaActivityTotalRechargeRpt = 275,
            
      [ProtoEnum(Name=@"PID_CaActivityTotalRechargeNtf", Value=276)]
      PID_CaActivityTotalRechargeNtf = 276,
            
      [ProtoEnum(Name=@"PID_CaActivityTotalRechargeRewardRpt", Value=277)]
      PID_CaActivityTotalRechargeRewardRpt = 277,
            
      [ProtoEnum(Name=@"PID_CaActivityTotalRechargeRewardNtf", Value=278)]
      PID_CaActivityTotalRechargeRewardNtf = 278,
            
      /// <summary>
      /// 279 is a single Ntf, so the next pair 280/281 and then 282/283 start on even Rpt members.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaUpdateTigerTallyNtf", Value=279)]
      PID_CaUpdateTigerTallyNtf = 279,
            
      [ProtoEnum(Name=@"PID_CaBuyTigerTallyRpt", Value=280)]
      PID_CaBuyTigerTallyRpt = 280,
            
      [ProtoEnum(Name=@"PID_CaBuyTigerTallyNtf", Value=281)]
      PID_CaBuyTigerTallyNtf = 281,
            
      [ProtoEnum(Name=@"PID_CaDrawMultiCardsRpt", Value=282)]
      PID_CaDrawMultiCardsRpt = 282,
            
      [ProtoEnum(Name=@"PID_CaDrawMultiCardsNtf", Value=283)]
      PID_CaDrawMultiCardsNtf = 283,
            
      /// <summary>
      /// 284 is a single Ntf. The next pair, 285/286, starts on an odd Rpt.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaUpdateManorSaveTimeNtf", Value=284)]
      PID_CaUpdateManorSaveTimeNtf = 284,
            
      [ProtoEnum(Name=@"PID_CaTiantiPlayerDetailInfoRpt", Value=285)]
      PID_CaTiantiPlayerDetailInfoRpt = 285,
            
      [ProtoEnum(Name=@"PID_CaTiantiPlayerDetailInfoNtf", Value=286)]
      PID_CaTiantiPlayerDetailInfoNtf = 286,
            
      [ProtoEnum(Name=@"PID_CaChallengeTiantiPlayerRpt", Value=287)]
      PID_CaChallengeTiantiPlayerRpt = 287,
            
      [ProtoEnum(Name=@"PID_CaChallengeTiantiPlayerNtf", Value=288)]
      PID_CaChallengeTiantiPlayerNtf = 288,
            
      /// <summary>
      /// 289 is a Rpt member with no Ntf, and 290 is an Ntf with no Rpt.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaSetGeneralOrderRpt", Value=289)]
      PID_CaSetGeneralOrderRpt = 289,
            
      [ProtoEnum(Name=@"PID_CaUpdatePlayerBattleDataNtf", Value=290)]
      PID_CaUpdatePlayerBattleDataNtf = 290,
            
      [ProtoEnum(Name=@"PID_CaActivityYiQiDangXianRpt", Value=291)]
      PID_CaActivityYiQiDangXianRpt = 291,
            
      [ProtoEnum(Name=@"PID_CaActivityYiQiDangXianNtf", Value=292)]
      PID_CaActivityYiQiDangXianNtf = 292,
            
      [ProtoEnum(Name=@"PID_CaActivityYiQiDangXianRewardRpt", Value=293)]
      PID_CaActivityYiQiDangXianRewardRpt = 293,
            
      [ProtoEnum(Name=@"PID_CaActivityYiQiDangXianRewardNtf", Value=294)]
      PID_CaActivityYiQiDangXianRewardNtf = 294,
            
      /// <summary>
      /// 295/296 is the highest-numbered pair. 296 is the largest member value apart from the 999
      /// entry, and 297 through 998 are unassigned.
      /// </summary>
      [ProtoEnum(Name=@"PID_CaRedeemCodeRpt", Value=295)]
      PID_CaRedeemCodeRpt = 295,
            
      [ProtoEnum(Name=@"PID_CaRedeemCodeNtf", Value=296)]
      PID_CaRedeemCodeNtf = 296,
            
      /// <summary>
      /// At 999 this member is above every other value, which currently end at 296. Any new member
      /// numbered below 999 keeps it the largest. Because the enum has no trailing comma after it,
      /// a new member added after it needs a comma first.
      /// </summary>
      [ProtoEnum(Name=@"PID_MAX_MESSAGE_ID_AS_CL", Value=999)]
      PID_MAX_MESSAGE_ID_AS_CL = 999
    }
  
}
