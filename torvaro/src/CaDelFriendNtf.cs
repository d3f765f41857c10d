/*
 * Defines a protobuf-net message with a message id, an int errcode and a byte-array friend_name in
 * fields 1 to 3.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaDelFriendNtf")]
	public class CaDelFriendNtf : IExtensible
	{
		public CaDelFriendNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaDelFriendNtf;
		[DefaultValue(AsClMessageId.PID_CaDelFriendNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _errcode;
		/// <summary>
		/// A 0 errcode is skipped on write, so with the default id and a null friend_name the
		/// message serializes to no bytes at all.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"errcode", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int errcode
		{
			get { return _errcode; }
			set { _errcode = value; }
		}
		private byte[] _friend_name;
		[ProtoMember(3, IsRequired = false, Name=@"friend_name", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] friend_name
		{
			get { return _friend_name; }
			set { _friend_name = value; }
		}
		/// <summary>
		/// Created only on demand, so an instance that never met unknown fields keeps this null.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
