/*
 * Protobuf-net contract with only a message id in field 1. At its default value nothing is
 * written, so the encoded message can be empty.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
    // CaGetTiantiRewardRpt
    [Serializable, ProtoContract(Name = @"CaGetTiantiRewardRpt")]
    public class CaGetTiantiRewardRpt : IExtensible
    {
        /// <summary>
        /// Keeps unknown fields from decoding so they round-trip through this type.
        /// </summary>
        private IExtension extensionObject;

        private AsClMessageId _id = AsClMessageId.PID_CaGetTiantiRewardRpt;
        [DefaultValue(AsClMessageId.PID_CaGetTiantiRewardRpt)]
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public AsClMessageId id
        {
            get { return _id; }
            set { _id = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
