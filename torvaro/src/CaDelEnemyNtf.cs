/*
 * Defines a protobuf-net message with a message id, an int errcode and a byte-array enemy_name.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaDelEnemyNtf")]
	public class CaDelEnemyNtf : IExtensible
	{
		public CaDelEnemyNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaDelEnemyNtf;
		[DefaultValue(AsClMessageId.PID_CaDelEnemyNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// An errcode of 5 costs two bytes with its tag, while -5 costs eleven.
		/// </summary>
		private int _errcode;
		[ProtoMember(2, IsRequired = false, Name=@"errcode", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int errcode
		{
			get { return _errcode; }
			set { _errcode = value; }
		}
		/// <summary>
		/// The bytes are kept as given with no encoding step, so sender and receiver must agree on
		/// how a name becomes bytes; null is not sent.
		/// </summary>
		private byte[] _enemy_name;
		[ProtoMember(3, IsRequired = false, Name=@"enemy_name", DataFormat = DataFormat.Default)]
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
