/*
 * Holds one protobuf record of raw name bytes and three integers, each tagged with a field number
 * that protobuf-net uses to read and write it, and keeps any unrecognised fields through
 * IExtensible.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"TiantiTargetSimpleInfo")]
	public class TiantiTargetSimpleInfo : IExtensible
	{
		public TiantiTargetSimpleInfo() {}
		
		/// <summary>
		/// The name is kept as raw bytes, not as a string, so no text encoding is applied here.
		/// </summary>
		private byte[] _name;
		[ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _level;
		/// <summary>
		/// TwosComplement writes a plain varint, so a negative level takes ten bytes on the wire.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _ranking;
		[ProtoMember(3, IsRequired = false, Name=@"ranking", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int ranking
		{
			get { return _ranking; }
			set { _ranking = value; }
		}
		private int _general_id;
		[ProtoMember(4, IsRequired = false, Name=@"general_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int general_id
		{
			get { return _general_id; }
			set { _general_id = value; }
		}
		/// <summary>
		/// Holds the unrecognised fields, and is created only when GetExtensionObject is called
		/// with createIfMissing true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
