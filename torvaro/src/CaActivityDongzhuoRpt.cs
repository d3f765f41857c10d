/*
 * Protobuf-net contract for the CaActivityDongzhuoRpt message, which carries an action number. Its
 * id starts as its own message id, and the extension object keeps unknown fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaActivityDongzhuoRpt")]
	public class CaActivityDongzhuoRpt : IExtensible
	{
		public CaActivityDongzhuoRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaActivityDongzhuoRpt;
		[DefaultValue(AsClMessageId.PID_CaActivityDongzhuoRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _action;
		/// <summary>
		/// Protobuf-net does not write an action of 0, because that equals the DefaultValue; a
		/// missing field reads as 0.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"action", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int action
		{
			get { return _action; }
			set { _action = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
