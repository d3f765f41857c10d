/*
 * Defines a protobuf-net message carrying a message id, an int rank and a byte-array target_name,
 * and keeps unknown fields so they survive a read and a later write.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaChallengeTiantiPlayerRpt")]
	public class CaChallengeTiantiPlayerRpt : IExtensible
	{
		public CaChallengeTiantiPlayerRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaChallengeTiantiPlayerRpt;
		[DefaultValue(AsClMessageId.PID_CaChallengeTiantiPlayerRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _rank;
		/// <summary>
		/// Written as a plain varint after tag byte 0x10, so rank 5 costs two bytes and rank -1
		/// costs eleven; rank 0 equals the default and is omitted.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		private byte[] _target_name;
		[ProtoMember(3, IsRequired = false, Name=@"target_name", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] target_name
		{
			get { return _target_name; }
			set { _target_name = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
