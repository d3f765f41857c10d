/*
 * Defines a protobuf-net message carrying a general_uuid and a formation_id, plus a message id
 * fixed by its initializer, on tags 1 to 3. CaEquipFormationNtf carries the same two fields at
 * tags 3 and 4, so one type's bytes cannot be read as the other even where the names match. Zero
 * values of either int are not serialized.
 */
namespace torvaro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CaEquipFormationRpt")]
    public class CaEquipFormationRpt : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Equal to its DefaultValue, so id is not written unless it is changed. The receiver gets
        /// it from this initializer.
        /// </summary>
        private AsClMessageId _id = AsClMessageId.PID_CaEquipFormationRpt;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaEquipFormationRpt)]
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
        private int _formation_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"formation_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int formation_id
        {
            get { return _formation_id; }
            set { _formation_id = value; }
        }
		/// <summary>
		/// Keeps undeclared tags so they are written back out. It is created only on request
		/// through createIfMissing.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
