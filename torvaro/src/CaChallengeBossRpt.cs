/*
 * Describes a protobuf-net message with a region number, a success flag, a star count and an
 * option number, plus a message id fixed by its initializer. The properties only wrap backing
 * fields, and the serializer matches them by tags 1 to 5. Three fields start at non-zero values
 * that match their DefaultValue attributes. A new instance with only regional_id set to 7
 * therefore encodes just tag 2, and a reader that sees no tags 3, 4 or 5 ends with true, 1 and 1.
 */
namespace torvaro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CaChallengeBossRpt")]
    public class CaChallengeBossRpt : global::ProtoBuf.IExtensible
    {
        private AsClMessageId _id = AsClMessageId.PID_CaChallengeBossRpt;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaChallengeBossRpt)]
        public AsClMessageId id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _regional_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"regional_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int regional_id
        {
            get { return _regional_id; }
            set { _regional_id = value; }
        }

        /// <summary>
        /// is_success starts as true and its DefaultValue is also true, so only false is ever
        /// written. A missing tag 3 reads back as true because of the initializer.
        /// </summary>
        private bool _is_success = true;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_success", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((bool)true)]
        public bool is_success
        {
            get { return _is_success; }
            set { _is_success = value; }
        }
        /// <summary>
        /// star and option each pair an initializer of 1 with DefaultValue(1). The two must stay
        /// equal, or a value equal to the attribute is dropped on send and the receiver sees the
        /// initializer's value.
        /// </summary>
        private int _star = 1;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }

        private int _option = 1;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"option", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int option
        {
            get { return _option; }
            set { _option = value; }
        }

        /// <summary>
        /// Keeps tags this type does not declare through a round trip. It is allocated lazily when
        /// GetExtensionObject is called with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
