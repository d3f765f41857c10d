/*
 * Defines a protobuf-net message with a message id, account and password as raw bytes, an int
 * client_version and a byte-array channel.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaLoginRpt")]
	public class CaLoginRpt : IExtensible
	{
		public CaLoginRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaLoginRpt;
		[DefaultValue(AsClMessageId.PID_CaLoginRpt)]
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
		/// The array is serialized exactly as assigned, with no conversion in this class.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"password", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] password
		{
			get { return _password; }
			set { _password = value; }
		}
		private int _client_version;
		/// <summary>
		/// A client_version of 0 is not written, so a reader can't tell it from an omitted field;
		/// version 130 encodes as 0x20 0x82 0x01.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"client_version", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int client_version
		{
			get { return _client_version; }
			set { _client_version = value; }
		}
		private byte[] _channel;
		/// <summary>
		/// channel is field 5 with tag 0x2A, and null drops it.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"channel", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] channel
		{
			get { return _channel; }
			set { _channel = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
