/*
 * A protobuf-net message that carries an error code and a nested TargetBasicInfo next to its
 * preset message id.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaTiantiPlayerDetailInfoNtf")]
	public class CaTiantiPlayerDetailInfoNtf : IExtensible
	{
		public CaTiantiPlayerDetailInfoNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaTiantiPlayerDetailInfoNtf;
		[DefaultValue(AsClMessageId.PID_CaTiantiPlayerDetailInfoNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _errcode;
		[ProtoMember(2, IsRequired = false, Name=@"errcode", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int errcode
		{
			get { return _errcode; }
			set { _errcode = value; }
		}
		/// <summary>
		/// Serialized as a length-delimited sub-message and skipped when null. A message carrying
		/// only an error code therefore leaves target null, so check it before reading its members.
		/// </summary>
		private TargetBasicInfo _target;
		[ProtoMember(3, IsRequired = false, Name=@"target", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public TargetBasicInfo target
		{
			get { return _target; }
			set { _target = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
