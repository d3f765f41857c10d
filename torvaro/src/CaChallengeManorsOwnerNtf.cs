/*
 * Protobuf-net message contract with a message id, an errcode, target_name as raw bytes, and
 * integer gold and item_uuid fields tagged 4 and 5. Fields at their defaults, null for the name
 * and 0 for the ints, are omitted when writing, so a reader sees them as unset defaults.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaChallengeManorsOwnerNtf")]
	public class CaChallengeManorsOwnerNtf : IExtensible
	{
		public CaChallengeManorsOwnerNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaChallengeManorsOwnerNtf;
		[DefaultValue(AsClMessageId.PID_CaChallengeManorsOwnerNtf)]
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
		/// target_name is kept as bytes with no text decoding here. A null array is skipped, and an
		/// absent field 3 leaves it null.
		/// </summary>
		private byte[] _target_name;
		[ProtoMember(3, IsRequired = false, Name=@"target_name", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] target_name
		{
			get { return _target_name; }
			set { _target_name = value; }
		}
		/// <summary>
		/// gold is a plain int with no range check. A negative amount is still encoded, as a
		/// ten-byte TwosComplement varint.
		/// </summary>
		private int _gold;
		[ProtoMember(4, IsRequired = false, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		/// <summary>
		/// Despite being an identifier field, item_uuid is only an int, and 0 cannot be told apart
		/// from an absent field 5.
		/// </summary>
		private int _item_uuid;
		[ProtoMember(5, IsRequired = false, Name=@"item_uuid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int item_uuid
		{
			get { return _item_uuid; }
			set { _item_uuid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
