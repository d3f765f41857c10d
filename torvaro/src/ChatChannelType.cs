/*
 * Lists four chat channel kinds as a protobuf-net enum whose ProtoEnum attributes fix each
 * member's schema name and wire number.
 */
namespace torvaro
{
    [ProtoBuf.ProtoContract(Name = @"ChatChannelType")]
    public enum ChatChannelType
    {
        /// <summary>
        /// Value 0 is also what default(ChatChannelType) yields.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = @"CHAT_CHANNEL_PUBLIC", Value = 0)]
        CHAT_CHANNEL_PUBLIC = 0,
        [ProtoBuf.ProtoEnum(Name = @"CHAT_CHANNEL_SYSTEM", Value = 1)]
        CHAT_CHANNEL_SYSTEM = 1,
        [ProtoBuf.ProtoEnum(Name = @"CHAT_CHANNEL_FLOAT", Value = 2)]
        CHAT_CHANNEL_FLOAT = 2,
        [ProtoBuf.ProtoEnum(Name = @"CHAT_CHANNEL_IMPORTANT", Value = 3)]
        CHAT_CHANNEL_IMPORTANT = 3
    }
}
