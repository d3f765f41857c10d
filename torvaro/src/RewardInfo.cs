/*
 * A protobuf-net record pairing an int reward_type with an int reward, both in varint fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"RewardInfo")]
	public class RewardInfo : IExtensible
	{
		public RewardInfo() {}
		
		/// <summary>
		/// Nothing here maps reward_type values to meanings. A zero type and a zero reward are both
		/// left off the wire and read back as zero.
		/// </summary>
		private int _reward_type;
		[ProtoMember(1, IsRequired = false, Name=@"reward_type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int reward_type
		{
			get { return _reward_type; }
			set { _reward_type = value; }
		}
		private int _reward;
		[ProtoMember(2, IsRequired = false, Name=@"reward", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int reward
		{
			get { return _reward; }
			set { _reward = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
