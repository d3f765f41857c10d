/*
 * Protobuf-net contract for the CaActivityBaozouRankingsNtf message, which carries a repeated list
 * of TableActivityBaozou entries. The id field starts as its own message id, and the extension
 * object keeps unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaActivityBaozouRankingsNtf")]
	public class CaActivityBaozouRankingsNtf : IExtensible
	{
		public CaActivityBaozouRankingsNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaActivityBaozouRankingsNtf;
		[DefaultValue(AsClMessageId.PID_CaActivityBaozouRankingsNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// The list is readonly and created up front, so deserialisation adds entries to it; it is
		/// never null, and a message with no entries yields an empty list.
		/// </summary>
		private readonly List<TableActivityBaozou> _info = new List<TableActivityBaozou>();
		[ProtoMember(2, Name=@"info", DataFormat = DataFormat.Default)]
		public List<TableActivityBaozou> info
		{
			get { return _info; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
