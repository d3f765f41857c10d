/*
 * Defines a protobuf-net message with a message id, an int errcode and two int fields, reward_type
 * and reward.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaGetLoginRewardNtf")]
	public class CaGetLoginRewardNtf : IExtensible
	{
		public CaGetLoginRewardNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaGetLoginRewardNtf;
		[DefaultValue(AsClMessageId.PID_CaGetLoginRewardNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _errcode;
		[ProtoMember(2, IsRequired = false, Name=@"errcode", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int errcode
		{
			get { return _errcode; }
			set { _errcode = value; }
		}
		private int _reward_type;
		/// <summary>
		/// reward_type and reward are separate plain ints with tags 0x18 and 0x20, with no link
		/// between them enforced here; a 0 in either is omitted.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"reward_type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int reward_type
		{
			get { return _reward_type; }
			set { _reward_type = value; }
		}
		private int _reward;
		/// <summary>
		/// A reward of 1000 encodes as 0x20 0xE8 0x07, three bytes.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"reward", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int reward
		{
			get { return _reward; }
			set { _reward = value; }
		}
		/// <summary>
		/// Holds unknown fields so they can be serialized again.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
