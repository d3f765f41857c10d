/*
 * Protobuf-net contract with two optional varint fields: a message id (field 1) and an int errcode
 * (field 2). Each is left off the wire when it equals its default.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	#region CaBuyQunyingPvpCountNtf

	[Serializable, ProtoContract(Name = @"CaBuyQunyingPvpCountNtf")]
	public class CaBuyQunyingPvpCountNtf : IExtensible
	{
		/// <summary>
		/// The initializer equals the DefaultValue, so a sender leaves field 1 out and a reader
		/// still ends up with this same id.
		/// </summary>
		private AsClMessageId _id = AsClMessageId.PID_CaBuyQunyingPvpCountNtf;
		[ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(AsClMessageId.PID_CaBuyQunyingPvpCountNtf)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}

		private int _errcode;
		[ProtoMember(2, IsRequired = false, Name = @"errcode", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int errcode
		{
			get { return _errcode; }
			set { _errcode = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	#endregion
}
