/*
 * Declares a protobuf-net message updating one item: the id, an ItemSavedData record and a
 * deletion flag, mirroring the general update message with tags 1 to 3.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaUpdateItemNtf")]
	public class CaUpdateItemNtf : IExtensible
	{
		public CaUpdateItemNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaUpdateItemNtf;
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(AsClMessageId.PID_CaUpdateItemNtf)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Serialized as a nested message; null is the default and is left off the wire, so it also
		/// reads back as null.
		/// </summary>
		private ItemSavedData _item;
		[DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = DataFormat.Default)]
		public ItemSavedData item
		{
			get { return _item; }
			set { _item = value; }
		}
		/// <summary>
		/// Only true is written; a missing tag 3 decodes as false through the field's own default.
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
