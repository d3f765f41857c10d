/*
 * Protobuf-net contract for the CaActivityDongzhuoNtf message, which carries boss_hp, role_name,
 * damage and damage_section. The id starts as its own message id, and the extension object keeps
 * fields this contract does not declare.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaActivityDongzhuoNtf")]
	public class CaActivityDongzhuoNtf : IExtensible
	{
		public CaActivityDongzhuoNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaActivityDongzhuoNtf;
		[DefaultValue(AsClMessageId.PID_CaActivityDongzhuoNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _boss_hp;
		[ProtoMember(2, IsRequired = false, Name=@"boss_hp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int boss_hp
		{
			get { return _boss_hp; }
			set { _boss_hp = value; }
		}
		/// <summary>
		/// Raw bytes on the wire; any text decoding is left to the reader. The field stays null
		/// when it is absent, matching its DefaultValue of null.
		/// </summary>
		private byte[] _role_name;
		[ProtoMember(3, IsRequired = false, Name=@"role_name", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] role_name
		{
			get { return _role_name; }
			set { _role_name = value; }
		}
		private int _damage;
		/// <summary>
		/// A varint field: protobuf-net skips it when it is 0, and a negative value takes ten bytes
		/// in twos-complement form.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"damage", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int damage
		{
			get { return _damage; }
			set { _damage = value; }
		}
		private int _damage_section;
		[ProtoMember(5, IsRequired = false, Name=@"damage_section", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int damage_section
		{
			get { return _damage_section; }
			set { _damage_section = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
