/*
 * Protobuf-net message contract with a message id and an integer count, both optional
 * TwosComplement varints.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaBuyActionPointRpt")]
	public class CaBuyActionPointRpt : IExtensible
	{
		public CaBuyActionPointRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaBuyActionPointRpt;
		[DefaultValue(AsClMessageId.PID_CaBuyActionPointRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// count is not range-checked. The value 0 is omitted as the default, and a negative count
		/// costs ten bytes on the wire.
		/// </summary>
		private int _count;
		[ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
