/*
 * Defines a protobuf-net message with an error code and a reward made of type, id, count and
 * level, plus a message id fixed by its initializer. Each property wraps one private field, tagged
 * 1 to 6 for the serializer. reward_type, reward_count and reward_level start at 1 with
 * DefaultValue(1), while errcode and reward_id start at 0 with default(int). Take an instance with
 * reward_id 50 and reward_count 3 and everything else at its defaults: it writes tags 4 and 5
 * only, and a reader fills type and level back in as 1.
 */
namespace torvaro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CaEnterRegionalNtf")]
    public class CaEnterRegionalNtf : global::ProtoBuf.IExtensible
    {
        private AsClMessageId _id = AsClMessageId.PID_CaEnterRegionalNtf;       
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaEnterRegionalNtf)]
        public AsClMessageId id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// errcode is a TwosComplement varint. Zero is omitted, small positive codes take one byte
        /// and any negative code takes ten.
        /// </summary>
        private int _errcode;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int errcode
        {
            get { return _errcode; }
            set { _errcode = value; }
        }

        /// <summary>
        /// reward_type, reward_count and reward_level each need their initializer and DefaultValue
        /// to agree at 1. Otherwise the attribute's value is not sent and the receiver keeps the
        /// initializer's value instead.
        /// </summary>
        private int _reward_type = 1;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"reward_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int reward_type
        {
            get { return _reward_type; }
            set { _reward_type = value; }
        }

        private int _reward_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int reward_id
        {
            get { return _reward_id; }
            set { _reward_id = value; }
        }

        /// <summary>
        /// For reward_count, 0 is not the default, so an explicit 0 is written as tag 5 and
        /// survives the round trip, while 1 is dropped and restored by the initializer.
        /// </summary>
        private int _reward_count = 1;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"reward_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int reward_count
        {
            get { return _reward_count; }
            set { _reward_count = value; }
        }

        private int _reward_level = 1;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"reward_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int reward_level
        {
            get { return _reward_level; }
            set { _reward_level = value; }
        }

        /// <summary>
        /// Holds fields with tags this class does not know, so re-serializing a received instance
        /// keeps them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
