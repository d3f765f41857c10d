/*
 * Defines the protobuf-net contract for a chat notification: a message id, an integer channel, the
 * content and sender name as raw byte arrays, and the sender's VIP level. Each field sits under a
 * fixed tag from 1 to 5, and any field equal to its DefaultValue, such as a zero channel or a null
 * byte array, is skipped on write and restored from the initializers on read.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaChatNtf")]
	public class CaChatNtf : IExtensible
	{
		public CaChatNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaChatNtf;
		[DefaultValue(AsClMessageId.PID_CaChatNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _channel;
		[ProtoMember(2, IsRequired = false, Name=@"channel", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int channel
		{
			get { return _channel; }
			set { _channel = value; }
		}
		private byte[] _content;
		[DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name=@"content", DataFormat = DataFormat.Default)]
		public byte[] content
		{
			get { return _content; }
			set { _content = value; }
		}
		/// <summary>
		/// Raw bytes like content; no text encoding is applied in this class, so converting to a
		/// string is left to callers.
		/// </summary>
		private byte[] _sender_name;
		[DefaultValue(null)]
		[ProtoMember(4, IsRequired = false, Name=@"sender_name", DataFormat = DataFormat.Default)]
		public byte[] sender_name
		{
			get { return _sender_name; }
			set { _sender_name = value; }
		}
		/// <summary>
		/// Zero is both the default and the unset value, so a level of 0 is indistinguishable on
		/// the wire from no level at all.
		/// </summary>
		private int _sender_vip_level;
		[DefaultValue(0)]
		[ProtoMember(5, IsRequired = false, Name=@"sender_vip_level", DataFormat = DataFormat.TwosComplement)]
		public int sender_vip_level
		{
			get { return _sender_vip_level; }
			set { _sender_vip_level = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
