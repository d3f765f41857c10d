/*
 * Protobuf-net contract of four optional varint ints: message id (1), errcode (2), general_uuid
 * (3) and assistant_uuid (4). Zero values and the default id are not written.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
    // CaUnequipAssistantNtf
    [Serializable, ProtoContract(Name = @"CaUnequipAssistantNtf")]
    public class CaUnequipAssistantNtf : IExtensible
    {
        /// <summary>
        /// The declaration order of these backing fields does not affect encoding; protobuf-net
        /// writes by ProtoMember number.
        /// </summary>
        private int _errcode;
        private int _general_uuid;
        private int _assistant_uuid;
        private IExtension extensionObject;

        private AsClMessageId _id = AsClMessageId.PID_CaUnequipAssistantNtf;
        [DefaultValue(AsClMessageId.PID_CaUnequipAssistantNtf)]
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public AsClMessageId id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = @"errcode", DataFormat = DataFormat.TwosComplement)]
        public int errcode
        {
            get { return _errcode; }
            set { _errcode = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"general_uuid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int general_uuid
        {
            get { return _general_uuid; }
            set { _general_uuid = value; }
        }

        /// <summary>
        /// This is field 4, whereas CaUnequipAssistantRpt carries assistant_uuid as field 3, so
        /// values can only be copied between the two in code, not by reusing bytes.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name = @"assistant_uuid", DataFormat = DataFormat.TwosComplement)]
        public int assistant_uuid
        {
            get { return _assistant_uuid; }
            set { _assistant_uuid = value; }
        }
        /// <summary>
        /// Returns the unknown-field store, creating it only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
