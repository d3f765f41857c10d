/*
 * Declares the protobuf-net contract for a chat report: the message id, a channel, content bytes
 * and a receiver name in place of the sender fields of the chat notification. Tags 1 to 4 identify
 * the fields on the wire, and the id is left off when it equals its own PID default.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaChatRpt")]
	public class CaChatRpt : IExtensible
	{
		public CaChatRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaChatRpt;
		[DefaultValue(AsClMessageId.PID_CaChatRpt)]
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
		/// Null by default and then not serialized, so a reader that finds no tag 4 sees null.
		/// </summary>
		private byte[] _receiver_name;
		[DefaultValue(null)]
		[ProtoMember(4, IsRequired = false, Name=@"receiver_name", DataFormat = DataFormat.Default)]
		public byte[] receiver_name
		{
			get { return _receiver_name; }
			set { _receiver_name = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
