/*
 * Defines a protobuf-net message carrying a general_uuid at tag 2 and a message id fixed by its
 * initializer at tag 1. The property only wraps a private field, and a general_uuid of 0 matches
 * default(int) and is not written.
 */
namespace torvaro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CaEquipGeneralRpt")]
    public class CaEquipGeneralRpt : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Because the initializer matches the DefaultValue, an unchanged id is omitted from the
        /// encoding.
        /// </summary>
        private AsClMessageId _id = AsClMessageId.PID_CaEquipGeneralRpt;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaEquipGeneralRpt)]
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
		/// Preserves unknown tags across a round trip, created lazily.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
