/*
 * Declares a protobuf-net message carrying a new level value with its id, both as TwosComplement
 * varints and each skipped on write when equal to its default.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaUpdateLevelNtf")]
	public class CaUpdateLevelNtf : IExtensible
	{
		public CaUpdateLevelNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaUpdateLevelNtf;
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(AsClMessageId.PID_CaUpdateLevelNtf)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Level 0 equals the DefaultValue, so it is sent as no field at all and reads back as 0
		/// from the field's zero initial value.
		/// </summary>
		private int _level;
		[DefaultValue(0)]
		[ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	 
}
