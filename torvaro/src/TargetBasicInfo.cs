/*
 * A protobuf-net record describing a target: a name as bytes, level, ranking, looted_manor_gold,
 * and up to three nested GeneralBasicData entries in fields 5 to 7. It is carried as the target
 * field of CaTiantiPlayerDetailInfoNtf and CaUpdatePlayerBattleDataNtf.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"TargetBasicInfo")]
	public class TargetBasicInfo : IExtensible
	{
		public TargetBasicInfo() {}
		
		/// <summary>
		/// Null means no name and is not serialized; no text encoding is applied here.
		/// </summary>
		private byte[] _name;
		[ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _level;
		[ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _ranking;
		[ProtoMember(3, IsRequired = false, Name=@"ranking", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int ranking
		{
			get { return _ranking; }
			set { _ranking = value; }
		}
		/// <summary>
		/// Zero is omitted on write, as with level and ranking.
		/// </summary>
		private int _looted_manor_gold;
		[ProtoMember(4, IsRequired = false, Name=@"looted_manor_gold", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int looted_manor_gold
		{
			get { return _looted_manor_gold; }
			set { _looted_manor_gold = value; }
		}
		/// <summary>
		/// Each general is a length-delimited sub-message, written only when non-null. A target
		/// with one general sends field 5 alone, and general2 and general3 read back null, not as
		/// empty records.
		/// </summary>
		private GeneralBasicData _general1;
		[ProtoMember(5, IsRequired = false, Name=@"general1", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public GeneralBasicData general1
		{
			get { return _general1; }
			set { _general1 = value; }
		}
		private GeneralBasicData _general2;
		[ProtoMember(6, IsRequired = false, Name=@"general2", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public GeneralBasicData general2
		{
			get { return _general2; }
			set { _general2 = value; }
		}
		private GeneralBasicData _general3;
		[ProtoMember(7, IsRequired = false, Name=@"general3", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public GeneralBasicData general3
		{
			get { return _general3; }
			set { _general3 = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
