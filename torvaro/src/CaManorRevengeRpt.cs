/*
 * Defines a protobuf-net message with a message id and a byte-array target_name.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaManorRevengeRpt")]
	public class CaManorRevengeRpt : IExtensible
	{
		public CaManorRevengeRpt() {}
		
		/// <summary>
		/// A message read without field 1 keeps this id.
		/// </summary>
		private AsClMessageId _id = AsClMessageId.PID_CaManorRevengeRpt;
		[DefaultValue(AsClMessageId.PID_CaManorRevengeRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private byte[] _target_name;
		/// <summary>
		/// Length-delimited field 2 (tag 0x12): a 5-byte name encodes as 7 bytes, and null is left
		/// out and reads back as null.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"target_name", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] target_name
		{
			get { return _target_name; }
			set { _target_name = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
