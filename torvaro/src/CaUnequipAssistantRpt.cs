/*
 * Protobuf-net contract with a message id (field 1) and an int assistant_uuid carried as field 3;
 * field 2 is not defined in it.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
    // CaUnequipAssistantRpt
    [Serializable, ProtoContract(Name = @"CaUnequipAssistantRpt")]
    public class CaUnequipAssistantRpt : IExtensible
    {
        private int _assistant_uuid;
        private IExtension extensionObject;

        private AsClMessageId _id = AsClMessageId.PID_CaUnequipAssistantRpt;
        [DefaultValue(AsClMessageId.PID_CaUnequipAssistantRpt)]
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public AsClMessageId id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// An incoming field 2 is kept in the extension store rather than dropped, and reading
        /// still matches assistant_uuid only by number 3.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"assistant_uuid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int assistant_uuid
        {
            get { return _assistant_uuid; }
            set { _assistant_uuid = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
