/*
 * A protobuf-net record for one item with a uuid, an id, count, level, exp and a general_uuid, all
 * ints that are omitted on write when zero. Pieces and Store each hold a list of these records.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"ItemSavedData")]
	public class ItemSavedData : IExtensible
	{
		public ItemSavedData() {}
		
		/// <summary>
		/// uuid (field 1) and id (field 2) are separate fields, and this class enforces no link
		/// between them, so swapping them would still serialize without error.
		/// </summary>
		private int _uuid;
		[ProtoMember(1, IsRequired = false, Name=@"uuid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int uuid
		{
			get { return _uuid; }
			set { _uuid = value; }
		}
		private int _id;
		[ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _count;
		[ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		private int _level;
		[ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _exp;
		[ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		/// <summary>
		/// Zero is not written, so an item whose general_uuid is zero carries no field 6 at all.
		/// </summary>
		private int _general_uuid;
		[ProtoMember(6, IsRequired = false, Name=@"general_uuid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int general_uuid
		{
			get { return _general_uuid; }
			set { _general_uuid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
