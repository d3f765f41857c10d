/*
 * Declares a protobuf-net message pairing an integer flag with an integer value, plus the message
 * id; both payload fields default to zero and are then omitted on write.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaUpdatePlayerFlagNtf")]
	public class CaUpdatePlayerFlagNtf : IExtensible
	{
		public CaUpdatePlayerFlagNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaUpdatePlayerFlagNtf;
		[DefaultValue(AsClMessageId.PID_CaUpdatePlayerFlagNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Tag 2; a flag of 0 is left off the wire, so a receiver sees 0 for both an absent and an
		/// explicit zero flag.
		/// </summary>
		private int _flag;
		[ProtoMember(2, IsRequired = false, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int flag
		{
			get { return _flag; }
			set { _flag = value; }
		}
		/// <summary>
		/// The property shares its name with the setter's implicit value parameter; inside the
		/// setter, value means the parameter, so the assignment stores the incoming argument.
		/// </summary>
		private int _value;
		[DefaultValue(0)]
		[ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
