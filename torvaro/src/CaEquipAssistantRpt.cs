/*
 * Protobuf-net contract of four optional varint ints: message id (1), general_uuid (2),
 * assistant_uuid (3) and pos (4). Its numbering differs from the same-named fields of
 * CaEquipAssistantNtf, which puts errcode at 2, so the two do not share a layout.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
    // CaEquipAssistantRpt
    [Serializable, ProtoContract(Name = @"CaEquipAssistantRpt")]
    public class CaEquipAssistantRpt : IExtensible
    {
        private int _general_uuid;
        private int _assistant_uuid;
        private int _pos;
        private IExtension extensionObject;

        /// <summary>
        /// Matches the DefaultValue, so the id is normally omitted and a decoder falls back to this
        /// value.
        /// </summary>
        private AsClMessageId _id = AsClMessageId.PID_CaEquipAssistantRpt;
        [DefaultValue(AsClMessageId.PID_CaEquipAssistantRpt)]
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public AsClMessageId id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = @"general_uuid", DataFormat = DataFormat.TwosComplement)]
        public int general_uuid
        {
            get { return _general_uuid; }
            set { _general_uuid = value; }
        }

        /// <summary>
        /// The ints use TwosComplement, which is a plain varint, so a negative uuid costs ten bytes
        /// rather than a short zigzag form.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"assistant_uuid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int assistant_uuid
        {
            get { return _assistant_uuid; }
            set { _assistant_uuid = value; }
        }

        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
