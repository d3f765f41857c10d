/*
 * Defines a protobuf-net message holding a message id plus account and password as raw bytes,
 * whose text encoding is left to the code that fills them.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaCreateAccountRpt")]
	public class CaCreateAccountRpt : IExtensible
	{
		public CaCreateAccountRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaCreateAccountRpt;
		[DefaultValue(AsClMessageId.PID_CaCreateAccountRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private byte[] _account;
		[ProtoMember(2, IsRequired = false, Name=@"account", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] account
		{
			get { return _account; }
			set { _account = value; }
		}
		private byte[] _password;
		/// <summary>
		/// Written as length-delimited field 3 (tag 0x1A), so an 8-byte value costs 10 bytes in
		/// all; a null array is not written at all.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"password", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] password
		{
			get { return _password; }
			set { _password = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
