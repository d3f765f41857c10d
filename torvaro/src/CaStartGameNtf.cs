/*
 * Declares a protobuf-net start-game message holding only its id under tag 1. The id is
 * initialized to its DefaultValue, so the field is not written unless changed, and a reader fills
 * it back in from this initializer.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaStartGameNtf")]
	public class CaStartGameNtf : IExtensible
	{
		public CaStartGameNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaStartGameNtf;
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(AsClMessageId.PID_CaStartGameNtf)]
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
