/*
 * Defines a protobuf-net message with an error code and a general_uuid, plus a message id fixed by
 * its initializer. It mirrors CaEquipGeneralRpt with errcode added at tag 2, which moves
 * general_uuid from tag 2 there to tag 3 here. An instance with errcode 0 and general_uuid 0
 * encodes to no bytes, since every field then equals its DefaultValue.
 */
namespace torvaro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CaEquipGeneralNtf")]
    public class CaEquipGeneralNtf : global::ProtoBuf.IExtensible
    {
        private AsClMessageId _id = AsClMessageId.PID_CaEquipGeneralNtf;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaEquipGeneralNtf)]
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

        private int _general_uuid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int general_uuid
        {
            get { return _general_uuid; }
            set { _general_uuid = value; }
        }

		/// <summary>
		/// Extension store for tags this message does not declare, allocated only when
		/// createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
