/*
 * Protobuf-net contract of five optional varint ints numbered 1 to 5: message id, errcode,
 * general_uuid, assistant_uuid and pos. Each is dropped from the wire when it equals its default,
 * and unknown fields are kept through the extension object.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
    // CaEquipAssistantNtf
    [Serializable, ProtoContract(Name = @"CaEquipAssistantNtf")]
    public class CaEquipAssistantNtf : IExtensible
    {
        /// <summary>
        /// Backing fields for the properties below; their declaration order has no effect on the
        /// wire, which follows the ProtoMember numbers.
        /// </summary>
        private int _errcode;
        private int _general_uuid;
        private int _assistant_uuid;
        /// <summary>
        /// A pos of zero is not written and decodes as zero, so position 0 and no position look the
        /// same to a reader.
        /// </summary>
        private int _pos;
        private IExtension extensionObject;

        private AsClMessageId _id = AsClMessageId.PID_CaEquipAssistantNtf;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(AsClMessageId.PID_CaEquipAssistantNtf)]
        public AsClMessageId id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"errcode", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int errcode
        {
            get { return _errcode; }
            set { _errcode = value; }
        }

        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name = @"general_uuid", DataFormat = DataFormat.TwosComplement)]
        public int general_uuid
        {
            get { return _general_uuid; }
            set { _general_uuid = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"assistant_uuid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int assistant_uuid
        {
            get { return _assistant_uuid; }
            set { _assistant_uuid = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        /// <summary>
        /// Returns the store of fields this contract does not know; with createIfMissing false it
        /// can return null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
