/*
 * Enumerates player flag identifiers for protobuf-net, pairing each member with an explicit wire
 * number in its ProtoEnum attribute. The numbers are sparse, falling in the groups 1–6, 21–23,
 * 100, 120–126 and 137–139. No member has the value 0, so default(PlayerFlagId) holds an unnamed
 * value.
 */
namespace torvaro
{
    [ProtoBuf.ProtoContract(Name = @"PlayerFlagId")]
    public enum PlayerFlagId
    {
        /// <summary>
        /// Only the integer is serialized, so changing a Value changes how flags already sent or
        /// stored are read back. Keep each C# constant equal to its attribute Value.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = @"DFLAG_MOLOBOOK_PIECES_CHALLENGE_COUNT", Value = 1)]
        DFLAG_MOLOBOOK_PIECES_CHALLENGE_COUNT = 1,
        [ProtoBuf.ProtoEnum(Name = @"DFLAG_MANORS_CHALLENGE_COUNT", Value = 2)]
        DFLAG_MANORS_CHALLENGE_COUNT = 2,
        [ProtoBuf.ProtoEnum(Name = @"DFLAG_QUNYING_PVP_COUNT", Value = 3)]
        DFLAG_QUNYING_PVP_COUNT = 3,
        [ProtoBuf.ProtoEnum(Name = @"DFLAG_TIANTI_PVP_COUNT", Value = 4)]
        DFLAG_TIANTI_PVP_COUNT = 4,
        [ProtoBuf.ProtoEnum(Name = @"DBFLAG_ACTION", Value = 5)]
        DBFLAG_ACTION = 5,
        [ProtoBuf.ProtoEnum(Name = @"DFLAG_ACTION_POINT_BUY_COUNT", Value = 6)]
        DFLAG_ACTION_POINT_BUY_COUNT = 6,
        /// <summary>
        /// Numbers 7 through 20 are unassigned, so a new member can take one of them without
        /// clashing with an existing member.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = @"DFLAG_NORMAL_SAODANG_COUNT", Value = 21)]
        DFLAG_NORMAL_SAODANG_COUNT = 21,
        [ProtoBuf.ProtoEnum(Name = @"DFLAG_HARD_SAODANG_COUNT", Value = 22)]
        DFLAG_HARD_SAODANG_COUNT = 22,
        [ProtoBuf.ProtoEnum(Name = @"DFLAG_RANKING_YESTERDAY", Value = 23)]
        DFLAG_RANKING_YESTERDAY = 23,
        [ProtoBuf.ProtoEnum(Name = @"FLAG_MAX_GENERAL_LEVEL", Value = 100)]
        FLAG_MAX_GENERAL_LEVEL = 100,
        [ProtoBuf.ProtoEnum(Name = @"BFLAG_HAS_SPECIFIC_ITEM", Value = 120)]
        BFLAG_HAS_SPECIFIC_ITEM = 120,
        [ProtoBuf.ProtoEnum(Name = @"BFLAG_BUY_VIP_CHEST", Value = 121)]
        BFLAG_BUY_VIP_CHEST = 121,
        [ProtoBuf.ProtoEnum(Name = @"BFLAG_HAS_SPECIFIC_RANK_GENERAL", Value = 122)]
        BFLAG_HAS_SPECIFIC_RANK_GENERAL = 122,
        [ProtoBuf.ProtoEnum(Name = @"FLAG_MAX_SOLIDER_LEVEL", Value = 123)]
        FLAG_MAX_SOLIDER_LEVEL = 123,
        [ProtoBuf.ProtoEnum(Name = @"FLAG_MAX_SKILL_LEVEL", Value = 124)]
        FLAG_MAX_SKILL_LEVEL = 124,
        [ProtoBuf.ProtoEnum(Name = @"FLAG_MAX_FORMATION_LEVEL", Value = 125)]
        FLAG_MAX_FORMATION_LEVEL = 125,
        [ProtoBuf.ProtoEnum(Name = @"FLAG_MAX_WEAPON_LEVEL", Value = 126)]
        FLAG_MAX_WEAPON_LEVEL = 126,
        /// <summary>
        /// These three follow a run of unassigned numbers from 127 to 136.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = @"FLAG_DRAW_CRAD1_WITH_YUANBAO_COUNT", Value = 137)]
        FLAG_DRAW_CRAD1_WITH_YUANBAO_COUNT = 137,
        [ProtoBuf.ProtoEnum(Name = @"FLAG_DRAW_CRAD2_WITH_YUANBAO_COUNT", Value = 138)]
        FLAG_DRAW_CRAD2_WITH_YUANBAO_COUNT = 138,
        [ProtoBuf.ProtoEnum(Name = @"FLAG_DRAW_CRAD3_WITH_YUANBAO_COUNT", Value = 139)]
        FLAG_DRAW_CRAD3_WITH_YUANBAO_COUNT = 139
    }
}
