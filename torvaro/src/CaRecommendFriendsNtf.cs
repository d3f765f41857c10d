/*
 * A protobuf-net message carrying a message id and a repeated list of FriendSavedData. Fields that
 * this contract does not know are kept in the extension object, so they survive re-serialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaRecommendFriendsNtf")]
	public class CaRecommendFriendsNtf : IExtensible
	{
		public CaRecommendFriendsNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaRecommendFriendsNtf;
		[DefaultValue(AsClMessageId.PID_CaRecommendFriendsNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Readonly with only a getter: protobuf-net appends each decoded field-2 entry to this
		/// list. A message with no entries therefore gives an empty list, never null.
		/// </summary>
		private readonly List<FriendSavedData> _friends = new List<FriendSavedData>();
		[ProtoMember(2, Name=@"friends", DataFormat = DataFormat.Default)]
		public List<FriendSavedData> friends
		{
			get { return _friends; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
