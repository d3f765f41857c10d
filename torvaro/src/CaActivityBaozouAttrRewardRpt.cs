/*
 * Protobuf-net contract for the CaActivityBaozouAttrRewardRpt message, which carries a mode. Its
 * id starts as its own message id, and the extension object keeps any fields that this contract
 * does not declare.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaActivityBaozouAttrRewardRpt")]
	public class CaActivityBaozouAttrRewardRpt : IExtensible
	{
		public CaActivityBaozouAttrRewardRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaActivityBaozouAttrRewardRpt;
		[DefaultValue(AsClMessageId.PID_CaActivityBaozouAttrRewardRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _mode;
		/// <summary>
		/// Protobuf-net omits this field when it equals the DefaultValue of 0, so mode 0 and a
		/// missing field read the same.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"mode", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int mode
		{
			get { return _mode; }
			set { _mode = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
