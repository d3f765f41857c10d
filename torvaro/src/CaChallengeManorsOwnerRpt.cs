/*
 * Protobuf-net message contract with a message id, target_name as raw bytes and a bool is_success.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaChallengeManorsOwnerRpt")]
	public class CaChallengeManorsOwnerRpt : IExtensible
	{
		public CaChallengeManorsOwnerRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaChallengeManorsOwnerRpt;
		[DefaultValue(AsClMessageId.PID_CaChallengeManorsOwnerRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// A null target_name is not written as field 2, and the getter returns the stored array
		/// reference itself.
		/// </summary>
		private byte[] _target_name;
		[ProtoMember(2, IsRequired = false, Name=@"target_name", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] target_name
		{
			get { return _target_name; }
			set { _target_name = value; }
		}
		/// <summary>
		/// Only true is written, because false is the DefaultValue. A message without field 3
		/// therefore decodes with is_success false.
		/// </summary>
		private bool _is_success;
		[ProtoMember(3, IsRequired = false, Name=@"is_success", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		public bool is_success
		{
			get { return _is_success; }
			set { _is_success = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
