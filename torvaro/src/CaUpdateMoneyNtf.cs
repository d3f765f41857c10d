/*
 * Declares a protobuf-net message carrying one integer money value next to the message id, under
 * tags 1 and 2.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaUpdateMoneyNtf")]
	public class CaUpdateMoneyNtf : IExtensible
	{
		public CaUpdateMoneyNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaUpdateMoneyNtf;
		[DefaultValue(AsClMessageId.PID_CaUpdateMoneyNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// A negative amount is encoded as a ten-byte varint because of TwosComplement; zero is
		/// omitted and decodes back to zero.
		/// </summary>
		private int _money;
		[DefaultValue(0)]
		[ProtoMember(2, IsRequired = false, Name=@"money", DataFormat = DataFormat.TwosComplement)]
		public int money
		{
			get { return _money; }
			set { _money = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
