/*
 * Defines a protobuf-net message with a message id, a byte-array name and a byte-array
 * invite_code.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaCreateRoleRpt")]
	public class CaCreateRoleRpt : IExtensible
	{
		public CaCreateRoleRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaCreateRoleRpt;
		[DefaultValue(AsClMessageId.PID_CaCreateRoleRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private byte[] _name;
		[ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// Field 3, length-delimited: a 6-byte code encodes as 0x1A, 0x06 and the six bytes;
		/// leaving it null drops the field, which then reads back as null.
		/// </summary>
		private byte[] _invite_code;
		[ProtoMember(3, IsRequired = false, Name=@"invite_code", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public byte[] invite_code
		{
			get { return _invite_code; }
			set { _invite_code = value; }
		}
		/// <summary>
		/// Holds unrecognized fields between a read and a later write so they are not lost.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
