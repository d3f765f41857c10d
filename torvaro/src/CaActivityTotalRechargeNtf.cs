/*
 * Protobuf-net message contract carrying a message id, an integer total_recharge_yuanbao and a
 * repeated bool list has_get_reward. Fields left at their defaults are not written.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaActivityTotalRechargeNtf")]
	public class CaActivityTotalRechargeNtf : IExtensible
	{
		public CaActivityTotalRechargeNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaActivityTotalRechargeNtf;
		[DefaultValue(AsClMessageId.PID_CaActivityTotalRechargeNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _total_recharge_yuanbao;
		/// <summary>
		/// 0 is the DefaultValue, so a total of 0 is omitted and reads back as 0. A negative total
		/// costs ten bytes as a TwosComplement varint.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"total_recharge_yuanbao", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int total_recharge_yuanbao
		{
			get { return _total_recharge_yuanbao; }
			set { _total_recharge_yuanbao = value; }
		}
		/// <summary>
		/// The list is read-only and never null, and decoding adds items to this same list. Without
		/// IsPacked, each bool is written as its own field-3 entry.
		/// </summary>
		private readonly List<bool> _has_get_reward = new List<bool>();
		[ProtoMember(3, Name=@"has_get_reward", DataFormat = DataFormat.Default)]
		public List<bool> has_get_reward
		{
			get { return _has_get_reward; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
