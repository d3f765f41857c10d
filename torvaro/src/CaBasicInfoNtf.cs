/*
 * Declares the protobuf-net contract for a message carrying a character's basic state: a message
 * id, a new-character flag, a name as raw bytes, experience, level, several integer balances, and
 * ten repeated lists of saved-data records. Scalars use tags 1 to 10 and lists use tags 51 to 60,
 * and protobuf-net matches fields by these numbers, not by property names. Each scalar whose value
 * equals its DefaultValue is left off the wire, and on read the constructor's field initializers
 * supply it. Unknown fields are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaBasicInfoNtf")]
	public class CaBasicInfoNtf : IExtensible
	{
		public CaBasicInfoNtf() {}
		
		/// <summary>
		/// Starts as this message's own id, which equals the DefaultValue, so protobuf-net omits
		/// the field on write unless it is changed, and a reader gets it back from this
		/// initializer. Changing the initializer without also changing the DefaultValue would break
		/// that round trip.
		/// </summary>
		private AsClMessageId _id = AsClMessageId.PID_CaBasicInfoNtf;
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(AsClMessageId.PID_CaBasicInfoNtf)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// False is the default and is not written, so only a true flag appears on the wire.
		/// </summary>
		private bool _is_new_character;
		[DefaultValue(false)]
		[ProtoMember(2, IsRequired = false, Name=@"is_new_character", DataFormat = DataFormat.Default)]
		public bool is_new_character
		{
			get { return _is_new_character; }
			set { _is_new_character = value; }
		}
		/// <summary>
		/// Holds raw bytes with no text encoding applied in this class; null is the default and is
		/// not written, so a missing name reads back as null.
		/// </summary>
		private byte[] _role_name;
		[DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name=@"role_name", DataFormat = DataFormat.Default)]
		public byte[] role_name
		{
			get { return _role_name; }
			set { _role_name = value; }
		}
		/// <summary>
		/// Only exp is a long in this message; TwosComplement writes it as a plain varint, so a
		/// negative value costs ten bytes on the wire.
		/// </summary>
		private long _exp;
		[ProtoMember(4, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private int _level;
		[ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _yuanbao;
		[DefaultValue(0)]
		[ProtoMember(6, IsRequired = false, Name=@"yuanbao", DataFormat = DataFormat.TwosComplement)]
		public int yuanbao
		{
			get { return _yuanbao; }
			set { _yuanbao = value; }
		}
		private int _gold;
		[DefaultValue(0)]
		[ProtoMember(7, IsRequired = false, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		private int _exploit;
		[DefaultValue(0)]
		[ProtoMember(8, IsRequired = false, Name=@"exploit", DataFormat = DataFormat.TwosComplement)]
		public int exploit
		{
			get { return _exploit; }
			set { _exploit = value; }
		}
		private int _crystal;
		[ProtoMember(9, IsRequired = false, Name=@"crystal", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int crystal
		{
			get { return _crystal; }
			set { _crystal = value; }
		}
		private int _action_point;
		[DefaultValue(0)]
		[ProtoMember(10, IsRequired = false, Name=@"action_point", DataFormat = DataFormat.TwosComplement)]
		public int action_point
		{
			get { return _action_point; }
			set { _action_point = value; }
		}
		/// <summary>
		/// Each list is created once and exposed without a setter, so protobuf-net adds decoded
		/// elements to the existing instance; merging into an object that already holds elements
		/// appends to them rather than replacing them. Each element is written as its own
		/// length-delimited record under the list's tag.
		/// </summary>
		private readonly List<GeneralSavedData> _generals = new List<GeneralSavedData>();
        [ProtoMember(51, Name = @"generals", DataFormat = DataFormat.Default)]
		public List<GeneralSavedData> generals
		{
			get { return _generals; }
		}
  
		private readonly List<ItemSavedData> _items = new List<ItemSavedData>();
        [ProtoMember(52, Name = @"items", DataFormat = DataFormat.Default)]
		public List<ItemSavedData> items
		{
			get { return _items; }
		}
  
		private readonly List<WorldMapSavedData> _world_maps = new List<WorldMapSavedData>();
        [ProtoMember(53, Name = @"world_maps", DataFormat = DataFormat.Default)]
		public List<WorldMapSavedData> world_maps
		{
			get { return _world_maps; }
		}
  
		private readonly List<RegionalMapSavedData> _regional_maps = new List<RegionalMapSavedData>();
        [ProtoMember(54, Name = @"regional_maps", DataFormat = DataFormat.Default)]
		public List<RegionalMapSavedData> regional_maps
		{
			get { return _regional_maps; }
		}
  
		private readonly List<ManorSavedData> _manors = new List<ManorSavedData>();
        [ProtoMember(55, Name = @"manors", DataFormat = DataFormat.Default)]
		public List<ManorSavedData> manors
		{
			get { return _manors; }
		}
  
		private readonly List<FriendSavedData> _friends = new List<FriendSavedData>();
        [ProtoMember(56, Name = @"friends", DataFormat = DataFormat.Default)]
		public List<FriendSavedData> friends
		{
			get { return _friends; }
		}
  
		private readonly List<EnemySavedData> _enemys = new List<EnemySavedData>();
        [ProtoMember(57, Name = @"enemys", DataFormat = DataFormat.Default)]
		public List<EnemySavedData> enemys
		{
			get { return _enemys; }
		}
  
		private readonly List<PieceRobberSavedData> _robbered_pieces = new List<PieceRobberSavedData>();
        [ProtoMember(58, Name = @"robbered_pieces", DataFormat = DataFormat.Default)]
		public List<PieceRobberSavedData> robbered_pieces
		{
			get { return _robbered_pieces; }
		}
  
		private readonly List<ManorRobberSavedData> _robbered_manors = new List<ManorRobberSavedData>();
        [ProtoMember(59, Name = @"robbered_manors", DataFormat = DataFormat.Default)]
		public List<ManorRobberSavedData> robbered_manors
		{
			get { return _robbered_manors; }
		}
  
		/// <summary>
		/// As with the other lists, an empty list writes nothing, so a reader cannot tell an empty
		/// list from an absent one.
		/// </summary>
		private readonly List<CustomSavedData> _client_custom_datas = new List<CustomSavedData>();
        [ProtoMember(60, Name = @"client_custom_datas", DataFormat = DataFormat.Default)]
		public List<CustomSavedData> client_custom_datas
		{
			get { return _client_custom_datas; }
		}
  
		/// <summary>
		/// Stores fields whose tags this contract does not declare; Extensible.GetExtensionObject
		/// creates it lazily only when createIfMissing is true, so unrecognized fields survive a
		/// read and re-write.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
