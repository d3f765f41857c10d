/*
 * Protobuf-net contract with a message id (field 1), errcode (field 2) and achievement_id (field
 * 3), all optional varint ints that are skipped on write when they equal their defaults.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
    // CaGetAchievementRewardNtf
    [Serializable, ProtoContract(Name = @"CaGetAchievementRewardNtf")]
    public class CaGetAchievementRewardNtf : IExtensible
    {
        private int _errcode;
        private int _achievement_id;
        private IExtension extensionObject;

        /// <summary>
        /// The initializer and DefaultValue name the same id; keeping them equal lets an omitted
        /// field 1 still decode to the right id.
        /// </summary>
        private AsClMessageId _id = AsClMessageId.PID_CaGetAchievementRewardNtf;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(AsClMessageId.PID_CaGetAchievementRewardNtf)]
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
        /// An achievement_id of 0 is not sent, so a reader sees 0 both for zero and for an absent
        /// field.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"achievement_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int achievement_id
        {
            get { return _achievement_id; }
            set { _achievement_id = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
