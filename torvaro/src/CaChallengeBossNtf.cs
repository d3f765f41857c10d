/*
 * Defines a protobuf-net message with four optional fields: a message id fixed by its initializer,
 * an error code, an option number and a summon flag. Each public property only reads and writes a
 * private backing field, and the serializer finds the properties by tag number. A field whose
 * value equals its DefaultValue is left off the wire, so a new instance with only has_summon set
 * to true encodes just tag 4.
 */
namespace torvaro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CaChallengeBossNtf")]
    public class CaChallengeBossNtf : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initializer and the DefaultValue name the same constant, so id is normally not
        /// written and a reader gets it from the initializer of the new instance.
        /// </summary>
        private AsClMessageId _id = AsClMessageId.PID_CaChallengeBossNtf;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaChallengeBossNtf)]
        public AsClMessageId id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _errcode;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int errcode
        {
            get { return _errcode; }
            set { _errcode = value; }
        }

        /// <summary>
        /// Both the initializer and the DefaultValue are 1, so an absent tag 3 reads back as 1, not
        /// 0. If one changed without the other, the attribute's value would be dropped on send yet
        /// read back as the initializer's value.
        /// </summary>
        private int _option = 1;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"option", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int option
        {
            get { return _option; }
            set { _option = value; }
        }

        private bool _has_summon;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"has_summon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool has_summon
        {
            get { return _has_summon; }
            set { _has_summon = value; }
        }

        /// <summary>
        /// Stores fields whose tags this class does not declare, so they are kept through a read
        /// followed by a write. GetExtensionObject creates the store only when createIfMissing is
        /// true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
