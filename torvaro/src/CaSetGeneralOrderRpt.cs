/*
 * A protobuf-net message holding a preset message id and three general uuids in fields 2, 3 and 4,
 * one per slot.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaSetGeneralOrderRpt")]
	public class CaSetGeneralOrderRpt : IExtensible
	{
		public CaSetGeneralOrderRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaSetGeneralOrderRpt;
		[DefaultValue(AsClMessageId.PID_CaSetGeneralOrderRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// The three uuids are separate ints, and nothing checks that they differ or are non-zero.
		/// A zero is not written, so an empty slot and a zero uuid look the same to the reader.
		/// </summary>
		private int _general1_uuid;
		[ProtoMember(2, IsRequired = false, Name=@"general1_uuid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int general1_uuid
		{
			get { return _general1_uuid; }
			set { _general1_uuid = value; }
		}
		private int _general2_uuid;
		[ProtoMember(3, IsRequired = false, Name=@"general2_uuid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int general2_uuid
		{
			get { return _general2_uuid; }
			set { _general2_uuid = value; }
		}
		/// <summary>
		/// Field numbers, not property names, identify values on the wire, so renumbering this slot
		/// would make peers read it as a different slot.
		/// </summary>
		private int _general3_uuid;
		[ProtoMember(4, IsRequired = false, Name=@"general3_uuid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int general3_uuid
		{
			get { return _general3_uuid; }
			set { _general3_uuid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
