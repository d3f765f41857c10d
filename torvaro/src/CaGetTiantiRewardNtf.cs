/*
 * Defines a protobuf-net message with a message id, an int errcode and three int amounts, exploit,
 * gold and exp, in fields 3 to 5.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaGetTiantiRewardNtf")]
	public class CaGetTiantiRewardNtf : IExtensible
	{
		public CaGetTiantiRewardNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaGetTiantiRewardNtf;
		[DefaultValue(AsClMessageId.PID_CaGetTiantiRewardNtf)]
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
		private int _exploit;
		/// <summary>
		/// Each amount is independent and optional, and only nonzero ones are written: a message
		/// with just gold = 50 carries only tag 0x20 and 0x32 for its amounts.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"exploit", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int exploit
		{
			get { return _exploit; }
			set { _exploit = value; }
		}
		private int _gold;
		[ProtoMember(4, IsRequired = false, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		private int _exp;
		/// <summary>
		/// exp uses tag 0x28; under TwosComplement a negative amount takes ten value bytes.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		/// <summary>
		/// Created lazily for unknown fields.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
