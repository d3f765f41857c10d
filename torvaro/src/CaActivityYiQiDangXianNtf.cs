/*
 * Protobuf-net message contract carrying a message id and two repeated int lists, count as field 2
 * and max_count as field 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaActivityYiQiDangXianNtf")]
	public class CaActivityYiQiDangXianNtf : IExtensible
	{
		public CaActivityYiQiDangXianNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaActivityYiQiDangXianNtf;
		[DefaultValue(AsClMessageId.PID_CaActivityYiQiDangXianNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Both lists are read-only and start empty, and deserializing appends to them. Without
		/// IsPacked, each element is a separate tagged varint, and nothing here keeps the two lists
		/// the same length.
		/// </summary>
		private readonly List<int> _count = new List<int>();
		[ProtoMember(2, Name=@"count", DataFormat = DataFormat.TwosComplement)]
		public List<int> count
		{
			get { return _count; }
		}
		private readonly List<int> _max_count = new List<int>();
		[ProtoMember(3, Name=@"max_count", DataFormat = DataFormat.TwosComplement)]
		public List<int> max_count
		{
			get { return _max_count; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
