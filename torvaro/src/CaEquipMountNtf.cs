/*
 * Defines a protobuf-net message with an error code, a general_uuid and an item_uuid, plus a
 * message id fixed by its initializer. It has the same field layout as CaEquipWeaponNtf and
 * CaUnequipWeaponNtf. It mirrors CaEquipMountRpt, with errcode at tag 2 moving the two ids to tags
 * 3 and 4. Fields left at 0 are not written.
 */
namespace torvaro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CaEquipMountNtf")]
    public class CaEquipMountNtf : global::ProtoBuf.IExtensible
    {
        private AsClMessageId _id = AsClMessageId.PID_CaEquipMountNtf;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaEquipMountNtf)]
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
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int general_uuid
        {
            get { return _general_uuid; }
            set { _general_uuid = value; }
        }
        /// <summary>
        /// Like the other ints here, item_uuid is encoded as a TwosComplement varint, so a negative
        /// id costs ten bytes and 0 costs none.
        /// </summary>
        private int _item_uuid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"item_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int item_uuid
        {
            get { return _item_uuid; }
            set { _item_uuid = value; }
        }
		/// <summary>
		/// Keeps fields with undeclared tags so that a received message re-serializes with them
		/// intact.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
