/*
 * Protobuf-net message contract with a message id and an integer vip_level, both TwosComplement
 * varints.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaBuyVipChestRpt")]
	public class CaBuyVipChestRpt : IExtensible
	{
		public CaBuyVipChestRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaBuyVipChestRpt;
		[DefaultValue(AsClMessageId.PID_CaBuyVipChestRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// vip_level has no range check here. Level 0 equals the DefaultValue and is not written,
		/// and any negative level still round-trips.
		/// </summary>
		private int _vip_level;
		[ProtoMember(2, IsRequired = false, Name=@"vip_level", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int vip_level
		{
			get { return _vip_level; }
			set { _vip_level = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
