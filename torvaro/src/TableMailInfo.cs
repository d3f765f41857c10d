/*
 * A protobuf-net record for one mail. It holds an int id, a title and content as bytes, an int
 * send_time, a has_read flag, and four more ints (yuanbao, gold, crystal, action_point), followed
 * by four item slots and two general slots spread across fields 10 to 27. The slots are flattened
 * into fixed numbered fields rather than repeated lists, so the contract can carry at most four
 * items and two generals. Every field is optional and left off the wire when it holds its default.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"TableMailInfo")]
	public class TableMailInfo : IExtensible
	{
		public TableMailInfo() {}
		
		private int _id;
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Title and content are raw bytes with no encoding applied by this class, and each null
		/// array is omitted. A length-delimited field carries its byte count first, so a 10-byte
		/// title costs 1 tag byte, 1 length byte and 10 data bytes.
		/// </summary>
		private byte[] _title;
		[ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] title
		{
			get { return _title; }
			set { _title = value; }
		}
		private byte[] _content;
		[ProtoMember(3, IsRequired = false, Name=@"content", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] content
		{
			get { return _content; }
			set { _content = value; }
		}
		/// <summary>
		/// An int with no unit or epoch stated here. Being an int, it cannot exceed 2,147,483,647,
		/// and zero is omitted on write.
		/// </summary>
		private int _send_time;
		[ProtoMember(4, IsRequired = false, Name=@"send_time", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int send_time
		{
			get { return _send_time; }
			set { _send_time = value; }
		}
		/// <summary>
		/// Encoded as a varint 0 or 1 under DataFormat.Default. False is the DefaultValue, so only
		/// true writes field 5.
		/// </summary>
		private bool _has_read;
		[ProtoMember(5, IsRequired = false, Name=@"has_read", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		public bool has_read
		{
			get { return _has_read; }
			set { _has_read = value; }
		}
		/// <summary>
		/// yuanbao, gold, crystal and action_point in fields 6 to 9 are independent ints, each
		/// written only when non-zero. A mail with gold alone sends just field 7 among them.
		/// </summary>
		private int _yuanbao;
		[ProtoMember(6, IsRequired = false, Name=@"yuanbao", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int yuanbao
		{
			get { return _yuanbao; }
			set { _yuanbao = value; }
		}
		private int _gold;
		[ProtoMember(7, IsRequired = false, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		private int _crystal;
		[ProtoMember(8, IsRequired = false, Name=@"crystal", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int crystal
		{
			get { return _crystal; }
			set { _crystal = value; }
		}
		private int _action_point;
		[ProtoMember(9, IsRequired = false, Name=@"action_point", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int action_point
		{
			get { return _action_point; }
			set { _action_point = value; }
		}
		/// <summary>
		/// Each item slot is a triple of id, level and count. Slot n uses fields 3n + 7 to 3n + 9,
		/// so slot 1 uses 10, 11 and 12, and slot 4 uses 19, 20 and 21.
		/// </summary>
		private int _item_id1;
		[ProtoMember(10, IsRequired = false, Name=@"item_id1", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int item_id1
		{
			get { return _item_id1; }
			set { _item_id1 = value; }
		}
		/// <summary>
		/// Levels and counts are not tied to item ids here, so a slot whose id is zero may still
		/// carry a non-zero count on the wire.
		/// </summary>
		private int _item_level1;
		[ProtoMember(11, IsRequired = false, Name=@"item_level1", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int item_level1
		{
			get { return _item_level1; }
			set { _item_level1 = value; }
		}
		private int _item_count1;
		[ProtoMember(12, IsRequired = false, Name=@"item_count1", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int item_count1
		{
			get { return _item_count1; }
			set { _item_count1 = value; }
		}
		private int _item_id2;
		[ProtoMember(13, IsRequired = false, Name=@"item_id2", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int item_id2
		{
			get { return _item_id2; }
			set { _item_id2 = value; }
		}
		private int _item_level2;
		[ProtoMember(14, IsRequired = false, Name=@"item_level2", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int item_level2
		{
			get { return _item_level2; }
			set { _item_level2 = value; }
		}
		private int _item_count2;
		[ProtoMember(15, IsRequired = false, Name=@"item_count2", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int item_count2
		{
			get { return _item_count2; }
			set { _item_count2 = value; }
		}
		/// <summary>
		/// Slot 3 starts at field 16, so from here on every tag needs two bytes, because 16 × 8 =
		/// 128 no longer fits in one varint byte.
		/// </summary>
		private int _item_id3;
		[ProtoMember(16, IsRequired = false, Name=@"item_id3", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int item_id3
		{
			get { return _item_id3; }
			set { _item_id3 = value; }
		}
		private int _item_level3;
		[ProtoMember(17, IsRequired = false, Name=@"item_level3", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int item_level3
		{
			get { return _item_level3; }
			set { _item_level3 = value; }
		}
		private int _item_count3;
		[ProtoMember(18, IsRequired = false, Name=@"item_count3", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int item_count3
		{
			get { return _item_count3; }
			set { _item_count3 = value; }
		}
		private int _item_id4;
		[ProtoMember(19, IsRequired = false, Name=@"item_id4", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int item_id4
		{
			get { return _item_id4; }
			set { _item_id4 = value; }
		}
		private int _item_level4;
		[ProtoMember(20, IsRequired = false, Name=@"item_level4", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int item_level4
		{
			get { return _item_level4; }
			set { _item_level4 = value; }
		}
		private int _item_count4;
		[ProtoMember(21, IsRequired = false, Name=@"item_count4", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int item_count4
		{
			get { return _item_count4; }
			set { _item_count4 = value; }
		}
		/// <summary>
		/// Each general slot is a triple of id, level and star. Slot 1 uses fields 22 to 24 and
		/// slot 2 uses fields 25 to 27.
		/// </summary>
		private int _general_id1;
		[ProtoMember(22, IsRequired = false, Name=@"general_id1", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int general_id1
		{
			get { return _general_id1; }
			set { _general_id1 = value; }
		}
		private int _general_level1;
		[ProtoMember(23, IsRequired = false, Name=@"general_level1", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int general_level1
		{
			get { return _general_level1; }
			set { _general_level1 = value; }
		}
		private int _general_star1;
		[ProtoMember(24, IsRequired = false, Name=@"general_star1", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int general_star1
		{
			get { return _general_star1; }
			set { _general_star1 = value; }
		}
		private int _general_id2;
		[ProtoMember(25, IsRequired = false, Name=@"general_id2", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int general_id2
		{
			get { return _general_id2; }
			set { _general_id2 = value; }
		}
		private int _general_level2;
		[ProtoMember(26, IsRequired = false, Name=@"general_level2", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int general_level2
		{
			get { return _general_level2; }
			set { _general_level2 = value; }
		}
		private int _general_star2;
		[ProtoMember(27, IsRequired = false, Name=@"general_star2", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int general_star2
		{
			get { return _general_star2; }
			set { _general_star2 = value; }
		}
		/// <summary>
		/// Holds fields this contract does not name, so a mail that is read and written again keeps
		/// them. The object is made only when GetExtensionObject is called with createIfMissing
		/// true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
