/*
 * Two protobuf-net contracts: one carries only a message id, and the other carries an id, an
 * errcode and a repeated targets list of TargetBasicInfo in field 3. The scalar fields are
 * optional and omitted at their defaults.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	#region CaRefreshQunyingPlayerListRpt

	[Serializable, ProtoContract(Name = @"CaRefreshQunyingPlayerListRpt")]
	public class CaRefreshQunyingPlayerListRpt : IExtensible
	{
		/// <summary>
		/// Equal to the DefaultValue, so this contract usually encodes to zero bytes.
		/// </summary>
		private AsClMessageId _id = AsClMessageId.PID_CaRefreshQunyingPlayerListRpt;
		[DefaultValue(AsClMessageId.PID_CaRefreshQunyingPlayerListRpt)]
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

	#region CaRefreshQunyingPlayerListNtf

	[Serializable, ProtoContract(Name = @"CaRefreshQunyingPlayerListNtf")]
	public class CaRefreshQunyingPlayerListNtf : IExtensible
	{
		private AsClMessageId _id = AsClMessageId.PID_CaRefreshQunyingPlayerListNtf;
		[ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(AsClMessageId.PID_CaRefreshQunyingPlayerListNtf)]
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


		/// <summary>
		/// Read-only and created up front: protobuf-net adds decoded items to this list instead of
		/// replacing it, so targets is never null and an empty list writes nothing.
		/// </summary>
		private readonly List<TargetBasicInfo> _targets = new List<TargetBasicInfo>();
		/// <summary>
		/// No IsRequired or DefaultValue here, because a repeated field is written once per element
		/// and has no default to skip.
		/// </summary>
		[ProtoMember(3, Name = @"targets", DataFormat = DataFormat.Default)]
		public List<TargetBasicInfo> targets
		{
			get { return _targets; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	#endregion
}
