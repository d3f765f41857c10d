/*
 * A protobuf-net message carrying a preset message id and the redeem code as raw bytes.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaRedeemCodeRpt")]
	public class CaRedeemCodeRpt : IExtensible
	{
		public CaRedeemCodeRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaRedeemCodeRpt;
		[DefaultValue(AsClMessageId.PID_CaRedeemCodeRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Sent as length-delimited field 2, with no text encoding applied by this class. Null is
		/// the DefaultValue, so an unset code is left off the wire and reads back as null.
		/// </summary>
		private byte[] _redeem_code;
		[ProtoMember(2, IsRequired = false, Name=@"redeem_code", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] redeem_code
		{
			get { return _redeem_code; }
			set { _redeem_code = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
