/*
 * Defines a protobuf-net message with a message id and a repeated list of embedded RewardInfo
 * messages.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaLeftLoginRewardsNtf")]
	public class CaLeftLoginRewardsNtf : IExtensible
	{
		public CaLeftLoginRewardsNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaLeftLoginRewardsNtf;
		[DefaultValue(AsClMessageId.PID_CaLeftLoginRewardsNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Created once and getter-only, so readers get an empty list rather than null, and
		/// deserializing into an existing instance appends to it.
		/// </summary>
		private readonly List<RewardInfo> _left_rewards = new List<RewardInfo>();
		/// <summary>
		/// Each RewardInfo is its own length-delimited entry under tag 0x12.
		/// </summary>
		[ProtoMember(2, Name=@"left_rewards", DataFormat = DataFormat.Default)]
		public List<RewardInfo> left_rewards
		{
			get { return _left_rewards; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
