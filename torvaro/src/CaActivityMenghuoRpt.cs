/*
 * Protobuf-net message contract holding only a message id, preset by its field initializer to this
 * message's own AsClMessageId value.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaActivityMenghuoRpt")]
	public class CaActivityMenghuoRpt : IExtensible
	{
		public CaActivityMenghuoRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaActivityMenghuoRpt;
		/// <summary>
		/// protobuf-net omits a value equal to DefaultValue, so field 1 goes on the wire only once
		/// id is set to some other value.
		/// </summary>
		[DefaultValue(AsClMessageId.PID_CaActivityMenghuoRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
