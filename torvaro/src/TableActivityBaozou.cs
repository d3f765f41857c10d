/*
 * A protobuf-net record holding a role name as bytes plus two ints, max_level and max_exponent. It
 * has no message id field.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"TableActivityBaozou")]
	public class TableActivityBaozou : IExtensible
	{
		public TableActivityBaozou() {}
		
		/// <summary>
		/// Null is the DefaultValue and is not written, so a record with no name reads back with
		/// role_name null. No text encoding happens here.
		/// </summary>
		private byte[] _role_name;
		[ProtoMember(1, IsRequired = false, Name=@"role_name", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] role_name
		{
			get { return _role_name; }
			set { _role_name = value; }
		}
		private int _max_level;
		[ProtoMember(2, IsRequired = false, Name=@"max_level", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int max_level
		{
			get { return _max_level; }
			set { _max_level = value; }
		}
		/// <summary>
		/// Zero is omitted on write, as with max_level.
		/// </summary>
		private int _max_exponent;
		[ProtoMember(3, IsRequired = false, Name=@"max_exponent", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int max_exponent
		{
			get { return _max_exponent; }
			set { _max_exponent = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
