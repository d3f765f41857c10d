/*
 * Protobuf-net contract of a message id (field 1) and an achievement_id (field 2), both optional
 * and left out when at their defaults.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
    // CaGetAchievementRewardRpt
    [Serializable, ProtoContract(Name = @"CaGetAchievementRewardRpt")]
    public class CaGetAchievementRewardRpt : IExtensible
    {
        private int _achievement_id;
        private IExtension extensionObject;

        private AsClMessageId _id = AsClMessageId.PID_CaGetAchievementRewardRpt;
        [DefaultValue(AsClMessageId.PID_CaGetAchievementRewardRpt)]
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public AsClMessageId id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Here achievement_id is field 2, while CaGetAchievementRewardNtf carries it as field 3,
        /// so the two contracts do not share a layout.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"achievement_id", DataFormat = DataFormat.TwosComplement)]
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
