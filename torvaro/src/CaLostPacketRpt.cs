/*
 * Defines a protobuf-net message with a message id and an int protoid.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaLostPacketRpt")]
	public class CaLostPacketRpt : IExtensible
	{
		public CaLostPacketRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaLostPacketRpt;
		[DefaultValue(AsClMessageId.PID_CaLostPacketRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _protoid;
		/// <summary>
		/// protoid is a plain int, not typed as AsClMessageId like id; a value of 0 is omitted, and
		/// 200 encodes as 0x10 0xC8 0x01.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"protoid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int protoid
		{
			get { return _protoid; }
			set { _protoid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
