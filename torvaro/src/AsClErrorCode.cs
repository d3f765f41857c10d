/*
 * Defines the numbered result codes of AsClErrorCode, mapped for protobuf-net so each member is
 * written as its fixed integer Value and named in the schema by the matching Name string. Zero
 * means no error. Every other member names one rejected condition: account and role checks,
 * generals, skills, formations, items and shops, currencies, friends and enemies, manors, ranked
 * fights, activities, mail and redeem codes. The numbers are wire identifiers, not positions.
 * Members can be moved around in source, but changing or reusing a Value makes a peer that keeps
 * the old numbering read a different code. Several numbers are left unassigned, and the list ends
 * with a member at 256 that sits above all the others.
 */
namespace torvaro
{

    /// <summary>
    /// The Name set here is the enum's name in a generated schema. Protobuf writes an enum field as
    /// a plain varint of its number, so neither this name nor any member name is ever sent. Only
    /// the Value numbers cross the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"AsClErrorCode")]
    public enum AsClErrorCode
    {
            
      /// <summary>
      /// Zero is the CLR default for any enum. A freshly declared or zero-initialised AsClErrorCode
      /// field therefore already reads as ERR_NO_ERROR, and success needs no explicit assignment.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_NO_ERROR", Value=0)]
      ERR_NO_ERROR = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_SYSTEM_ERROR", Value=1)]
      ERR_SYSTEM_ERROR = 1,
            
      /// <summary>
      /// Each ProtoEnum Name repeats its C# identifier exactly, so ToString() and the schema name
      /// agree. If an identifier is renamed, leaving the Name string as is keeps the schema name,
      /// and the wire number does not change either way. The Value in the attribute and the
      /// constant after it should stay equal.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_PARAMETER", Value=2)]
      ERR_INVALID_PARAMETER = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_GM_COMMAND", Value=3)]
      ERR_INVALID_GM_COMMAND = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_GM_COMMAND_FAILED", Value=4)]
      ERR_GM_COMMAND_FAILED = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_ROLE_NOT_OFFLINE", Value=5)]
      ERR_ROLE_NOT_OFFLINE = 5,
            
      /// <summary>
      /// Numbering jumps from 5 to 11 here, and no member has a value from 6 through 10. A cast
      /// from one of those numbers yields an AsClErrorCode that matches no named member, and
      /// Enum.IsDefined returns false for it.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_ACCOUNT_OR_PASSWORD", Value=11)]
      ERR_INVALID_ACCOUNT_OR_PASSWORD = 11,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_ACCOUNT_ONLINE", Value=12)]
      ERR_ACCOUNT_ONLINE = 12,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_ROLE_NOT_EXIST", Value=13)]
      ERR_ROLE_NOT_EXIST = 13,
            
      /// <summary>
      /// ERR_ROLE_NOT_ONLINE (14) and ERR_ROLE_NOT_OFFLINE (5) name opposite conditions and sit far
      /// apart in the numbering. Anything that compares raw numbers must not treat them as
      /// neighbours.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_ROLE_NOT_ONLINE", Value=14)]
      ERR_ROLE_NOT_ONLINE = 14,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_ACCOUNT_NOT_EXIST", Value=15)]
      ERR_ACCOUNT_NOT_EXIST = 15,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_ROLE_NAME", Value=16)]
      ERR_INVALID_ROLE_NAME = 16,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_ITEM_NOT_EXIST", Value=17)]
      ERR_ITEM_NOT_EXIST = 17,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_DUPLICATE_ROLE_NAME", Value=18)]
      ERR_DUPLICATE_ROLE_NAME = 18,
            
      /// <summary>
      /// A role name can be rejected three separate ways: ERR_INVALID_ROLE_NAME (16),
      /// ERR_DUPLICATE_ROLE_NAME (18) and this length code (19). A handler can tell the causes
      /// apart only by the exact value.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_ROLE_NAME_LENGTH", Value=19)]
      ERR_INVALID_ROLE_NAME_LENGTH = 19,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_GENERAL_CLASS", Value=20)]
      ERR_INVALID_GENERAL_CLASS = 20,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_GENERAL_RANK", Value=21)]
      ERR_INVALID_GENERAL_RANK = 21,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_MAX_EQUIPPED_GENERAL_COUNT", Value=22)]
      ERR_MAX_EQUIPPED_GENERAL_COUNT = 22,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_GENERAL_UUID", Value=23)]
      ERR_INVALID_GENERAL_UUID = 23,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_REGIONAL_ID", Value=24)]
      ERR_INVALID_REGIONAL_ID = 24,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_REGIONAL_STAR", Value=25)]
      ERR_INVALID_REGIONAL_STAR = 25,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_MAX_GENERAL_LEVEL", Value=26)]
      ERR_MAX_GENERAL_LEVEL = 26,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_SKILL_ID", Value=27)]
      ERR_INVALID_SKILL_ID = 27,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_NOT_LEARN_PRE_SKILL", Value=28)]
      ERR_NOT_LEARN_PRE_SKILL = 28,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_MAX_SKILL_LEVEL", Value=29)]
      ERR_MAX_SKILL_LEVEL = 29,
            
      /// <summary>
      /// Shortage codes share the ERR_LACK_ prefix but are scattered through the numbering: 30, 37,
      /// 38, 39, 41, 119, 124 and 130. ERR_ACTIVITY_LACK_EXPONENT at 128 uses a different prefix.
      /// Grouping shortages therefore needs an explicit set of members, not a numeric range check.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_LACK_CRYSTAL", Value=30)]
      ERR_LACK_CRYSTAL = 30,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_MOUNT_TYPE", Value=31)]
      ERR_INVALID_MOUNT_TYPE = 31,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_FORMATION_ID", Value=32)]
      ERR_INVALID_FORMATION_ID = 32,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_NOT_LEARN_PRE_FORMATION", Value=33)]
      ERR_NOT_LEARN_PRE_FORMATION = 33,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_MAX_FORMATION_LEVEL", Value=34)]
      ERR_MAX_FORMATION_LEVEL = 34,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_ITEM_UUID", Value=35)]
      ERR_INVALID_ITEM_UUID = 35,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_SHOP_ID", Value=36)]
      ERR_INVALID_SHOP_ID = 36,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_LACK_GOLD", Value=37)]
      ERR_LACK_GOLD = 37,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_LACK_YUANBAO", Value=38)]
      ERR_LACK_YUANBAO = 38,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_LACK_FRIENDSHIP", Value=39)]
      ERR_LACK_FRIENDSHIP = 39,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_ITEM_ID", Value=40)]
      ERR_INVALID_ITEM_ID = 40,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_LACK_MATERIAL", Value=41)]
      ERR_LACK_MATERIAL = 41,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_SOLDIER_ID", Value=42)]
      ERR_INVALID_SOLDIER_ID = 42,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_MAX_SOLDIER_LEVEL", Value=43)]
      ERR_MAX_SOLDIER_LEVEL = 43,
            
      /// <summary>
      /// The identifier and its Name string are spelled identically, so the member keeps its exact
      /// spelling in both places.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_PLAYER_DONOT_HAVE_MOLOBOOK_PIECE", Value=44)]
      ERR_PLAYER_DONOT_HAVE_MOLOBOOK_PIECE = 44,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_MANOR_ID", Value=45)]
      ERR_INVALID_MANOR_ID = 45,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_DUPLICATE_ADD_FRIEND", Value=46)]
      ERR_DUPLICATE_ADD_FRIEND = 46,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_HAS_REQUEST_ADD_FRIEND", Value=47)]
      ERR_HAS_REQUEST_ADD_FRIEND = 47,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_INVITE_CODE", Value=48)]
      ERR_INVALID_INVITE_CODE = 48,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_FRIEND_LEVEL", Value=49)]
      ERR_INVALID_FRIEND_LEVEL = 49,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_REACH_MAX_PIECE_CHALLENGE_COUNT", Value=50)]
      ERR_REACH_MAX_PIECE_CHALLENGE_COUNT = 50,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_REACH_MAX_MANOR_CHALLENGE_COUNT", Value=51)]
      ERR_REACH_MAX_MANOR_CHALLENGE_COUNT = 51,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_REVENGE_TARGET_IS_NOT_ENEMY", Value=52)]
      ERR_REVENGE_TARGET_IS_NOT_ENEMY = 52,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_REVENGE_TARGET_IS_PROTECTED", Value=53)]
      ERR_REVENGE_TARGET_IS_PROTECTED = 53,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_HAS_NOT_BEEN_LOOTED_BY_TARGET", Value=54)]
      ERR_HAS_NOT_BEEN_LOOTED_BY_TARGET = 54,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_DUPLICATE_ADD_ENEMY", Value=55)]
      ERR_DUPLICATE_ADD_ENEMY = 55,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_MAX_ONLINE_ROLE_COUNT", Value=56)]
      ERR_MAX_ONLINE_ROLE_COUNT = 56,
            
      /// <summary>
      /// Skill and formation upgrades each have a duplicate code followed by a failed-for-level
      /// code: 57 with 58, and 59 with 60. The soldier series breaks that pattern.
      /// ERR_DUPLICATE_UPGRADE_SOLDIER (61) is followed by
      /// ERR_SOLDIER_LEVEL_CANNOT_EXCEED_ROLE_LEVEL at 63.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_DUPLICATE_UPGRADE_SKILL", Value=57)]
      ERR_DUPLICATE_UPGRADE_SKILL = 57,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_UPGRADE_SKILL_FAILED_FOR_LEVEL", Value=58)]
      ERR_UPGRADE_SKILL_FAILED_FOR_LEVEL = 58,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_DUPLICATE_UPGRADE_FORMATION", Value=59)]
      ERR_DUPLICATE_UPGRADE_FORMATION = 59,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_UPGRADE_FORMATION_FAILED_FOR_LEVEL", Value=60)]
      ERR_UPGRADE_FORMATION_FAILED_FOR_LEVEL = 60,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_DUPLICATE_UPGRADE_SOLDIER", Value=61)]
      ERR_DUPLICATE_UPGRADE_SOLDIER = 61,
            
      /// <summary>
      /// Value 62 is skipped and no member carries it, so the number 62 cast to this enum matches
      /// no named member.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_SOLDIER_LEVEL_CANNOT_EXCEED_ROLE_LEVEL", Value=63)]
      ERR_SOLDIER_LEVEL_CANNOT_EXCEED_ROLE_LEVEL = 63,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_WEAPON_TYPE", Value=64)]
      ERR_INVALID_WEAPON_TYPE = 64,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_WEAPON_IS_NOT_EQUIPPED", Value=65)]
      ERR_WEAPON_IS_NOT_EQUIPPED = 65,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_MOUNT_IS_NOT_EQUIPPED", Value=66)]
      ERR_MOUNT_IS_NOT_EQUIPPED = 66,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_MOLOBOOK_TYPE", Value=67)]
      ERR_INVALID_MOLOBOOK_TYPE = 67,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_MOLOBOOK_IS_NOT_EQUIPPED", Value=68)]
      ERR_MOLOBOOK_IS_NOT_EQUIPPED = 68,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_GENERAL_CARD_TYPE", Value=69)]
      ERR_INVALID_GENERAL_CARD_TYPE = 69,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_PRICE_TYPE", Value=70)]
      ERR_INVALID_PRICE_TYPE = 70,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_MAX_GENERAL_STAR", Value=71)]
      ERR_MAX_GENERAL_STAR = 71,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_LOOT_PIECE_FAILED", Value=72)]
      ERR_LOOT_PIECE_FAILED = 72,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_MANOR_IS_NOT_OPEN", Value=73)]
      ERR_MANOR_IS_NOT_OPEN = 73,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_PREMANOR_IS_NOT_OPEN", Value=74)]
      ERR_PREMANOR_IS_NOT_OPEN = 74,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_MANOR_HAS_NOT_OUTPUT", Value=75)]
      ERR_MANOR_HAS_NOT_OUTPUT = 75,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_LOOT_MANOR_FAILED", Value=76)]
      ERR_LOOT_MANOR_FAILED = 76,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_TARGET_IS_NOT_FRIEND", Value=77)]
      ERR_TARGET_IS_NOT_FRIEND = 77,
            
      /// <summary>
      /// ERR_ADD_GENERAL_FAILED, ERR_EQUIP_GENERAL_FAILED, ERR_UNEQUIP_GENERAL_FAILED (78 to 80),
      /// ERR_RECRUIT_GENERAL_FAILED (82) and ERR_ADD_ITEM_FAILED (83) name only the operation, not
      /// a reason. Narrower codes exist beside some of them, such as ERR_MAX_EQUIPPED_GENERAL_COUNT
      /// (22) next to the equip failure.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_ADD_GENERAL_FAILED", Value=78)]
      ERR_ADD_GENERAL_FAILED = 78,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_EQUIP_GENERAL_FAILED", Value=79)]
      ERR_EQUIP_GENERAL_FAILED = 79,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_UNEQUIP_GENERAL_FAILED", Value=80)]
      ERR_UNEQUIP_GENERAL_FAILED = 80,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_CONFIG_DATA", Value=81)]
      ERR_INVALID_CONFIG_DATA = 81,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_RECRUIT_GENERAL_FAILED", Value=82)]
      ERR_RECRUIT_GENERAL_FAILED = 82,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_ADD_ITEM_FAILED", Value=83)]
      ERR_ADD_ITEM_FAILED = 83,
            
      /// <summary>
      /// The regional codes are spread across 24, 25, 84 and 102, so regional checks cannot be
      /// recognised by a contiguous range either.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_CANNOT_CHALLENGE_REGIONAL_FOR_LEVEL", Value=84)]
      ERR_CANNOT_CHALLENGE_REGIONAL_FOR_LEVEL = 84,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_GENERAL_ID", Value=85)]
      ERR_INVALID_GENERAL_ID = 85,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_CLIENT_VERSION", Value=86)]
      ERR_INVALID_CLIENT_VERSION = 86,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_ACHIEVEMENT_ID", Value=87)]
      ERR_INVALID_ACHIEVEMENT_ID = 87,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_DUPLICATE_ACHIEVEMENT_REWARD", Value=88)]
      ERR_DUPLICATE_ACHIEVEMENT_REWARD = 88,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_ACHIEVEMENT_TYPE", Value=89)]
      ERR_INVALID_ACHIEVEMENT_TYPE = 89,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_ACHIEVEMENT_CONDITION", Value=90)]
      ERR_INVALID_ACHIEVEMENT_CONDITION = 90,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_PROTOCOL_ID", Value=91)]
      ERR_INVALID_PROTOCOL_ID = 91,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_MAX_QUNYING_PVP_COUNT", Value=92)]
      ERR_MAX_QUNYING_PVP_COUNT = 92,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_DUPLICATE_EQUIP_ASSISTANT", Value=93)]
      ERR_DUPLICATE_EQUIP_ASSISTANT = 93,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_MAX_ASSISTANT_COUNT", Value=94)]
      ERR_MAX_ASSISTANT_COUNT = 94,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_GENERAL_HAS_NOT_MASTER", Value=95)]
      ERR_GENERAL_HAS_NOT_MASTER = 95,
            
      /// <summary>
      /// The tianti codes occupy 96 through 101, plus ERR_TIANTI_RANK_HAS_CHANGED at 135 further
      /// down. ERR_MAX_QUNYING_PVP_COUNT (92) is a separate limit with its own code.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_MAX_TIANTI_PVP_COUNT", Value=96)]
      ERR_MAX_TIANTI_PVP_COUNT = 96,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_NOT_EXIST_TIANTI_TARGET", Value=97)]
      ERR_NOT_EXIST_TIANTI_TARGET = 97,
            
      /// <summary>
      /// The DOWN (98) and UP (99) target codes differ by one. Swapping them reports the opposite
      /// direction without any visible error, so match them by name.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_TIANTI_TARGET_DOWN", Value=98)]
      ERR_INVALID_TIANTI_TARGET_DOWN = 98,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_TIANTI_TARGET_UP", Value=99)]
      ERR_INVALID_TIANTI_TARGET_UP = 99,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_NO_YESTERDAY_TIANTI_REWARD", Value=100)]
      ERR_NO_YESTERDAY_TIANTI_REWARD = 100,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_DUPLICATE_TIANTI_REWARD", Value=101)]
      ERR_DUPLICATE_TIANTI_REWARD = 101,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_REACH_MAX_REGIONAL_CHALLENGE_MODE_COUNT", Value=102)]
      ERR_REACH_MAX_REGIONAL_CHALLENGE_MODE_COUNT = 102,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_BUY_COUNT", Value=103)]
      ERR_INVALID_BUY_COUNT = 103,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_REACH_MAX_ACTION_POINT_BUY_COUNT", Value=104)]
      ERR_REACH_MAX_ACTION_POINT_BUY_COUNT = 104,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_MAX_GET_LOGIN_REWARD_COUNT", Value=105)]
      ERR_MAX_GET_LOGIN_REWARD_COUNT = 105,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_IN_ACTIVITY_CD_TIME", Value=106)]
      ERR_IN_ACTIVITY_CD_TIME = 106,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_ALREADY_FINISH_ACTIVITY_TODAY", Value=107)]
      ERR_ALREADY_FINISH_ACTIVITY_TODAY = 107,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_BOSS_DONGZHUO_IS_DEAD", Value=108)]
      ERR_BOSS_DONGZHUO_IS_DEAD = 108,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_VIP_LEVEL", Value=109)]
      ERR_INVALID_VIP_LEVEL = 109,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_DUPLICATE_GET_VIP_CHEST", Value=110)]
      ERR_DUPLICATE_GET_VIP_CHEST = 110,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_REACH_MAX_BUY_COUNT_TODAY", Value=111)]
      ERR_REACH_MAX_BUY_COUNT_TODAY = 111,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_MAIL_ID", Value=112)]
      ERR_INVALID_MAIL_ID = 112,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_HAS_READ_MAIL", Value=113)]
      ERR_HAS_READ_MAIL = 113,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_DUPLICATE_ACTIVITY_REWARD", Value=114)]
      ERR_DUPLICATE_ACTIVITY_REWARD = 114,
            
      /// <summary>
      /// Activity-related codes are interleaved with unrelated ones: 106, 107, 114 to 118, 128 and
      /// 132. As with the shortage codes, a set of members rather than a range selects them.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_ACTIVITY_NOT_OPEN", Value=115)]
      ERR_ACTIVITY_NOT_OPEN = 115,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_ACTIVITY_MAX_COUNT", Value=116)]
      ERR_ACTIVITY_MAX_COUNT = 116,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_ACTIVITY_INVALID_MODE", Value=117)]
      ERR_ACTIVITY_INVALID_MODE = 117,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_ACTIVITY_INVALID_STAR", Value=118)]
      ERR_ACTIVITY_INVALID_STAR = 118,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_LACK_EXPLOIT", Value=119)]
      ERR_LACK_EXPLOIT = 119,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_REWARD_INDEX", Value=120)]
      ERR_INVALID_REWARD_INDEX = 120,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_REWARD_CONDITION", Value=121)]
      ERR_INVALID_REWARD_CONDITION = 121,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_MAX_SAODANG_COUNT", Value=122)]
      ERR_MAX_SAODANG_COUNT = 122,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_MAX_FRIEND_COUNT", Value=123)]
      ERR_MAX_FRIEND_COUNT = 123,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_LACK_TIGER_TALLY", Value=124)]
      ERR_LACK_TIGER_TALLY = 124,
            
      /// <summary>
      /// The self-target checks each have their own value: 125 for enemies, 127 for friends, 129
      /// for challenges and 136 for revenge. They are distinct from the duplicate-add codes at 46
      /// and 55.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_CANNOT_ADD_SELF_ENEMY", Value=125)]
      ERR_CANNOT_ADD_SELF_ENEMY = 125,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_ACCOUNT_FREEZED", Value=126)]
      ERR_ACCOUNT_FREEZED = 126,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_CANNOT_ADD_SELF_FRIEND", Value=127)]
      ERR_CANNOT_ADD_SELF_FRIEND = 127,
            
      /// <summary>
      /// This is the first value that needs two bytes as a protobuf varint. Value 127 is sent as
      /// the single byte 0x7F, while 128 is sent as 0x80 0x01. All codes from here down to 146, and
      /// the 256 member, therefore take two bytes on the wire.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_ACTIVITY_LACK_EXPONENT", Value=128)]
      ERR_ACTIVITY_LACK_EXPONENT = 128,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_CANNOT_CHALLENGE_SELF", Value=129)]
      ERR_CANNOT_CHALLENGE_SELF = 129,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_LACK_ACTION_POINT", Value=130)]
      ERR_LACK_ACTION_POINT = 130,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_ASSISTANT_CANNOT_HAS_ASSISTANT", Value=131)]
      ERR_ASSISTANT_CANNOT_HAS_ASSISTANT = 131,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_ACTIVITY_NO_REWARD", Value=132)]
      ERR_ACTIVITY_NO_REWARD = 132,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_FULL_BAG", Value=133)]
      ERR_FULL_BAG = 133,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_CANNOT_EQUIP_MANOR_GENERAL", Value=134)]
      ERR_CANNOT_EQUIP_MANOR_GENERAL = 134,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_TIANTI_RANK_HAS_CHANGED", Value=135)]
      ERR_TIANTI_RANK_HAS_CHANGED = 135,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_CANNOT_REVENGE_SELF", Value=136)]
      ERR_CANNOT_REVENGE_SELF = 136,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_MANOR_REVENGE_TARGET", Value=137)]
      ERR_INVALID_MANOR_REVENGE_TARGET = 137,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_CLOSED", Value=138)]
      ERR_CLOSED = 138,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_IP_IN_BLACK_LIST", Value=139)]
      ERR_IP_IN_BLACK_LIST = 139,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_COMMAND_TARGET", Value=140)]
      ERR_INVALID_COMMAND_TARGET = 140,
            
      /// <summary>
      /// The redeem-code results run contiguously from 141 to 145. ERR_REDEEM_CODE_FAILED (144) is
      /// the only one that names no specific cause, while invalid, used, same-batch and expired
      /// each have their own value.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_INVALID_REDEEM_CODE", Value=141)]
      ERR_INVALID_REDEEM_CODE = 141,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_USED_REDEEM_CODE", Value=142)]
      ERR_USED_REDEEM_CODE = 142,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_DUPLICATE_REDEEM_SAME_BATCH_CODE", Value=143)]
      ERR_DUPLICATE_REDEEM_SAME_BATCH_CODE = 143,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_REDEEM_CODE_FAILED", Value=144)]
      ERR_REDEEM_CODE_FAILED = 144,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_EXPIRED_REDEEM_CODE", Value=145)]
      ERR_EXPIRED_REDEEM_CODE = 145,
            
      /// <summary>
      /// This is the highest ERR_ value. The next unused number is 147, and every number from 147
      /// to 255 is free.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ERR_DUPLICATE_CREATE_GENERAL", Value=146)]
      ERR_DUPLICATE_CREATE_GENERAL = 146,
            
      /// <summary>
      /// This member breaks the ERR_ naming pattern with an EC_ prefix and is larger than every
      /// other value. A new code placed in the free span from 147 to 255 keeps it the maximum.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"EC_MAX_ERROR_CODE_AS_CL", Value=256)]
      EC_MAX_ERROR_CODE_AS_CL = 256
    }
  
}
