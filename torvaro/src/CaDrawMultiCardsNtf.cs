/*
 * Defines a protobuf-net message with a message id, an int errcode and a repeated list of int
 * general_uuid values.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaDrawMultiCardsNtf")]
	public class CaDrawMultiCardsNtf : IExtensible
	{
		public CaDrawMultiCardsNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaDrawMultiCardsNtf;
		[DefaultValue(AsClMessageId.PID_CaDrawMultiCardsNtf)]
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
		/// Created once with no setter, so protobuf-net adds the values it reads to this list and
		/// callers fill it with Add; it is never null.
		/// </summary>
		private readonly List<int> _general_uuid = new List<int>();
		/// <summary>
		/// Not packed, so each entry carries its own tag: uuids 1, 2 and 3 take 6 bytes, 0x18 and
		/// one value byte each.
		/// </summary>
		[ProtoMember(3, Name=@"general_uuid", DataFormat = DataFormat.TwosComplement)]
		public List<int> general_uuid
		{
			get { return _general_uuid; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
