/*
 * Holds two fixed numbers as a protobuf-net enum, so callers read each value by casting its member
 * to int.
 */
namespace torvaro
{
    [ProtoBuf.ProtoContract(Name = @"ConstValueConfig")]
    public enum ConstValueConfig
    {
        [ProtoBuf.ProtoEnum(Name = @"CONFIG_MAX_QUNYING_PVP_COUNT", Value = 8)]
        CONFIG_MAX_QUNYING_PVP_COUNT = 8,
        [ProtoBuf.ProtoEnum(Name = @"CONFIG_MAX_FRIEND_COUNT", Value = 50)]
        CONFIG_MAX_FRIEND_COUNT = 50
    }
}
