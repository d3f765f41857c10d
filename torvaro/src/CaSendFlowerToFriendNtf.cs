/*
 * A protobuf-net message that carries an error code and a friend's name as bytes alongside its
 * preset message id. Field numbers 1 to 3, not the property names, set the wire layout.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaSendFlowerToFriendNtf")]
	public class CaSendFlowerToFriendNtf : IExtensible
	{
		public CaSendFlowerToFriendNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaSendFlowerToFriendNtf;
		[DefaultValue(AsClMessageId.PID_CaSendFlowerToFriendNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Left at zero, it is not written, so readers see zero both for an explicit zero and for
		/// no value.
		/// </summary>
		private int _errcode;
		[ProtoMember(2, IsRequired = false, Name=@"errcode", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int errcode
		{
			get { return _errcode; }
			set { _errcode = value; }
		}
		/// <summary>
		/// Null by default and then not serialized; this class applies no text encoding.
		/// </summary>
		private byte[] _friend_name;
		[ProtoMember(3, IsRequired = false, Name=@"friend_name", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] friend_name
		{
			get { return _friend_name; }
			set { _friend_name = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
