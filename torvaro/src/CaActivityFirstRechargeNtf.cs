/*
 * Protobuf-net contract for the CaActivityFirstRechargeNtf message, which carries a yuanbao amount
 * and whether the reward has been taken. Its id starts as its own message id, and the extension
 * object keeps unknown fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaActivityFirstRechargeNtf")]
	public class CaActivityFirstRechargeNtf : IExtensible
	{
		public CaActivityFirstRechargeNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaActivityFirstRechargeNtf;
		[DefaultValue(AsClMessageId.PID_CaActivityFirstRechargeNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _first_recharge_yuanbao;
		/// <summary>
		/// Protobuf-net skips this field when it is 0, so a zero amount and an absent field cannot
		/// be told apart.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"first_recharge_yuanbao", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int first_recharge_yuanbao
		{
			get { return _first_recharge_yuanbao; }
			set { _first_recharge_yuanbao = value; }
		}
		private bool _has_get_reward;
		/// <summary>
		/// Written only when it is true, since false is the DefaultValue; an absent field reads as
		/// false.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"has_get_reward", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		public bool has_get_reward
		{
			get { return _has_get_reward; }
			set { _has_get_reward = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
