/*
 * Defines protobuf-net message contracts that pair a request type (suffix Rpt) with a reply type
 * (suffix Ntf) for operations on a general: unequipping a mount or a MoloBook item, equipping a
 * MoloBook item, upgrading the general or one of its skills, soldiers or formations, and selling
 * generals, plus a card-draw request. Every class works the same way: each field has a fixed
 * protobuf tag, and field 1 is an AsClMessageId preset to that class's own PID value. Each reply
 * type inserts an errcode at tag 2, which moves the remaining fields up by one tag compared with
 * its request. Unknown fields read from the wire are kept in a per-instance extension object so
 * they survive a read and rewrite.
 */
namespace torvaro
{
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::ProtoBuf;
	    /// <summary>
	    /// Wire layout is tag 1 id, tag 2 general_uuid, tag 3 item_uuid, all varints. The reply
	    /// CaUnequipMountNtf carries the same two ids at tags 3 and 4, so copying tag numbers from
	    /// one class to the other would silently map the wrong fields.
	    /// </summary>
	    [global::ProtoBuf.ProtoContractAttribute(Name=@"CaUnequipMountRpt")]
	  [global::System.Serializable]
	  public  class CaUnequipMountRpt: global::ProtoBuf.IExtensible
	  {
	  
	  	/// <summary>
	  	/// protobuf-net builds instances through this parameterless constructor, so the field
	  	/// initializers below, most importantly the PID preset on _id, have already run before any
	  	/// wire data is applied.
	  	/// </summary>
	  	public CaUnequipMountRpt() {}
	  	
	  	/// <summary>
	  	/// Because the id is preset here, a decoded message whose payload leaves out tag 1 still
	  	/// reports PID_CaUnequipMountRpt rather than the enum's zero value.
	  	/// </summary>
	  	private AsClMessageId _id = AsClMessageId.PID_CaUnequipMountRpt;
	  	/// <summary>
	  	/// With IsRequired false and a DefaultValue equal to the preset, protobuf-net writes tag 1
	  	/// only when id has been changed away from PID_CaUnequipMountRpt. In normal use the id
	  	/// therefore never appears in the serialized bytes and is restored on the reading side by
	  	/// the initializer above.
	  	/// </summary>
	  	[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUnequipMountRpt)]
	  	public AsClMessageId id
	  	{
	  		get { return _id; }
	  		set { _id = value; }
	  	}

	  	/// <summary>
	  	/// Zero is both the initial value and the declared default, so a general_uuid of 0 is not
	  	/// written at all. A reader cannot tell an explicit 0 from an absent field; both decode as
	  	/// 0.
	  	/// </summary>
	  	private int _general_uuid = default(int);
	  	/// <summary>
	  	/// TwosComplement encodes the int as a plain varint: 300 takes two bytes, while any
	  	/// negative value is sign-extended to 64 bits and always takes ten bytes.
	  	/// </summary>
	  	[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int general_uuid
	  	{
	  		get { return _general_uuid; }
	  		set { _general_uuid = value; }
	  	}

	  	private int _item_uuid = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"item_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int item_uuid
	  	{
	  		get { return _item_uuid; }
	  		set { _item_uuid = value; }
	  	}

	  	/// <summary>
	  	/// Holds the buffer of fields whose tags this class does not declare. It stays null until
	  	/// protobuf-net asks for it with createIfMissing set.
	  	/// </summary>
	  	private global::ProtoBuf.IExtension extensionObject;
	  	/// <summary>
	  	/// Explicit interface implementation, so it is reachable only through an IExtensible
	  	/// reference. Extensible.GetExtensionObject creates and stores the buffer through the ref
	  	/// parameter when it is missing and createIfMissing is true; otherwise it returns whatever
	  	/// is stored, which may be null.
	  	/// </summary>
	  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  	  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  
	  /// <summary>
	  /// Reply to CaUnequipMountRpt: tag 1 id, tag 2 errcode, tag 3 general_uuid, tag 4 item_uuid.
	  /// The id preset differs from the request's, and it is the only field that does.
	  /// </summary>
	  [global::ProtoBuf.ProtoContractAttribute(Name=@"CaUnequipMountNtf")]
	  [global::System.Serializable]
	  public  class CaUnequipMountNtf: global::ProtoBuf.IExtensible
	  {
	  
	  	public CaUnequipMountNtf() {}
	  	
	  	private AsClMessageId _id = AsClMessageId.PID_CaUnequipMountNtf;
	  	[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUnequipMountNtf)]
	  	public AsClMessageId id
	  	{
	  		get { return _id; }
	  		set { _id = value; }
	  	}

	  	/// <summary>
	  	/// An errcode of 0 is the default and is omitted on the wire, so a reply that carries no
	  	/// errcode decodes to 0. Any meaning attached to non-zero codes is defined outside these
	  	/// classes.
	  	/// </summary>
	  	private int _errcode = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int errcode
	  	{
	  		get { return _errcode; }
	  		set { _errcode = value; }
	  	}

	  	private int _general_uuid = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int general_uuid
	  	{
	  		get { return _general_uuid; }
	  		set { _general_uuid = value; }
	  	}

	  	private int _item_uuid = default(int);
	  	/// <summary>
	  	/// Tag 4 here but tag 3 in the request, because errcode took tag 2 in this reply.
	  	/// </summary>
	  	[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"item_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int item_uuid
	  	{
	  		get { return _item_uuid; }
	  		set { _item_uuid = value; }
	  	}

	  	private global::ProtoBuf.IExtension extensionObject;
	  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  	  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  
	  /// <summary>
	  /// Same tags and field types as CaUnequipMountRpt. Since the id is normally omitted, an
	  /// instance of this class and one of CaUnequipMountRpt holding equal uuids serialize to
	  /// identical bytes, so the receiver must learn which type to decode from something other than
	  /// the payload.
	  /// </summary>
	  [global::ProtoBuf.ProtoContractAttribute(Name=@"CaEquipMoloBookRpt")]
	  [global::System.Serializable]
	  public  class CaEquipMoloBookRpt: global::ProtoBuf.IExtensible
	  {
	  
	  	public CaEquipMoloBookRpt() {}
	  	
	  	/// <summary>
	  	/// Preset to this class's own PID so a decoded instance reports its own message id even
	  	/// when tag 1 was not transmitted.
	  	/// </summary>
	  	private AsClMessageId _id = AsClMessageId.PID_CaEquipMoloBookRpt;
	  	[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaEquipMoloBookRpt)]
	  	public AsClMessageId id
	  	{
	  		get { return _id; }
	  		set { _id = value; }
	  	}

	  	private int _general_uuid = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int general_uuid
	  	{
	  		get { return _general_uuid; }
	  		set { _general_uuid = value; }
	  	}

	  	private int _item_uuid = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"item_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int item_uuid
	  	{
	  		get { return _item_uuid; }
	  		set { _item_uuid = value; }
	  	}

	  	private global::ProtoBuf.IExtension extensionObject;
	  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  	  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  
	  /// <summary>
	  /// Reply to CaEquipMoloBookRpt, with the same errcode-first shift as the other replies:
	  /// general_uuid at tag 3 and item_uuid at tag 4.
	  /// </summary>
	  [global::ProtoBuf.ProtoContractAttribute(Name=@"CaEquipMoloBookNtf")]
	  [global::System.Serializable]
	  public  class CaEquipMoloBookNtf: global::ProtoBuf.IExtensible
	  {
	  
	  	public CaEquipMoloBookNtf() {}
	  	
	  	private AsClMessageId _id = AsClMessageId.PID_CaEquipMoloBookNtf;
	  	[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaEquipMoloBookNtf)]
	  	public AsClMessageId id
	  	{
	  		get { return _id; }
	  		set { _id = value; }
	  	}

	  	/// <summary>
	  	/// Same default-zero rule as every errcode here: a zero value produces no bytes, so a reply
	  	/// holding only default values serializes to an empty payload.
	  	/// </summary>
	  	private int _errcode = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int errcode
	  	{
	  		get { return _errcode; }
	  		set { _errcode = value; }
	  	}

	  	private int _general_uuid = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int general_uuid
	  	{
	  		get { return _general_uuid; }
	  		set { _general_uuid = value; }
	  	}

	  	private int _item_uuid = default(int);
	  	/// <summary>
	  	/// item_uuid sits at tag 4 in this reply and at tag 3 in CaEquipMoloBookRpt.
	  	/// </summary>
	  	[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"item_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int item_uuid
	  	{
	  		get { return _item_uuid; }
	  		set { _item_uuid = value; }
	  	}

	  	private global::ProtoBuf.IExtension extensionObject;
	  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  	  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  
	  /// <summary>
	  /// Layout matches CaEquipMoloBookRpt exactly, and only the preset PID differs, so the two are
	  /// the mirror-image request pair for equipping and unequipping.
	  /// </summary>
	  [global::ProtoBuf.ProtoContractAttribute(Name=@"CaUnequipMoloBookRpt")]
	  [global::System.Serializable]
	  public  class CaUnequipMoloBookRpt: global::ProtoBuf.IExtensible
	  {
	  
	  	public CaUnequipMoloBookRpt() {}
	  	
	  	/// <summary>
	  	/// If a sender assigns a different AsClMessageId to id, the value no longer equals the
	  	/// DefaultValue, so tag 1 is written; the reader then overwrites this preset with the
	  	/// transmitted value.
	  	/// </summary>
	  	private AsClMessageId _id = AsClMessageId.PID_CaUnequipMoloBookRpt;
	  	[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUnequipMoloBookRpt)]
	  	public AsClMessageId id
	  	{
	  		get { return _id; }
	  		set { _id = value; }
	  	}

	  	private int _general_uuid = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int general_uuid
	  	{
	  		get { return _general_uuid; }
	  		set { _general_uuid = value; }
	  	}

	  	private int _item_uuid = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"item_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int item_uuid
	  	{
	  		get { return _item_uuid; }
	  		set { _item_uuid = value; }
	  	}

	  	private global::ProtoBuf.IExtension extensionObject;
	  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  	  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  
	  /// <summary>
	  /// Reply to CaUnequipMoloBookRpt; tags 3 and 4 carry the ids that the request sends at tags 2
	  /// and 3.
	  /// </summary>
	  [global::ProtoBuf.ProtoContractAttribute(Name=@"CaUnequipMoloBookNtf")]
	  [global::System.Serializable]
	  public  class CaUnequipMoloBookNtf: global::ProtoBuf.IExtensible
	  {
	  
	  	public CaUnequipMoloBookNtf() {}
	  	
	  	private AsClMessageId _id = AsClMessageId.PID_CaUnequipMoloBookNtf;
	  	[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUnequipMoloBookNtf)]
	  	public AsClMessageId id
	  	{
	  		get { return _id; }
	  		set { _id = value; }
	  	}

	  	private int _errcode = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int errcode
	  	{
	  		get { return _errcode; }
	  		set { _errcode = value; }
	  	}

	  	private int _general_uuid = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int general_uuid
	  	{
	  		get { return _general_uuid; }
	  		set { _general_uuid = value; }
	  	}

	  	private int _item_uuid = default(int);
	  	/// <summary>
	  	/// Ids are 32-bit ints, so any uuid outside the int range cannot be represented by this
	  	/// contract.
	  	/// </summary>
	  	[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"item_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int item_uuid
	  	{
	  		get { return _item_uuid; }
	  		set { _item_uuid = value; }
	  	}

	  	/// <summary>
	  	/// Unknown tags met while reading, for example fields that a newer schema adds after tag 4,
	  	/// are stored here and written back out when the instance is serialized again.
	  	/// </summary>
	  	private global::ProtoBuf.IExtension extensionObject;
	  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  	  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  
	  /// <summary>
	  /// Smallest request in this group: besides the preset id it carries only general_uuid, so
	  /// with a zero uuid the serialized form is empty.
	  /// </summary>
	  [global::ProtoBuf.ProtoContractAttribute(Name=@"CaUpgradeGeneralRpt")]
	  [global::System.Serializable]
	  public  class CaUpgradeGeneralRpt: global::ProtoBuf.IExtensible
	  {
	  
	  	public CaUpgradeGeneralRpt() {}
	  	
	  	/// <summary>
	  	/// Preset to PID_CaUpgradeGeneralRpt; this is the only place the class ties itself to its
	  	/// message id.
	  	/// </summary>
	  	private AsClMessageId _id = AsClMessageId.PID_CaUpgradeGeneralRpt;
	  	[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUpgradeGeneralRpt)]
	  	public AsClMessageId id
	  	{
	  		get { return _id; }
	  		set { _id = value; }
	  	}

	  	private int _general_uuid = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int general_uuid
	  	{
	  		get { return _general_uuid; }
	  		set { _general_uuid = value; }
	  	}

	  	private global::ProtoBuf.IExtension extensionObject;
	  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  	  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  
	  /// <summary>
	  /// Reply to CaUpgradeGeneralRpt. Beyond the usual errcode and general_uuid it returns
	  /// general_level at tag 4.
	  /// </summary>
	  [global::ProtoBuf.ProtoContractAttribute(Name=@"CaUpgradeGeneralNtf")]
	  [global::System.Serializable]
	  public  class CaUpgradeGeneralNtf: global::ProtoBuf.IExtensible
	  {
	  
	  	public CaUpgradeGeneralNtf() {}
	  	
	  	private AsClMessageId _id = AsClMessageId.PID_CaUpgradeGeneralNtf;
	  	[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUpgradeGeneralNtf)]
	  	public AsClMessageId id
	  	{
	  		get { return _id; }
	  		set { _id = value; }
	  	}

	  	private int _errcode = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int errcode
	  	{
	  		get { return _errcode; }
	  		set { _errcode = value; }
	  	}

	  	private int _general_uuid = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int general_uuid
	  	{
	  		get { return _general_uuid; }
	  		set { _general_uuid = value; }
	  	}

	  	/// <summary>
	  	/// A general_level of 0 is indistinguishable from a reply that omitted the level, because 0
	  	/// is the default and is never written.
	  	/// </summary>
	  	private int _general_level = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"general_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int general_level
	  	{
	  		get { return _general_level; }
	  		set { _general_level = value; }
	  	}

	  	private global::ProtoBuf.IExtension extensionObject;
	  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  	  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  
	  /// <summary>
	  /// Request with general_uuid at tag 2 and skill_id at tag 3. The reply shifts the same two
	  /// fields to tags 3 and 4.
	  /// </summary>
	  [global::ProtoBuf.ProtoContractAttribute(Name=@"CaUpgradeSkillRpt")]
	  [global::System.Serializable]
	  public  class CaUpgradeSkillRpt: global::ProtoBuf.IExtensible
	  {
	  
	  	public CaUpgradeSkillRpt() {}
	  	
	  	private AsClMessageId _id = AsClMessageId.PID_CaUpgradeSkillRpt;
	  	[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUpgradeSkillRpt)]
	  	public AsClMessageId id
	  	{
	  		get { return _id; }
	  		set { _id = value; }
	  	}

	  	private int _general_uuid = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int general_uuid
	  	{
	  		get { return _general_uuid; }
	  		set { _general_uuid = value; }
	  	}

	  	/// <summary>
	  	/// skill_id is a plain int with the usual zero default, so a skill id of 0 is not
	  	/// transmitted and decodes as 0 on the other side.
	  	/// </summary>
	  	private int _skill_id = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int skill_id
	  	{
	  		get { return _skill_id; }
	  		set { _skill_id = value; }
	  	}

	  	private global::ProtoBuf.IExtension extensionObject;
	  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  	  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  
	  /// <summary>
	  /// Reply to CaUpgradeSkillRpt. It echoes the general and skill ids but, unlike the general
	  /// and soldier replies, carries no resulting level field.
	  /// </summary>
	  [global::ProtoBuf.ProtoContractAttribute(Name=@"CaUpgradeSkillNtf")]
	  [global::System.Serializable]
	  public  class CaUpgradeSkillNtf: global::ProtoBuf.IExtensible
	  {
	  
	  	public CaUpgradeSkillNtf() {}
	  	
	  	private AsClMessageId _id = AsClMessageId.PID_CaUpgradeSkillNtf;
	  	[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUpgradeSkillNtf)]
	  	public AsClMessageId id
	  	{
	  		get { return _id; }
	  		set { _id = value; }
	  	}

	  	private int _errcode = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int errcode
	  	{
	  		get { return _errcode; }
	  		set { _errcode = value; }
	  	}

	  	private int _general_uuid = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int general_uuid
	  	{
	  		get { return _general_uuid; }
	  		set { _general_uuid = value; }
	  	}

	  	private int _skill_id = default(int);
	  	/// <summary>
	  	/// Tag 4 in this reply; the same value travels at tag 3 in CaUpgradeSkillRpt.
	  	/// </summary>
	  	[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int skill_id
	  	{
	  		get { return _skill_id; }
	  		set { _skill_id = value; }
	  	}

	  	private global::ProtoBuf.IExtension extensionObject;
	  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  	  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  
	  /// <summary>
	  /// Request layout: tag 1 id, tag 2 general_uuid, tag 3 soldier_id.
	  /// </summary>
	  [global::ProtoBuf.ProtoContractAttribute(Name=@"CaUpgradeSoldierRpt")]
	  [global::System.Serializable]
	  public  class CaUpgradeSoldierRpt: global::ProtoBuf.IExtensible
	  {
	  
	  	public CaUpgradeSoldierRpt() {}
	  	
	  	private AsClMessageId _id = AsClMessageId.PID_CaUpgradeSoldierRpt;
	  	[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUpgradeSoldierRpt)]
	  	public AsClMessageId id
	  	{
	  		get { return _id; }
	  		set { _id = value; }
	  	}

	  	private int _general_uuid = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int general_uuid
	  	{
	  		get { return _general_uuid; }
	  		set { _general_uuid = value; }
	  	}

	  	/// <summary>
	  	/// soldier_id is a per-general id here, since the class pairs it with general_uuid; 0 is
	  	/// the default and is not written.
	  	/// </summary>
	  	private int _soldier_id = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"soldier_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int soldier_id
	  	{
	  		get { return _soldier_id; }
	  		set { _soldier_id = value; }
	  	}

	  	private global::ProtoBuf.IExtension extensionObject;
	  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  	  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  
	  /// <summary>
	  /// Reply to CaUpgradeSoldierRpt and the widest message in this group, with five tags: id,
	  /// errcode, general_uuid, soldier_id and soldier_level.
	  /// </summary>
	  [global::ProtoBuf.ProtoContractAttribute(Name=@"CaUpgradeSoldierNtf")]
	  [global::System.Serializable]
	  public  class CaUpgradeSoldierNtf: global::ProtoBuf.IExtensible
	  {
	  
	  	public CaUpgradeSoldierNtf() {}
	  	
	  	private AsClMessageId _id = AsClMessageId.PID_CaUpgradeSoldierNtf;
	  	[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUpgradeSoldierNtf)]
	  	public AsClMessageId id
	  	{
	  		get { return _id; }
	  		set { _id = value; }
	  	}

	  	private int _errcode = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int errcode
	  	{
	  		get { return _errcode; }
	  		set { _errcode = value; }
	  	}

	  	private int _general_uuid = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int general_uuid
	  	{
	  		get { return _general_uuid; }
	  		set { _general_uuid = value; }
	  	}

	  	private int _soldier_id = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"soldier_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int soldier_id
	  	{
	  		get { return _soldier_id; }
	  		set { _soldier_id = value; }
	  	}

	  	/// <summary>
	  	/// Tag 5 is used only in this class. soldier_level follows the same rule as general_level,
	  	/// so a level of 0 is not sent.
	  	/// </summary>
	  	private int _soldier_level = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"soldier_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int soldier_level
	  	{
	  		get { return _soldier_level; }
	  		set { _soldier_level = value; }
	  	}

	  	private global::ProtoBuf.IExtension extensionObject;
	  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  	  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  
	  /// <summary>
	  /// Request layout: tag 1 id, tag 2 general_uuid, tag 3 formation_id.
	  /// </summary>
	  [global::ProtoBuf.ProtoContractAttribute(Name=@"CaUpgradeFormationRpt")]
	  [global::System.Serializable]
	  public  class CaUpgradeFormationRpt: global::ProtoBuf.IExtensible
	  {
	  
	  	public CaUpgradeFormationRpt() {}
	  	
	  	private AsClMessageId _id = AsClMessageId.PID_CaUpgradeFormationRpt;
	  	[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUpgradeFormationRpt)]
	  	public AsClMessageId id
	  	{
	  		get { return _id; }
	  		set { _id = value; }
	  	}

	  	private int _general_uuid = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int general_uuid
	  	{
	  		get { return _general_uuid; }
	  		set { _general_uuid = value; }
	  	}

	  	/// <summary>
	  	/// formation_id is sent at tag 3 here and returned at tag 4 in CaUpgradeFormationNtf.
	  	/// </summary>
	  	private int _formation_id = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"formation_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int formation_id
	  	{
	  		get { return _formation_id; }
	  		set { _formation_id = value; }
	  	}

	  	private global::ProtoBuf.IExtension extensionObject;
	  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  	  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  
	  /// <summary>
	  /// Reply to CaUpgradeFormationRpt. Like the skill reply, it echoes the ids without a level
	  /// field.
	  /// </summary>
	  [global::ProtoBuf.ProtoContractAttribute(Name=@"CaUpgradeFormationNtf")]
	  [global::System.Serializable]
	  public  class CaUpgradeFormationNtf: global::ProtoBuf.IExtensible
	  {
	  
	  	public CaUpgradeFormationNtf() {}
	  	
	  	private AsClMessageId _id = AsClMessageId.PID_CaUpgradeFormationNtf;
	  	[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUpgradeFormationNtf)]
	  	public AsClMessageId id
	  	{
	  		get { return _id; }
	  		set { _id = value; }
	  	}

	  	private int _errcode = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int errcode
	  	{
	  		get { return _errcode; }
	  		set { _errcode = value; }
	  	}

	  	private int _general_uuid = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int general_uuid
	  	{
	  		get { return _general_uuid; }
	  		set { _general_uuid = value; }
	  	}

	  	private int _formation_id = default(int);
	  	/// <summary>
	  	/// Shifted to tag 4 because errcode occupies tag 2 in every reply type.
	  	/// </summary>
	  	[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"formation_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int formation_id
	  	{
	  		get { return _formation_id; }
	  		set { _formation_id = value; }
	  	}

	  	private global::ProtoBuf.IExtension extensionObject;
	  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  	  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  
	  /// <summary>
	  /// The only request here that carries a repeated field, so one message can name several
	  /// generals at once.
	  /// </summary>
	  [global::ProtoBuf.ProtoContractAttribute(Name=@"CaSellGeneralRpt")]
	  [global::System.Serializable]
	  public  class CaSellGeneralRpt: global::ProtoBuf.IExtensible
	  {
	  
	  	public CaSellGeneralRpt() {}
	  	
	  	/// <summary>
	  	/// Preset to PID_CaSellGeneralRpt; it is omitted on the wire for the same DefaultValue
	  	/// reason as in the other classes.
	  	/// </summary>
	  	private AsClMessageId _id = AsClMessageId.PID_CaSellGeneralRpt;
	  	[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaSellGeneralRpt)]
	  	public AsClMessageId id
	  	{
	  		get { return _id; }
	  		set { _id = value; }
	  	}
	  /// <summary>
	  /// The list is created with the instance and the field is readonly, so general_uuids is never
	  /// null and callers fill it with Add rather than replacing it.
	  /// </summary>
	  private readonly global::System.Collections.Generic.List<int> _general_uuids = new global::System.Collections.Generic.List<int>();
	  	/// <summary>
	  	/// A repeated field with no IsPacked setting: each element is written as its own tag-2
	  	/// varint, in list order and with duplicates kept, and an empty list writes nothing. For
	  	/// example, the values 5 and 7 produce two separate tag-2 entries.
	  	/// </summary>
	  	[global::ProtoBuf.ProtoMemberAttribute(2, Name=@"general_uuids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> general_uuids
	  	{
	  		// Getter only, so protobuf-net adds decoded elements to this existing list.
	  		// Deserializing into an instance that already holds values appends to them rather than
	  		// replacing them.
	  		get { return _general_uuids; }
	  	}
	  	

	  	private global::ProtoBuf.IExtension extensionObject;
	  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  	  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  
	  /// <summary>
	  /// Reply to CaSellGeneralRpt. It returns scalar results, a count and a gold amount, instead
	  /// of echoing the list of uuids.
	  /// </summary>
	  [global::ProtoBuf.ProtoContractAttribute(Name=@"CaSellGeneralNtf")]
	  [global::System.Serializable]
	  public  class CaSellGeneralNtf: global::ProtoBuf.IExtensible
	  {
	  
	  	public CaSellGeneralNtf() {}
	  	
	  	private AsClMessageId _id = AsClMessageId.PID_CaSellGeneralNtf;
	  	[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaSellGeneralNtf)]
	  	public AsClMessageId id
	  	{
	  		get { return _id; }
	  		set { _id = value; }
	  	}

	  	private int _errcode = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int errcode
	  	{
	  		get { return _errcode; }
	  		set { _errcode = value; }
	  	}

	  	/// <summary>
	  	/// general_count is a single int, not a list, so the reply does not say which generals it
	  	/// refers to.
	  	/// </summary>
	  	private int _general_count = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"general_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int general_count
	  	{
	  		get { return _general_count; }
	  		set { _general_count = value; }
	  	}

	  	/// <summary>
	  	/// gold uses the same varint encoding; a value of 0 produces no bytes, and a negative value
	  	/// would take ten bytes.
	  	/// </summary>
	  	private int _gold = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int gold
	  	{
	  		get { return _gold; }
	  		set { _gold = value; }
	  	}

	  	private global::ProtoBuf.IExtension extensionObject;
	  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  	  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  
	  /// <summary>
	  /// Request that carries only a kind value besides the preset id. No reply type for it is
	  /// declared alongside it.
	  /// </summary>
	  [global::ProtoBuf.ProtoContractAttribute(Name=@"CaDrawCardRpt")]
	  [global::System.Serializable]
	  public  class CaDrawCardRpt: global::ProtoBuf.IExtensible
	  {
	  
	  	public CaDrawCardRpt() {}
	  	
	  	private AsClMessageId _id = AsClMessageId.PID_CaDrawCardRpt;
	  	[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaDrawCardRpt)]
	  	public AsClMessageId id
	  	{
	  		get { return _id; }
	  		set { _id = value; }
	  	}

	  	/// <summary>
	  	/// kind is an untyped int and the class places no range on it; the default 0 is not sent,
	  	/// so a draw of kind 0 serializes to an empty payload.
	  	/// </summary>
	  	private int _kind = default(int);
	  	[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"kind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    [global::System.ComponentModel.DefaultValue(default(int))]
	  	public int kind
	  	{
	  		get { return _kind; }
	  		set { _kind = value; }
	  	}

	  	/// <summary>
	  	/// Same extension-object arrangement as the other classes, so unknown tags sent with this
	  	/// request are preserved through a read and rewrite.
	  	/// </summary>
	  	private global::ProtoBuf.IExtension extensionObject;
	  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	  	  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }
	  
}
