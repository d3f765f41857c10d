/*
 * A protobuf-net wrapper around a repeated list of ItemSavedData; its contract matches Pieces
 * field for field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"Store")]
	public class Store : IExtensible
	{
		public Store() {}
		
		/// <summary>
		/// Readonly with no setter: protobuf-net adds decoded items to this list in the order they
		/// are read.
		/// </summary>
		private readonly List<ItemSavedData> _items = new List<ItemSavedData>();
		[ProtoMember(1, Name=@"items", DataFormat = DataFormat.Default)]
		public List<ItemSavedData> items
		{
			get { return _items; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
