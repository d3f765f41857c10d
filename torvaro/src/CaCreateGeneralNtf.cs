/*
 * Defines a protobuf-net message with a message id, an int errcode and an int general_uuid.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaCreateGeneralNtf")]
	public class CaCreateGeneralNtf : IExtensible
	{
		public CaCreateGeneralNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaCreateGeneralNtf;
		[DefaultValue(AsClMessageId.PID_CaCreateGeneralNtf)]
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
		private int _general_uuid;
		/// <summary>
		/// Sent as tag 0x18 then a varint; under TwosComplement a negative uuid grows to ten value
		/// bytes, and 0 is omitted and reads back as 0.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"general_uuid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int general_uuid
		{
			get { return _general_uuid; }
			set { _general_uuid = value; }
		}
		/// <summary>
		/// Set up lazily through Extensible.GetExtensionObject; it stores fields with unknown
		/// numbers met while reading.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
