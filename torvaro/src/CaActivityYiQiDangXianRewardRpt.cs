/*
 * Protobuf-net message contract with a message id, an integer index and a bool is_success.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	[Serializable, ProtoContract(Name=@"CaActivityYiQiDangXianRewardRpt")]
	public class CaActivityYiQiDangXianRewardRpt : IExtensible
	{
		public CaActivityYiQiDangXianRewardRpt() {}
		
		private AsClMessageId _id = AsClMessageId.PID_CaActivityYiQiDangXianRewardRpt;
		[DefaultValue(AsClMessageId.PID_CaActivityYiQiDangXianRewardRpt)]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// An index of 0 matches the DefaultValue, so it is omitted and reads back as 0.
		/// </summary>
		private int _index;
		[ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		/// <summary>
		/// DefaultValue(false) means only true is written as field 3. A missing field 3 decodes as
		/// false, so a failure and an unset flag look the same.
		/// </summary>
		private bool _is_success;
		[ProtoMember(3, IsRequired = false, Name=@"is_success", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		public bool is_success
		{
			get { return _is_success; }
			set { _is_success = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
