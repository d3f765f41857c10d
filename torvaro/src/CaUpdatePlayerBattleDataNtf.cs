/*
 * A protobuf-net message carrying a preset message id and one nested TargetBasicInfo, the same
 * type that CaTiantiPlayerDetailInfoNtf uses.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaUpdatePlayerBattleDataNtf")]
	public class CaUpdatePlayerBattleDataNtf : IExtensible
	{
		public CaUpdatePlayerBattleDataNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaUpdatePlayerBattleDataNtf;
		[DefaultValue(AsClMessageId.PID_CaUpdatePlayerBattleDataNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Written as a length-delimited sub-message in field 2 only when not null; a reader that
		/// sees no field 2 leaves it null.
		/// </summary>
		private TargetBasicInfo _target;
		[ProtoMember(2, IsRequired = false, Name=@"target", DataFormat = DataFormat.Default)]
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
