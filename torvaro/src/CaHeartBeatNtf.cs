/*
 * Declares a protobuf-net heartbeat message whose only field is its id; because the id starts
 * equal to its DefaultValue, an unchanged instance serializes to zero bytes apart from any
 * retained extension fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaHeartBeatNtf")]
	public class CaHeartBeatNtf : IExtensible
	{
		public CaHeartBeatNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaHeartBeatNtf;
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(AsClMessageId.PID_CaHeartBeatNtf)]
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
