/*
 * Protobuf-net contract holding only the message id in field 1, plus a store for unknown fields so
 * they survive a read and rewrite.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	#region CaBuyQunyingPvpCountRpt

	[Serializable, ProtoContract(Name = @"CaBuyQunyingPvpCountRpt")]
	public class CaBuyQunyingPvpCountRpt : IExtensible
	{
		/// <summary>
		/// Equal to its DefaultValue, so it is normally not written, and an empty message decodes
		/// to this id.
		/// </summary>
		private AsClMessageId _id = AsClMessageId.PID_CaBuyQunyingPvpCountRpt;
		[DefaultValue(AsClMessageId.PID_CaBuyQunyingPvpCountRpt)]
		[ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	#endregion
}
