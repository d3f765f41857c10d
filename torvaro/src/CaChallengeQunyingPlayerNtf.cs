/*
 * Protobuf-net contract of four optional fields: message id, errcode, raw byte target_name and int
 * item_uuid. The ints are varint encoded and skipped when zero; target_name is length-delimited
 * and skipped when null.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	#region CaChallengeQunyingPlayerNtf

	[Serializable, ProtoContract(Name = @"CaChallengeQunyingPlayerNtf")]
	public class CaChallengeQunyingPlayerNtf : IExtensible
	{
		private AsClMessageId _id = AsClMessageId.PID_CaChallengeQunyingPlayerNtf;
		[DefaultValue(AsClMessageId.PID_CaChallengeQunyingPlayerNtf)]
		[ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}

		private int _errcode;
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name = @"errcode", DataFormat = DataFormat.TwosComplement)]
		public int errcode
		{
			get { return _errcode; }
			set { _errcode = value; }
		}

		/// <summary>
		/// Held as bytes rather than a string, so no text encoding is applied here and sender and
		/// reader must agree on one. Null means absent and is not written.
		/// </summary>
		private byte[] _target_name;
		[DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name = @"target_name", DataFormat = DataFormat.Default)]
		public byte[] target_name
		{
			get { return _target_name; }
			set { _target_name = value; }
		}

		/// <summary>
		/// A zero item_uuid is not sent and reads back as zero, so zero cannot be told apart from a
		/// missing field 4.
		/// </summary>
		private int _item_uuid;
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name = @"item_uuid", DataFormat = DataFormat.TwosComplement)]
		public int item_uuid
		{
			get { return _item_uuid; }
			set { _item_uuid = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	#endregion
}
