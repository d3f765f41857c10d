/*
 * Declares a protobuf-net message carrying a single experience value alongside the id. Both fields
 * use TwosComplement varints, and each is omitted on write when it holds its default.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaUpdateExpNtf")]
	public class CaUpdateExpNtf : IExtensible
	{
		public CaUpdateExpNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaUpdateExpNtf;
		[DefaultValue(AsClMessageId.PID_CaUpdateExpNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// An int here, while the basic-info message carries exp as a long, so values above
		/// int.MaxValue cannot travel in this message.
		/// </summary>
		private int _exp;
		[DefaultValue(0)]
		[ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
