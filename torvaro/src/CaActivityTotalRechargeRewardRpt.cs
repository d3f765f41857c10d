/*
 * Protobuf-net message contract with a message id and an integer reward_index, each encoded as a
 * TwosComplement varint.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaActivityTotalRechargeRewardRpt")]
	public class CaActivityTotalRechargeRewardRpt : IExtensible
	{
		public CaActivityTotalRechargeRewardRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaActivityTotalRechargeRewardRpt;
		[DefaultValue(AsClMessageId.PID_CaActivityTotalRechargeRewardRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// 0 is the DefaultValue, so reward_index 0 is left off the wire and the receiver reads 0
		/// from the absent field. Index 0 still arrives as 0, and 300 takes two bytes.
		/// </summary>
		private int _reward_index;
		[ProtoMember(2, IsRequired = false, Name=@"reward_index", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int reward_index
		{
			get { return _reward_index; }
			set { _reward_index = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
