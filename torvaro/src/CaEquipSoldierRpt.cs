/*
 * Defines a protobuf-net message carrying a general_uuid and a soldier_id at tags 2 and 3, plus a
 * message id fixed by its initializer at tag 1. CaEquipSoldierNtf uses tags 3 and 4 for the same
 * fields, so the tag numbers, not the names, decide which bytes land where.
 */
namespace torvaro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CaEquipSoldierRpt")]
    public class CaEquipSoldierRpt : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Because it matches the DefaultValue, this id is omitted when encoding and restored by
        /// the initializer when decoding.
        /// </summary>
        private AsClMessageId _id = AsClMessageId.PID_CaEquipSoldierRpt;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaEquipSoldierRpt)]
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
        private int _soldier_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"soldier_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int soldier_id
        {
            get { return _soldier_id; }
            set { _soldier_id = value; }
        }
		/// <summary>
		/// Holds tags this type does not declare so they are written back out.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
