/*
 * Declares a protobuf-net message carrying a position value with the message id, each omitted on
 * write when equal to its default.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaWaitInLineNtf")]
	public class CaWaitInLineNtf : IExtensible
	{
		public CaWaitInLineNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaWaitInLineNtf;
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(AsClMessageId.PID_CaWaitInLineNtf)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Position 0 is the default and is not sent; the reader's field starts at 0, so it still
		/// decodes as 0.
		/// </summary>
		private int _pos;
		[DefaultValue(0)]
		[ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
