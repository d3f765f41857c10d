/*
 * Protobuf-net contract for the CaAccountStateRpt message, carrying a step number. The id field
 * starts as its own message id, so a new instance is already tagged for dispatch, and the
 * extension object keeps unknown fields read from the wire.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaAccountStateRpt")]
	public class CaAccountStateRpt : IExtensible
	{
		public CaAccountStateRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaAccountStateRpt;
		[DefaultValue(AsClMessageId.PID_CaAccountStateRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _step;
		/// <summary>
		/// Written as a varint; protobuf-net skips it when it equals the DefaultValue of 0.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"step", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int step
		{
			get { return _step; }
			set { _step = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
