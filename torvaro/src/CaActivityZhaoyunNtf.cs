/*
 * Protobuf-net message contract carrying a message id, an errcode, and three integer fields after
 * them: reward_crystal, reward_item and cd_seconds, tagged 3 to 5.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaActivityZhaoyunNtf")]
	public class CaActivityZhaoyunNtf : IExtensible
	{
		public CaActivityZhaoyunNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaActivityZhaoyunNtf;
		[DefaultValue(AsClMessageId.PID_CaActivityZhaoyunNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _errcode;
		[ProtoMember(2, IsRequired = false, Name=@"errcode", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int errcode
		{
			get { return _errcode; }
			set { _errcode = value; }
		}
		/// <summary>
		/// reward_crystal and reward_item are plain ints that default to 0. Zero is omitted when
		/// writing and restored as 0 when reading.
		/// </summary>
		private int _reward_crystal;
		[ProtoMember(3, IsRequired = false, Name=@"reward_crystal", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int reward_crystal
		{
			get { return _reward_crystal; }
			set { _reward_crystal = value; }
		}
		private int _reward_item;
		[ProtoMember(4, IsRequired = false, Name=@"reward_item", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int reward_item
		{
			get { return _reward_item; }
			set { _reward_item = value; }
		}
		/// <summary>
		/// cd_seconds is stored with no range check, so a negative value is still encoded, as a
		/// ten-byte TwosComplement varint.
		/// </summary>
		private int _cd_seconds;
		[ProtoMember(5, IsRequired = false, Name=@"cd_seconds", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int cd_seconds
		{
			get { return _cd_seconds; }
			set { _cd_seconds = value; }
		}
		/// <summary>
		/// The extension store is created lazily and holds fields outside tags 1 to 5 so they are
		/// not lost on decoding.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
