/*
 * Defines a protobuf-net message with a message id, an int errcode and an embedded TargetBasicInfo
 * message named enemy.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaEnemyInfoNtf")]
	public class CaEnemyInfoNtf : IExtensible
	{
		public CaEnemyInfoNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaEnemyInfoNtf;
		[DefaultValue(AsClMessageId.PID_CaEnemyInfoNtf)]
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
		/// Written as a nested length-delimited message under tag 0x1A; when null nothing is
		/// written, and an absent field leaves enemy null, so a reader can get null here.
		/// </summary>
		private TargetBasicInfo _enemy;
		[ProtoMember(3, IsRequired = false, Name=@"enemy", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public TargetBasicInfo enemy
		{
			get { return _enemy; }
			set { _enemy = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
