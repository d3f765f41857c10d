/*
 * Protobuf-net contract for the CaActivityFirstRechargeRewardRpt message, which has only its id.
 * The id starts as its own message id, so a new instance can be sent as it is; the extension
 * object keeps unknown fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaActivityFirstRechargeRewardRpt")]
	public class CaActivityFirstRechargeRewardRpt : IExtensible
	{
		public CaActivityFirstRechargeRewardRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaActivityFirstRechargeRewardRpt;
		[DefaultValue(AsClMessageId.PID_CaActivityFirstRechargeRewardRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
