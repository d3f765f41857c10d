/*
 * Protobuf-net contract for the CaActivityMenghuoNtf message, which carries an error code, a day
 * number and a finished_today flag. The id starts as its own message id, and the extension object
 * keeps unknown fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaActivityMenghuoNtf")]
	public class CaActivityMenghuoNtf : IExtensible
	{
		public CaActivityMenghuoNtf() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaActivityMenghuoNtf;
		[DefaultValue(AsClMessageId.PID_CaActivityMenghuoNtf)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _errcode;
		[ProtoMember(2, IsRequired = false, Name=@"errcode", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int errcode
		{
			get { return _errcode; }
			set { _errcode = value; }
		}
		private int _day;
		/// <summary>
		/// Written as a varint and skipped when it is 0, so a day of 0 is never sent; a reader sees
		/// 0 when the field is absent.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"day", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int day
		{
			get { return _day; }
			set { _day = value; }
		}
		private bool _finished_today;
		/// <summary>
		/// Sent only when it is true, since false is the DefaultValue; a missing field deserialises
		/// as false.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"finished_today", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		public bool finished_today
		{
			get { return _finished_today; }
			set { _finished_today = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
