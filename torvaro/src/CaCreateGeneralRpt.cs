/*
 * Defines a protobuf-net message with a message id and a single int general_id.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaCreateGeneralRpt")]
	public class CaCreateGeneralRpt : IExtensible
	{
		public CaCreateGeneralRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaCreateGeneralRpt;
		[DefaultValue(AsClMessageId.PID_CaCreateGeneralRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// A general_id of 0 is never written, so a receiver can't tell 0 from an absent field.
		/// </summary>
		private int _general_id;
		[ProtoMember(2, IsRequired = false, Name=@"general_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int general_id
		{
			get { return _general_id; }
			set { _general_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
