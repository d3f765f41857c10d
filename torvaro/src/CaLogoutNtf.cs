/*
 * Defines a protobuf-net message with only a message id and an int errcode.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaLogoutNtf")]
	public class CaLogoutNtf : IExtensible
	{
		public CaLogoutNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaLogoutNtf;
		[DefaultValue(AsClMessageId.PID_CaLogoutNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _errcode;
		/// <summary>
		/// With errcode 0 and the default id, serialization yields zero bytes; errcode 2 yields
		/// 0x10 0x02.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"errcode", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int errcode
		{
			get { return _errcode; }
			set { _errcode = value; }
		}
		/// <summary>
		/// Lazily created by Extensible.GetExtensionObject when asked with createIfMissing true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
