/*
 * Defines a protobuf-net message with a message id, an int errcode, an int time and two byte
 * arrays, secret_key and account.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaLoginNtf")]
	public class CaLoginNtf : IExtensible
	{
		public CaLoginNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaLoginNtf;
		[DefaultValue(AsClMessageId.PID_CaLoginNtf)]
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
		private int _time;
		/// <summary>
		/// time is a signed 32-bit int sent as a varint after tag 0x18; 0 is omitted, so a zero
		/// time and a missing one read the same.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		private byte[] _secret_key;
		/// <summary>
		/// Kept as raw bytes: the setter stores the caller's array as is, and null leaves field 4
		/// (tag 0x22) out.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"secret_key", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] secret_key
		{
			get { return _secret_key; }
			set { _secret_key = value; }
		}
		private byte[] _account;
		/// <summary>
		/// account is field 5, tag 0x2A.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"account", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] account
		{
			get { return _account; }
			set { _account = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
