/*
 * Protobuf-net message contract with a message id, an errcode and five integer fields tagged 3 to
 * 7: item_id, general_id, item_level, general_star and count. Every field is optional and
 * varint-encoded. A field equal to its default, 0 or the preset id, is left out when serializing,
 * so a receiver cannot tell an explicit 0 from an absent field.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaActivityYiQiDangXianRewardNtf")]
	public class CaActivityYiQiDangXianRewardNtf : IExtensible
	{
		public CaActivityYiQiDangXianRewardNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaActivityYiQiDangXianRewardNtf;
		[DefaultValue(AsClMessageId.PID_CaActivityYiQiDangXianRewardNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Each property is a plain wrapper over its field with no validation, so any int,
		/// including negatives, is stored and sent as given.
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
		/// Tag numbers 3 to 7 fix the wire layout. Renumbering a ProtoMember makes existing encoded
		/// messages decode into the wrong properties.
		/// </summary>
		private int _item_id;
		[ProtoMember(3, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private int _general_id;
		[ProtoMember(4, IsRequired = false, Name=@"general_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int general_id
		{
			get { return _general_id; }
			set { _general_id = value; }
		}
		private int _item_level;
		[ProtoMember(5, IsRequired = false, Name=@"item_level", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int item_level
		{
			get { return _item_level; }
			set { _item_level = value; }
		}
		private int _general_star;
		[ProtoMember(6, IsRequired = false, Name=@"general_star", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int general_star
		{
			get { return _general_star; }
			set { _general_star = value; }
		}
		/// <summary>
		/// count here is a single int, unlike the count list in CaActivityYiQiDangXianNtf.
		/// </summary>
		private int _count;
		[ProtoMember(7, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
