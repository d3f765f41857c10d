/*
 * Defines a protobuf-net message carrying a message id and one byte-array enemy_name in field 2.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaDelEnemyRpt")]
	public class CaDelEnemyRpt : IExtensible
	{
		/// <summary>
		/// protobuf-net builds instances through this constructor before it reads any field.
		/// </summary>
		public CaDelEnemyRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaDelEnemyRpt;
		[DefaultValue(AsClMessageId.PID_CaDelEnemyRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private byte[] _enemy_name;
		/// <summary>
		/// The tag byte is 0x12 (field 2, length-delimited), so a 10-byte name takes 12 bytes on
		/// the wire.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"enemy_name", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] enemy_name
		{
			get { return _enemy_name; }
			set { _enemy_name = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
