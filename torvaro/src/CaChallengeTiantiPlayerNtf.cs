/*
 * Protobuf-net message contract with a message id, an errcode, target_name as raw bytes, and three
 * integer fields, exploit, result and random_seed, tagged 4 to 6. All fields are optional. Ints
 * equal to 0 and a null target_name are left off the wire and come back as those defaults, so an
 * explicit zero and a missing field read the same.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaChallengeTiantiPlayerNtf")]
	public class CaChallengeTiantiPlayerNtf : IExtensible
	{
		public CaChallengeTiantiPlayerNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaChallengeTiantiPlayerNtf;
		[DefaultValue(AsClMessageId.PID_CaChallengeTiantiPlayerNtf)]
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
		/// target_name is length-delimited as field 3 and not decoded to text here. It stays null
		/// if the field is absent.
		/// </summary>
		private byte[] _target_name;
		[ProtoMember(3, IsRequired = false, Name=@"target_name", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] target_name
		{
			get { return _target_name; }
			set { _target_name = value; }
		}
		private int _exploit;
		[ProtoMember(4, IsRequired = false, Name=@"exploit", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int exploit
		{
			get { return _exploit; }
			set { _exploit = value; }
		}
		/// <summary>
		/// result is carried as a raw int. Nothing in this class limits it to particular values,
		/// and 0 is omitted as the default.
		/// </summary>
		private int _result;
		[ProtoMember(5, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// random_seed is just an int here. A negative seed still round-trips, costing ten bytes,
		/// while a seed of 0 is not sent at all.
		/// </summary>
		private int _random_seed;
		[ProtoMember(6, IsRequired = false, Name=@"random_seed", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int random_seed
		{
			get { return _random_seed; }
			set { _random_seed = value; }
		}
		/// <summary>
		/// Fields outside tags 1 to 6 end up in this lazily created extension store rather than
		/// being dropped.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
