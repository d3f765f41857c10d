/*
 * Defines a protobuf-net message with a general_uuid at tag 2 and a message id fixed by its
 * initializer at tag 1. It has the same layout as CaEquipGeneralRpt, and a general_uuid of 0 is
 * not written.
 */
namespace torvaro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CaUnequipGeneralRpt")]
    public class CaUnequipGeneralRpt : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initializer matches the DefaultValue, so this id is normally absent from the encoded
        /// bytes.
        /// </summary>
        private AsClMessageId _id = AsClMessageId.PID_CaUnequipGeneralRpt;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUnequipGeneralRpt)]
        public AsClMessageId id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _general_uuid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int general_uuid
        {
            get { return _general_uuid; }
            set { _general_uuid = value; }
        }

		/// <summary>
		/// Store for unknown tags, kept through a deserialize and serialize cycle.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
