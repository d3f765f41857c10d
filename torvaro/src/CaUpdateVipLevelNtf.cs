/*
 * Declares a protobuf-net message reporting a VIP level together with a recharge_yuanbao amount
 * and the message id, using tags 1 to 3.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaUpdateVipLevelNtf")]
	public class CaUpdateVipLevelNtf : IExtensible
	{
		public CaUpdateVipLevelNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaUpdateVipLevelNtf;
		[DefaultValue(AsClMessageId.PID_CaUpdateVipLevelNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Default 0 is not serialized, so a zero level and an absent one look the same to the
		/// reader.
		/// </summary>
		private int _vip_level;
		[DefaultValue(0)]
		[ProtoMember(2, IsRequired = false, Name=@"vip_level", DataFormat = DataFormat.TwosComplement)]
		public int vip_level
		{
			get { return _vip_level; }
			set { _vip_level = value; }
		}
		/// <summary>
		/// Carried in the same message as the level, so one instance updates both values together;
		/// zero is omitted just like the level.
		/// </summary>
		private int _recharge_yuanbao;
		[DefaultValue(0)]
		[ProtoMember(3, IsRequired = false, Name=@"recharge_yuanbao", DataFormat = DataFormat.TwosComplement)]
		public int recharge_yuanbao
		{
			get { return _recharge_yuanbao; }
			set { _recharge_yuanbao = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
