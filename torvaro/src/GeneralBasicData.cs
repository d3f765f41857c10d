/*
 * A protobuf-net record describing one general: id, level and star, the current soldier and
 * formation, three equipment slots, three skills and two assistant stats, all as ints.
 * TargetBasicInfo holds up to three of these as general1 to general3. Every field is optional and
 * omitted when zero. For example, a record with only id = 5 encodes as two bytes: the tag 0x08
 * (field 1, varint) and the value 0x05.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"GeneralBasicData")]
	public class GeneralBasicData : IExtensible
	{
		public GeneralBasicData() {}
		
		private int _id;
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _level;
		[ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _star;
		[ProtoMember(3, IsRequired = false, Name=@"star", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		/// <summary>
		/// Soldier id and level travel as separate fields 4 and 5, and nothing ties them together,
		/// so a level can be sent with a zero id or the reverse.
		/// </summary>
		private int _current_soldier_id;
		[ProtoMember(4, IsRequired = false, Name=@"current_soldier_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int current_soldier_id
		{
			get { return _current_soldier_id; }
			set { _current_soldier_id = value; }
		}
		private int _current_soldier_level;
		[ProtoMember(5, IsRequired = false, Name=@"current_soldier_level", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int current_soldier_level
		{
			get { return _current_soldier_level; }
			set { _current_soldier_level = value; }
		}
		private int _current_formation_id;
		[ProtoMember(6, IsRequired = false, Name=@"current_formation_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int current_formation_id
		{
			get { return _current_formation_id; }
			set { _current_formation_id = value; }
		}
		/// <summary>
		/// Equipment ids sit in fields 7 to 9 and their levels in fields 10 to 12, paired by the
		/// number suffix. For example, equip2_id is field 8 and equip2_level is field 11, three
		/// apart.
		/// </summary>
		private int _equip1_id;
		[ProtoMember(7, IsRequired = false, Name=@"equip1_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int equip1_id
		{
			get { return _equip1_id; }
			set { _equip1_id = value; }
		}
		private int _equip2_id;
		[ProtoMember(8, IsRequired = false, Name=@"equip2_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int equip2_id
		{
			get { return _equip2_id; }
			set { _equip2_id = value; }
		}
		private int _equip3_id;
		[ProtoMember(9, IsRequired = false, Name=@"equip3_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int equip3_id
		{
			get { return _equip3_id; }
			set { _equip3_id = value; }
		}
		private int _equip1_level;
		[ProtoMember(10, IsRequired = false, Name=@"equip1_level", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int equip1_level
		{
			get { return _equip1_level; }
			set { _equip1_level = value; }
		}
		private int _equip2_level;
		[ProtoMember(11, IsRequired = false, Name=@"equip2_level", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int equip2_level
		{
			get { return _equip2_level; }
			set { _equip2_level = value; }
		}
		private int _equip3_level;
		[ProtoMember(12, IsRequired = false, Name=@"equip3_level", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int equip3_level
		{
			get { return _equip3_level; }
			set { _equip3_level = value; }
		}
		/// <summary>
		/// Skills take fields 13 to 15, the last field numbers whose varint tags fit in one byte.
		/// Field 15 gives tag 15 × 8 = 120.
		/// </summary>
		private int _skill1_id;
		[ProtoMember(13, IsRequired = false, Name=@"skill1_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int skill1_id
		{
			get { return _skill1_id; }
			set { _skill1_id = value; }
		}
		private int _skill2_id;
		[ProtoMember(14, IsRequired = false, Name=@"skill2_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int skill2_id
		{
			get { return _skill2_id; }
			set { _skill2_id = value; }
		}
		private int _skill3_id;
		[ProtoMember(15, IsRequired = false, Name=@"skill3_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int skill3_id
		{
			get { return _skill3_id; }
			set { _skill3_id = value; }
		}
		/// <summary>
		/// Field 16 is the first that needs a two-byte tag, because 16 × 8 = 128 exceeds one varint
		/// byte. Each non-zero assistant value therefore costs at least three bytes.
		/// </summary>
		private int _assistant_general_hp;
		[ProtoMember(16, IsRequired = false, Name=@"assistant_general_hp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int assistant_general_hp
		{
			get { return _assistant_general_hp; }
			set { _assistant_general_hp = value; }
		}
		/// <summary>
		/// Field 17 likewise has a two-byte tag, and a negative value adds ten bytes under
		/// TwosComplement.
		/// </summary>
		private int _assistant_general_attack;
		[ProtoMember(17, IsRequired = false, Name=@"assistant_general_attack", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int assistant_general_attack
		{
			get { return _assistant_general_attack; }
			set { _assistant_general_attack = value; }
		}
		/// <summary>
		/// Holds any fields this contract lacks, created on first need through the IExtensible call
		/// below, so they are written back when the record is re-serialized.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
