/*
 * Protobuf-net contract of seven optional fields numbered 1 to 7: message id, errcode, raw byte
 * target_name, gold, item_uuid, result and random_seed. The ints are plain varints skipped when
 * zero, target_name is length-delimited and skipped when null, and unknown fields are kept in the
 * extension object.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
    // CaManorRevengeNtf
    [Serializable, ProtoContract(Name = @"CaManorRevengeNtf")]
    public class CaManorRevengeNtf : IExtensible
    {
        private int _errcode;
        /// <summary>
        /// Stays null until set or read. A null value is not written, and a message lacking field 3
        /// leaves it null.
        /// </summary>
        private byte[] _target_name;
        /// <summary>
        /// A negative gold would be written as a ten-byte TwosComplement varint, and zero is
        /// omitted.
        /// </summary>
        private int _gold;
        private int _item_uuid;
        /// <summary>
        /// result and random_seed read as 0 both when sent as 0 and when absent, since zero is
        /// never written.
        /// </summary>
        private int _result;
        private int _random_seed;
        private IExtension extensionObject;

        private AsClMessageId _id = AsClMessageId.PID_CaManorRevengeNtf;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(AsClMessageId.PID_CaManorRevengeNtf)]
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
        /// <summary>
        /// For byte[], DataFormat.Default writes the bytes as they are with a length prefix; no
        /// text encoding is applied.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name = @"target_name", DataFormat = DataFormat.Default)]
        public byte[] target_name
        {
            get { return _target_name; }
            set { _target_name = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }

        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name = @"item_uuid", DataFormat = DataFormat.TwosComplement)]
        public int item_uuid
        {
            get { return _item_uuid; }
            set { _item_uuid = value; }
        }

        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        [DefaultValue(default(int))]
        [ProtoMember(7, IsRequired = false, Name = @"random_seed", DataFormat = DataFormat.TwosComplement)]
        public int random_seed
        {
            get { return _random_seed; }
            set { _random_seed = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
