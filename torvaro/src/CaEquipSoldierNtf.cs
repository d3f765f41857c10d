/*
 * Defines a protobuf-net message with an error code, a general_uuid and a soldier_id, plus a
 * message id fixed by its initializer. It shares the two ids with CaEquipSoldierRpt, but errcode
 * occupies tag 2, so general_uuid and soldier_id move to tags 3 and 4. Each int defaults to 0, and
 * 0 is never written.
 */
namespace torvaro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CaEquipSoldierNtf")]
    public class CaEquipSoldierNtf : global::ProtoBuf.IExtensible
    {
        private AsClMessageId _id = AsClMessageId.PID_CaEquipSoldierNtf;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaEquipSoldierNtf)]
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
        /// soldier_id is a TwosComplement varint. A value such as 300 takes two bytes, and a
        /// negative value takes ten.
        /// </summary>
        private int _soldier_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"soldier_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int soldier_id
        {
            get { return _soldier_id; }
            set { _soldier_id = value; }
        }
		/// <summary>
		/// Carries unrecognized tags through a read and rewrite, allocated when createIfMissing is
		/// true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
