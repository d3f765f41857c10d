/*
 * Protobuf-net contract with a message id (field 1) and one int general_uuid (field 2), both
 * optional and omitted when at their defaults.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
    // CaGeneralQuickAddStarRpt
    [Serializable, ProtoContract(Name = @"CaGeneralQuickAddStarRpt")]
    public class CaGeneralQuickAddStarRpt : IExtensible
    {
        private int _general_uuid;
        private IExtension extensionObject;

        private AsClMessageId _id = AsClMessageId.PID_CaGeneralQuickAddStarRpt;
        [DefaultValue(AsClMessageId.PID_CaGeneralQuickAddStarRpt)]
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public AsClMessageId id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// This is field 2. Peers match fields by number, so renumbering breaks decoding of stored
        /// or incoming data; the Name only labels the field.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = @"general_uuid", DataFormat = DataFormat.TwosComplement)]
        public int general_uuid
        {
            get { return _general_uuid; }
            set { _general_uuid = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
