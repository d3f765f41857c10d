/*
 * Protobuf-net contract of four optional varint ints numbered 1 to 4: message id, errcode,
 * general_uuid and star. Zero ints and the default id are left out when writing.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
    // CaGeneralQuickAddStarNtf
    [Serializable, ProtoContract(Name = @"CaGeneralQuickAddStarNtf")]
    public class CaGeneralQuickAddStarNtf : IExtensible
    {
        private int _errcode;
        private int _general_uuid;
        /// <summary>
        /// A zero star is skipped on write and reads back as zero, so a reader cannot tell a star
        /// count of 0 from a missing field 4.
        /// </summary>
        private int _star;
        private IExtension extensionObject;

        private AsClMessageId _id = AsClMessageId.PID_CaGeneralQuickAddStarNtf;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(AsClMessageId.PID_CaGeneralQuickAddStarNtf)]
        public AsClMessageId id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// An errcode of 0 is never written, while any nonzero value is; a negative one is written
        /// as a ten-byte varint.
        /// </summary>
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

        [ProtoMember(4, IsRequired = false, Name = @"star", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
