/*
 * Defines a protobuf-net message with an error code and a general_uuid, plus a message id fixed by
 * its initializer. It has the same layout as CaEquipGeneralNtf. Compared with CaUnequipGeneralRpt,
 * errcode takes tag 2 and general_uuid moves to tag 3. When both ints are 0, the encoding is
 * empty.
 */
namespace torvaro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CaUnequipGeneralNtf")]
    public class CaUnequipGeneralNtf : global::ProtoBuf.IExtensible
    {
        private AsClMessageId _id = AsClMessageId.PID_CaUnequipGeneralNtf;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUnequipGeneralNtf)]
        public AsClMessageId id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// errcode of 0 equals default(int), so a receiver reading no tag 2 sees 0 and cannot tell
        /// whether it was sent.
        /// </summary>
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
		/// Keeps tags this message does not declare, allocated on demand.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
