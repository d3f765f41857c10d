/*
 * Declares a protobuf-net message updating one general: the id, a GeneralSavedData record under
 * tag 2 and a deletion flag under tag 3.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaUpdateGeneralNtf")]
	public class CaUpdateGeneralNtf : IExtensible
	{
		public CaUpdateGeneralNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaUpdateGeneralNtf;
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(AsClMessageId.PID_CaUpdateGeneralNtf)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Written as a nested length-delimited message; when null it is skipped, so a receiver
		/// gets null rather than an empty record.
		/// </summary>
		private GeneralSavedData _pet;
		[DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name=@"pet", DataFormat = DataFormat.Default)]
		public GeneralSavedData pet
		{
			get { return _pet; }
			set { _pet = value; }
		}
		/// <summary>
		/// False is the default and is not written, so only a deletion is marked on the wire.
		/// </summary>
		private bool _is_deleted;
		[DefaultValue(false)]
		[ProtoMember(3, IsRequired = false, Name=@"is_deleted", DataFormat = DataFormat.Default)]
		public bool is_deleted
		{
			get { return _is_deleted; }
			set { _is_deleted = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}  
