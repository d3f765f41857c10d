/*
 * Defines a protobuf-net message with a message id and two int counters, continue_login_days and
 * get_reward_count, each optional on the wire.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaContinueLoginInfoNtf")]
	public class CaContinueLoginInfoNtf : IExtensible
	{
		public CaContinueLoginInfoNtf() {}
		
		/// <summary>
		/// Because the initializer equals the DefaultValue, protobuf-net leaves field 1 off the
		/// wire unless it is changed, and a message read without field 1 keeps this initial id.
		/// </summary>
		private AsClMessageId _id = AsClMessageId.PID_CaContinueLoginInfoNtf;
		[DefaultValue(AsClMessageId.PID_CaContinueLoginInfoNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _continue_login_days;
		[ProtoMember(2, IsRequired = false, Name=@"continue_login_days", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int continue_login_days
		{
			get { return _continue_login_days; }
			set { _continue_login_days = value; }
		}
		private int _get_reward_count;
		/// <summary>
		/// A count of 0 is not written, so a receiver reads 0 whether it was sent or absent.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"get_reward_count", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int get_reward_count
		{
			get { return _get_reward_count; }
			set { _get_reward_count = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
