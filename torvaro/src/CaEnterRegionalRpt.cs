/*
 * Declares the protobuf-net contract for a report about entering a region: a region id, a success
 * flag, a star count and a saodang flag. Two fields start from non-zero values, so each field
 * initializer is kept equal to its DefaultValue; protobuf-net skips writing a value equal to the
 * default and the reader then gets it back from the initializer.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
    [Serializable, ProtoContract(Name = @"CaEnterRegionalRpt")]
    public class CaEnterRegionalRpt : IExtensible
    {
        public CaEnterRegionalRpt() { }

        private AsClMessageId _id = AsClMessageId.PID_CaEnterRegionalRpt;
        [DefaultValue(AsClMessageId.PID_CaEnterRegionalRpt)]
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public AsClMessageId id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _regional_id;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"regional_id", DataFormat = DataFormat.TwosComplement)]
        public int regional_id
        {
            get { return _regional_id; }
            set { _regional_id = value; }
        }

        /// <summary>
        /// Starts true to match DefaultValue(true): only false is written, and a message without
        /// tag 3 reads back as true. If the initializer and the attribute differed, a true value
        /// would be dropped on write yet decode as the initializer's value.
        /// </summary>
        private bool _is_success = true;
        [ProtoMember(3, IsRequired = false, Name = "is_success", DataFormat = DataFormat.Default)]
        [DefaultValue(true)]
        public bool is_success
        {
            get { return _is_success; }
            set { _is_success = value; }
        }

        /// <summary>
        /// Default is 1, not 0: a star of 1 is omitted on write and restored by this initializer,
        /// while 0 is written explicitly.
        /// </summary>
        private int _star  = 1;
        [ProtoMember(4, IsRequired = false, Name = "star", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(1)]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }

        private bool _saodang = false;
        [ProtoMember(5, IsRequired = false, Name = "saodang", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool saodang
        {
            get { return _saodang; }
            set { _saodang = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
