/*
 * Protobuf-net contract with a message id (field 1), a raw byte target_name (field 2) and a bool
 * is_success (field 3) that defaults to true.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
    // CaChallengeQunyingPlayerRpt
    [Serializable, ProtoContract(Name = @"CaChallengeQunyingPlayerRpt")]
    public class CaChallengeQunyingPlayerRpt : IExtensible
    {
        /// <summary>
        /// These backing fields are declared first, but encoding follows the ProtoMember numbers,
        /// not declaration order.
        /// </summary>
        private byte[] _target_name;
        private IExtension extensionObject;

        private AsClMessageId _id = AsClMessageId.PID_CaChallengeQunyingPlayerRpt;
        [DefaultValue(AsClMessageId.PID_CaChallengeQunyingPlayerRpt)]
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public AsClMessageId id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name = @"target_name", DataFormat = DataFormat.Default)]
        public byte[] target_name
        {
            get { return _target_name; }
            set { _target_name = value; }
        }

        /// <summary>
        /// The initializer and DefaultValue are both true, so only false goes on the wire and a
        /// missing field 3 reads as true. Changing one without the other would flip how an absent
        /// field is read.
        /// </summary>
        private bool _is_success = true;
        [ProtoMember(3, IsRequired = false, Name = @"is_success", DataFormat = DataFormat.Default)]
        [DefaultValue(true)]
        public bool is_success
        {
            get	{ return _is_success;}
            set { _is_success = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
