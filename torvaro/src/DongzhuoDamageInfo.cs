/*
 * A protobuf-net record holding a role name as bytes, a damage int and a gold int. Unlike the Ca
 * messages here, it has no message id field.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"DongzhuoDamageInfo")]
	public class DongzhuoDamageInfo : IExtensible
	{
		public DongzhuoDamageInfo() {}
		
		/// <summary>
		/// Null means no name and is not written; no text encoding is applied here.
		/// </summary>
		private byte[] _role_name;
		[ProtoMember(1, IsRequired = false, Name=@"role_name", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] role_name
		{
			get { return _role_name; }
			set { _role_name = value; }
		}
		/// <summary>
		/// Zero damage or gold is omitted on write and reads back as zero.
		/// </summary>
		private int _damage;
		[ProtoMember(2, IsRequired = false, Name=@"damage", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int damage
		{
			get { return _damage; }
			set { _damage = value; }
		}
		private int _gold;
		[ProtoMember(3, IsRequired = false, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
