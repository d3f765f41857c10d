/*
 * Protobuf-net message contract carrying a message id and friend_name as a byte array.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaAddFriendRpt")]
	public class CaAddFriendRpt : IExtensible
	{
		public CaAddFriendRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaAddFriendRpt;
		[DefaultValue(AsClMessageId.PID_CaAddFriendRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// The byte array is length-delimited as field 2. A null value is skipped, and the array
		/// reference is stored and returned without copying.
		/// </summary>
		private byte[] _friend_name;
		[ProtoMember(2, IsRequired = false, Name=@"friend_name", DataFormat = DataFormat.Default)]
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
