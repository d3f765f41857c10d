/*
 * Defines a protobuf-net message carrying a general_uuid and an item_uuid at tags 2 and 3, plus a
 * message id fixed by its initializer at tag 1. The layout matches CaEquipWeaponRpt and
 * CaUnequipWeaponRpt. Only ids other than 0 are written.
 */
namespace torvaro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CaEquipMountRpt")]
    public class CaEquipMountRpt : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initializer and DefaultValue share one constant, so id stays off the wire unless it
        /// is reassigned.
        /// </summary>
        private AsClMessageId _id = AsClMessageId.PID_CaEquipMountRpt;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaEquipMountRpt)]
        public AsClMessageId id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _general_uuid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int general_uuid
        {
            get { return _general_uuid; }
            set { _general_uuid = value; }
        }
        private int _item_uuid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int item_uuid
        {
            get { return _item_uuid; }
            set { _item_uuid = value; }
        }
		/// <summary>
		/// Unknown-tag store, filled during deserialization and created on demand.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
