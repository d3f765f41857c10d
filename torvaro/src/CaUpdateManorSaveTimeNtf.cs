/*
 * A protobuf-net message holding a preset message id and a save_seconds count.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaUpdateManorSaveTimeNtf")]
	public class CaUpdateManorSaveTimeNtf : IExtensible
	{
		public CaUpdateManorSaveTimeNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaUpdateManorSaveTimeNtf;
		[DefaultValue(AsClMessageId.PID_CaUpdateManorSaveTimeNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// An int varint in field 2, omitted on write when zero. Nothing here bounds it, so
		/// negative values also pass through, at ten bytes each on the wire.
		/// </summary>
		private int _save_seconds;
		[ProtoMember(2, IsRequired = false, Name=@"save_seconds", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int save_seconds
		{
			get { return _save_seconds; }
			set { _save_seconds = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
