/*
 * Three protobuf-net contracts: one holds just a message id, one adds an errcode and a repeated
 * targets list of TiantiTargetSimpleInfo, and one carries an id and an int rank. Each has its own
 * id default, optional scalars omitted when at default, and an extension store for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace torvaro
{
	#region CaRefreshTiantiPlayerListRpt

	[Serializable, ProtoContract(Name = @"CaRefreshTiantiPlayerListRpt")]
	public class CaRefreshTiantiPlayerListRpt : IExtensible
	{
		/// <summary>
		/// Matches its DefaultValue, so an instance left as built writes no bytes.
		/// </summary>
		private AsClMessageId _id = AsClMessageId.PID_CaRefreshTiantiPlayerListRpt;
		[DefaultValue(AsClMessageId.PID_CaRefreshTiantiPlayerListRpt)]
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

	#region CaRefreshTiantiPlayerListNtf

	[Serializable, ProtoContract(Name = @"CaRefreshTiantiPlayerListNtf")]
	public class CaRefreshTiantiPlayerListNtf : IExtensible
	{
		private AsClMessageId _id = AsClMessageId.PID_CaRefreshTiantiPlayerListNtf;
		[ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(AsClMessageId.PID_CaRefreshTiantiPlayerListNtf)]
		public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// errcode defaults to 0. A zero errcode is skipped, and any other value is written as a
		/// varint in field 2.
		/// </summary>
		private int _errcode;
		[ProtoMember(2, IsRequired = false, Name = @"errcode", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int errcode
		{
			get { return _errcode; }
			set { _errcode = value; }
		}


		/// <summary>
		/// Built once and exposed without a setter. Decoding appends each field-3 entry to it, so
		/// deserializing into an instance that already holds items merges them rather than
		/// replacing them.
		/// </summary>
		private readonly List<TiantiTargetSimpleInfo> _targets = new List<TiantiTargetSimpleInfo>();
		[ProtoMember(3, Name = @"targets", DataFormat = DataFormat.Default)]
		public List<TiantiTargetSimpleInfo> targets
		{
			get { return _targets; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	#endregion

	#region CaUpdateTiantiRankNtf

	[Serializable, ProtoContract(Name = @"CaUpdateTiantiRankNtf")]
	public class CaUpdateTiantiRankNtf : IExtensible
	{
		private AsClMessageId _id = AsClMessageId.PID_CaUpdateTiantiRankNtf;
		[ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(AsClMessageId.PID_CaUpdateTiantiRankNtf)]       
        public AsClMessageId id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// A rank of 0 is not sent and decodes as 0, so a reader cannot distinguish rank zero from
		/// no rank.
		/// </summary>
		private int _rank;
		[ProtoMember(2, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	#endregion
}
