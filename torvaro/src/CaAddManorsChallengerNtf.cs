/*
 * Protobuf-net message contract with a message id and one nested value of type
 * ManorRobberSavedData.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaAddManorsChallengerNtf")]
	public class CaAddManorsChallengerNtf : IExtensible
	{
		public CaAddManorsChallengerNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaAddManorsChallengerNtf;
		[DefaultValue(AsClMessageId.PID_CaAddManorsChallengerNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// data defaults to null, so a null value is not written, and a message without field 2
		/// reads back with data still null; callers must check it.
		/// </summary>
		private ManorRobberSavedData _data;
		[ProtoMember(2, IsRequired = false, Name=@"data", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public ManorRobberSavedData data
		{
			get { return _data; }
			set { _data = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
