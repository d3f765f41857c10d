/*
 * Defines a protobuf-net message that pairs an error code with a general_uuid and a formation_id,
 * plus a message id fixed by its initializer. It has the same general_uuid and formation_id fields
 * as CaEquipFormationRpt. Because errcode takes tag 2 here, the shared fields sit one tag higher,
 * at 3 and 4. Every int field defaults to 0, so only non-zero values reach the wire.
 */
namespace torvaro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CaEquipFormationNtf")]
    public class CaEquipFormationNtf : global::ProtoBuf.IExtensible
    {
        private AsClMessageId _id = AsClMessageId.PID_CaEquipFormationNtf;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaEquipFormationNtf)]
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
        /// general_uuid and formation_id are 32-bit ints in TwosComplement varint form. On the
        /// receiving side, a value of 0 cannot be told apart from an absent field.
        /// </summary>
        private int _general_uuid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int general_uuid
        {
            get { return _general_uuid; }
            set { _general_uuid = value; }
        }
        private int _formation_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"formation_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int formation_id
        {
            get { return _formation_id; }
            set { _formation_id = value; }
        }
		/// <summary>
		/// Lazily created store for unknown tags, which carries them through a deserialize and
		/// serialize cycle.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
