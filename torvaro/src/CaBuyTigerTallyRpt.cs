/*
 * Protobuf-net message contract with a message id and an integer tiger_tally field.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaBuyTigerTallyRpt")]
	public class CaBuyTigerTallyRpt : IExtensible
	{
		public CaBuyTigerTallyRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaBuyTigerTallyRpt;
		[DefaultValue(AsClMessageId.PID_CaBuyTigerTallyRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// tiger_tally is stored as given. It defaults to 0, which is omitted on write, and values
		/// from 128 upward take at least two varint bytes.
		/// </summary>
		private int _tiger_tally;
		[ProtoMember(2, IsRequired = false, Name=@"tiger_tally", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int tiger_tally
		{
			get { return _tiger_tally; }
			set { _tiger_tally = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
