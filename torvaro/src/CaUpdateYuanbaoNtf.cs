/*
 * Declares a protobuf-net message carrying one yuanbao amount with the message id;
 * SerializableAttribute is the same attribute the other messages write as Serializable.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[SerializableAttribute, ProtoContract(Name=@"CaUpdateYuanbaoNtf")]
	public class CaUpdateYuanbaoNtf : IExtensible
	{
		public CaUpdateYuanbaoNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaUpdateYuanbaoNtf;
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(AsClMessageId.PID_CaUpdateYuanbaoNtf)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Tag 2 as a TwosComplement varint; a value of 0 equals DefaultValue and is therefore
		/// skipped on write and read back as 0.
		/// </summary>
		private int _yuanbao;
		[DefaultValue(0)]
		[ProtoMember(2, IsRequired = false, Name=@"yuanbao", DataFormat = DataFormat.TwosComplement)]
		public int yuanbao
		{
			get { return _yuanbao; }
			set { _yuanbao = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
