/*
 * Defines the protobuf-net message contracts for a set of notifications and paired Rpt/Ntf
 * messages about crystal, friendship, exploit, regional challenges, piece owners and manors. Each
 * class presets its id field to its own AsClMessageId constant, then carries payload fields from
 * protobuf field number 2 upward. Where an Ntf shares a Rpt's name stem, it usually puts an
 * errcode at field 2 and shifts the shared payload up by one number. Every class implements
 * IExtensible, so fields it doesn't declare are kept on decode and written back on re-encode. The
 * field numbers in the ProtoMember attributes, not the C# names, are the wire contract.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace torvaro
{
  /// <summary>
  /// The first of many classes built the same way: a private backing field per member, a
  /// ProtoMember attribute giving the wire number and encoding, a DefaultValue matching the field
  /// initializer, and an extension slot at the end. Changing the number of a member breaks decoding
  /// against any peer that still uses the old number.
  /// </summary>
  [Serializable, ProtoContract(Name = @"CaUpdateCrystalNtf")]
  public class CaUpdateCrystalNtf : IExtensible
  {
    /// <summary>
    /// The initializer stamps a new instance with its own message id. When decoding, protobuf-net
    /// runs this initializer and only overwrites the value if field 1 is present on the wire.
    /// </summary>
    private AsClMessageId _id = AsClMessageId.PID_CaUpdateCrystalNtf;
    /// <summary>
    /// Because the DefaultValue equals the initializer, protobuf-net skips field 1 when id still
    /// holds its preset constant. A receiver then gets the id from this same initializer. If the
    /// attribute and the initializer ever disagree, a value equal to the attribute is dropped on
    /// write and comes back as the initializer on read.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(AsClMessageId.PID_CaUpdateCrystalNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _crystal;
    /// <summary>
    /// TwosComplement writes a plain varint: 500 takes two bytes, while any negative value, such as
    /// -1, takes ten. A value of 0 matches the default and is not written, so a receiver sees 0
    /// both when it was sent and when it was left unset.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"crystal", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int crystal
    {
      get { return _crystal; }
      set { _crystal = value; }
    }
    /// <summary>
    /// Lazily holds unknown fields read during decoding, so a peer with a newer contract can pass
    /// data through this type unchanged.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// With createIfMissing false this can return null when nothing extra was read. With true it
    /// allocates the slot in extensionObject on first use.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same two-field shape as CaUpdateCrystalNtf, carrying friendship at field 2 in place of
  /// crystal.
  /// </summary>
  [Serializable, ProtoContract(Name = @"CaUpdateFriendshipNtf")]
  public class CaUpdateFriendshipNtf : IExtensible
  {
    private AsClMessageId _id = AsClMessageId.PID_CaUpdateFriendshipNtf;
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(AsClMessageId.PID_CaUpdateFriendshipNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _friendship;
    [ProtoMember(2, IsRequired = false, Name = @"friendship", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int friendship
    {
      get { return _friendship; }
      set { _friendship = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same two-field shape again, with exploit at field 2.
  /// </summary>
  [Serializable, ProtoContract(Name = @"CaUpdateExploitNtf")]
  public class CaUpdateExploitNtf : IExtensible
  {
    private AsClMessageId _id = AsClMessageId.PID_CaUpdateExploitNtf;
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(AsClMessageId.PID_CaUpdateExploitNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _exploit;
    [ProtoMember(2, IsRequired = false, Name = @"exploit", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int exploit
    {
      get { return _exploit; }
      set { _exploit = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only the regional id at field 2. A regional_id of 0 is not put on the wire, so it
  /// cannot be told apart from an unset one.
  /// </summary>
  [Serializable, ProtoContract(Name = @"CaChallengeRegionalRpt")]
  public class CaChallengeRegionalRpt : IExtensible
  {
    private AsClMessageId _id = AsClMessageId.PID_CaChallengeRegionalRpt;
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(AsClMessageId.PID_CaChallengeRegionalRpt)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _regional_id;
    [ProtoMember(2, IsRequired = false, Name = @"regional_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int regional_id
    {
      get { return _regional_id; }
      set { _regional_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The reply side of the regional challenge: errcode at field 2, so regional_id moves from 2 in
  /// CaChallengeRegionalRpt to 3 here, followed by three optional embedded TargetBasicInfo entries.
  /// </summary>
  [Serializable, ProtoContract(Name = @"CaChallengeRegionalNtf")]
  public class CaChallengeRegionalNtf : IExtensible
  {
    private AsClMessageId _id = AsClMessageId.PID_CaChallengeRegionalNtf;
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(AsClMessageId.PID_CaChallengeRegionalNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _errcode;
    /// <summary>
    /// Zero is the default and is omitted, so a message with no errcode field decodes as errcode 0.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"errcode", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int errcode
    {
      get { return _errcode; }
      set { _errcode = value; }
    }
    private int _regional_id;
    [ProtoMember(3, IsRequired = false, Name = @"regional_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int regional_id
    {
      get { return _regional_id; }
      set { _regional_id = value; }
    }
    /// <summary>
    /// The three reinforcement slots are separate fields 4, 5 and 6, not a repeated field. Each may
    /// be null independently, and a null slot is simply absent from the message.
    /// </summary>
    private TargetBasicInfo _reinforcements1;
    /// <summary>
    /// DataFormat.Default encodes the TargetBasicInfo as a length-prefixed embedded message.
    /// DefaultValue(null) means a null reference is skipped rather than written as an empty
    /// message.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = @"reinforcements1", DataFormat = DataFormat.Default), DefaultValue(null)]
    public TargetBasicInfo reinforcements1
    {
      get { return _reinforcements1; }
      set { _reinforcements1 = value; }
    }
    private TargetBasicInfo _reinforcements2;
    [ProtoMember(5, IsRequired = false, Name = @"reinforcements2", DataFormat = DataFormat.Default), DefaultValue(null)]
    public TargetBasicInfo reinforcements2
    {
      get { return _reinforcements2; }
      set { _reinforcements2 = value; }
    }
    private TargetBasicInfo _reinforcements3;
    [ProtoMember(6, IsRequired = false, Name = @"reinforcements3", DataFormat = DataFormat.Default), DefaultValue(null)]
    public TargetBasicInfo reinforcements3
    {
      get { return _reinforcements3; }
      set { _reinforcements3 = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Sends one item_id at field 2. The matching notification below answers with a list of
  /// TargetBasicInfo.
  /// </summary>
  [Serializable, ProtoContract(Name = @"CaRefreshPiecesOwnerListRpt")]
  public class CaRefreshPiecesOwnerListRpt : IExtensible
  {
    private AsClMessageId _id = AsClMessageId.PID_CaRefreshPiecesOwnerListRpt;
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(AsClMessageId.PID_CaRefreshPiecesOwnerListRpt)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _item_id;
    [ProtoMember(2, IsRequired = false, Name = @"item_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"CaRefreshPiecesOwnerListNtf")]
  public class CaRefreshPiecesOwnerListNtf : IExtensible
  {
    private AsClMessageId _id = AsClMessageId.PID_CaRefreshPiecesOwnerListNtf;
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(AsClMessageId.PID_CaRefreshPiecesOwnerListNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _errcode;
    [ProtoMember(2, IsRequired = false, Name = @"errcode", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int errcode
    {
      get { return _errcode; }
      set { _errcode = value; }
    }
    /// <summary>
    /// Readonly and created up front, so targets is never null on a new or decoded instance.
    /// protobuf-net adds decoded entries to this existing list instead of replacing it.
    /// </summary>
    private readonly List<TargetBasicInfo> _targets = new List<TargetBasicInfo>();
    /// <summary>
    /// A repeated field with no DefaultValue: each entry is written as its own field-3 element, and
    /// an empty list writes nothing, so an empty list and a missing field decode the same way.
    /// </summary>
    [ProtoMember(3, Name = @"targets", DataFormat = DataFormat.Default)]
    public List<TargetBasicInfo> targets
    {
      // With no setter, callers fill or clear the returned list in place. Decoding into an
      // instance that already holds entries appends to them.
      get { return _targets; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"CaChallengePiecesOwnerRpt")]
  public class CaChallengePiecesOwnerRpt : IExtensible
  {
    private AsClMessageId _id = AsClMessageId.PID_CaChallengePiecesOwnerRpt;
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(AsClMessageId.PID_CaChallengePiecesOwnerRpt)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Kept as raw bytes, so this contract fixes no text encoding. Both ends must agree on how
    /// target_name is encoded.
    /// </summary>
    private byte[] _target_name;
    /// <summary>
    /// Null is the default and is left out. An empty, non-null array is still written as a
    /// zero-length field 2.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"target_name", DataFormat = DataFormat.Default), DefaultValue(null)]
    public byte[] target_name
    {
      get { return _target_name; }
      set { _target_name = value; }
    }
    private int _item_id;
    [ProtoMember(3, IsRequired = false, Name = @"item_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    /// <summary>
    /// Unlike the other flags, this one starts true, and the DefaultValue(true) below matches. So
    /// true is never written, false is written explicitly, and a message without field 4 decodes as
    /// true.
    /// </summary>
    private bool _is_success = true;
    /// <summary>
    /// Worked case: setting is_success = false emits field 4 with value 0. Leaving it true emits
    /// nothing, and the receiver's initializer restores true.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = @"is_success", DataFormat = DataFormat.Default), DefaultValue(true)]
    public bool is_success
    {
      get { return _is_success; }
      set { _is_success = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"CaChallengePiecesOwnerNtf")]
  public class CaChallengePiecesOwnerNtf : IExtensible
  {
    private AsClMessageId _id = AsClMessageId.PID_CaChallengePiecesOwnerNtf;
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(AsClMessageId.PID_CaChallengePiecesOwnerNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _errcode;
    [ProtoMember(2, IsRequired = false, Name = @"errcode", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int errcode
    {
      get { return _errcode; }
      set { _errcode = value; }
    }
    /// <summary>
    /// The notification's target_name sits at field 3 because errcode takes field 2. In
    /// CaChallengePiecesOwnerRpt the same name is at field 2.
    /// </summary>
    private byte[] _target_name;
    [ProtoMember(3, IsRequired = false, Name = @"target_name", DataFormat = DataFormat.Default), DefaultValue(null)]
    public byte[] target_name
    {
      get { return _target_name; }
      set { _target_name = value; }
    }
    /// <summary>
    /// The request above carries item_id at field 3, while this reply carries item_uuid at field 4.
    /// Name and number both differ, so the two are separate wire fields.
    /// </summary>
    private int _item_uuid;
    [ProtoMember(4, IsRequired = false, Name = @"item_uuid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int item_uuid
    {
      get { return _item_uuid; }
      set { _item_uuid = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"CaAddPiecesChallengerNtf")]
  public class CaAddPiecesChallengerNtf : IExtensible
  {
    private AsClMessageId _id = AsClMessageId.PID_CaAddPiecesChallengerNtf;
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(AsClMessageId.PID_CaAddPiecesChallengerNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Wraps a single PieceRobberSavedData as an embedded message. A null data is omitted, leaving
    /// only the id, or nothing at all if the id is still its preset.
    /// </summary>
    private PieceRobberSavedData _data;
    [ProtoMember(2, IsRequired = false, Name = @"data", DataFormat = DataFormat.Default), DefaultValue(null)]
    public PieceRobberSavedData data
    {
      get { return _data; }
      set { _data = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"CaUpgradeManorRpt")]
  public class CaUpgradeManorRpt : IExtensible
  {
    private AsClMessageId _id = AsClMessageId.PID_CaUpgradeManorRpt;
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(AsClMessageId.PID_CaUpgradeManorRpt)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Field 2 holds the target manor. The matching CaUpgradeManorNtf echoes it at field 3.
    /// </summary>
    private int _manor_id;
    [ProtoMember(2, IsRequired = false, Name = @"manor_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int manor_id
    {
      get { return _manor_id; }
      set { _manor_id = value; }
    }
    /// <summary>
    /// A plain bool flag defaulting to false. Only true is written, as varint 1, at field 3.
    /// </summary>
    private bool _use_yuanbao;
    /// <summary>
    /// DataFormat.Default on a bool is the standard varint form, so a receiver that lacks field 3
    /// reads false.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = @"use_yuanbao", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
    public bool use_yuanbao
    {
      get { return _use_yuanbao; }
      set { _use_yuanbao = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"CaUpgradeManorNtf")]
  public class CaUpgradeManorNtf : IExtensible
  {
    private AsClMessageId _id = AsClMessageId.PID_CaUpgradeManorNtf;
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(AsClMessageId.PID_CaUpgradeManorNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _errcode;
    [ProtoMember(2, IsRequired = false, Name = @"errcode", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int errcode
    {
      get { return _errcode; }
      set { _errcode = value; }
    }
    /// <summary>
    /// Field 3, not 2, because errcode occupies field 2 in this notification. In CaUpgradeManorRpt,
    /// manor_id is at field 2.
    /// </summary>
    private int _manor_id;
    [ProtoMember(3, IsRequired = false, Name = @"manor_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int manor_id
    {
      get { return _manor_id; }
      set { _manor_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same request shape as CaUpgradeManorRpt without the use_yuanbao flag: id and manor_id at field
  /// 2 only.
  /// </summary>
  [Serializable, ProtoContract(Name = @"CaReapManorRpt")]
  public class CaReapManorRpt : IExtensible
  {
    private AsClMessageId _id = AsClMessageId.PID_CaReapManorRpt;
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(AsClMessageId.PID_CaReapManorRpt)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _manor_id;
    [ProtoMember(2, IsRequired = false, Name = @"manor_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int manor_id
    {
      get { return _manor_id; }
      set { _manor_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply to the reap request, laid out like CaUpgradeManorNtf: errcode at 2, manor_id at 3.
  /// </summary>
  [Serializable, ProtoContract(Name = @"CaReapManorNtf")]
  public class CaReapManorNtf : IExtensible
  {
    private AsClMessageId _id = AsClMessageId.PID_CaReapManorNtf;
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(AsClMessageId.PID_CaReapManorNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _errcode;
    [ProtoMember(2, IsRequired = false, Name = @"errcode", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int errcode
    {
      get { return _errcode; }
      set { _errcode = value; }
    }
    private int _manor_id;
    [ProtoMember(3, IsRequired = false, Name = @"manor_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int manor_id
    {
      get { return _manor_id; }
      set { _manor_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"CaSetManorGeneralRpt")]
  public class CaSetManorGeneralRpt : IExtensible
  {
    private AsClMessageId _id = AsClMessageId.PID_CaSetManorGeneralRpt;
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(AsClMessageId.PID_CaSetManorGeneralRpt)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// The three general slots are fixed fields 2 to 4 rather than a list. A slot left at 0 is not
    /// sent, so a receiver cannot tell an explicit 0 from an unset slot.
    /// </summary>
    private int _general1_uuid;
    [ProtoMember(2, IsRequired = false, Name = @"general1_uuid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int general1_uuid
    {
      get { return _general1_uuid; }
      set { _general1_uuid = value; }
    }
    private int _general2_uuid;
    [ProtoMember(3, IsRequired = false, Name = @"general2_uuid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int general2_uuid
    {
      get { return _general2_uuid; }
      set { _general2_uuid = value; }
    }
    private int _general3_uuid;
    [ProtoMember(4, IsRequired = false, Name = @"general3_uuid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int general3_uuid
    {
      get { return _general3_uuid; }
      set { _general3_uuid = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"CaSetManorGeneralNtf")]
  public class CaSetManorGeneralNtf : IExtensible
  {
    private AsClMessageId _id = AsClMessageId.PID_CaSetManorGeneralNtf;
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(AsClMessageId.PID_CaSetManorGeneralNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _errcode;
    [ProtoMember(2, IsRequired = false, Name = @"errcode", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int errcode
    {
      get { return _errcode; }
      set { _errcode = value; }
    }
    private int _general1_uuid;
    /// <summary>
    /// Every general number here is one higher than in CaSetManorGeneralRpt (3 to 5 against 2 to 4)
    /// to make room for errcode at field 2. A copy between the two types must go by property, not
    /// by field number.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = @"general1_uuid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int general1_uuid
    {
      get { return _general1_uuid; }
      set { _general1_uuid = value; }
    }
    private int _general2_uuid;
    [ProtoMember(4, IsRequired = false, Name = @"general2_uuid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int general2_uuid
    {
      get { return _general2_uuid; }
      set { _general2_uuid = value; }
    }
    private int _general3_uuid;
    [ProtoMember(5, IsRequired = false, Name = @"general3_uuid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int general3_uuid
    {
      get { return _general3_uuid; }
      set { _general3_uuid = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"CaUpdateManorNtf")]
  public class CaUpdateManorNtf : IExtensible
  {
    private AsClMessageId _id = AsClMessageId.PID_CaUpdateManorNtf;
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(AsClMessageId.PID_CaUpdateManorNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Carries one ManorSavedData as an embedded message at field 2. A null manor is omitted.
    /// </summary>
    private ManorSavedData _manor;
    [ProtoMember(2, IsRequired = false, Name = @"manor", DataFormat = DataFormat.Default), DefaultValue(null)]
    public ManorSavedData manor
    {
      get { return _manor; }
      set { _manor = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The body has only the id. An instance whose id is still its preset encodes to zero bytes, and
  /// the receiver depends on this type's initializer to recover the id.
  /// </summary>
  [Serializable, ProtoContract(Name = @"CaRefreshManorsOwnerListRpt")]
  public class CaRefreshManorsOwnerListRpt : IExtensible
  {
    private AsClMessageId _id = AsClMessageId.PID_CaRefreshManorsOwnerListRpt;
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(AsClMessageId.PID_CaRefreshManorsOwnerListRpt)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"CaRefreshManorsOwnerListNtf")]
  public class CaRefreshManorsOwnerListNtf : IExtensible
  {
    private AsClMessageId _id = AsClMessageId.PID_CaRefreshManorsOwnerListNtf;
    [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(AsClMessageId.PID_CaRefreshManorsOwnerListNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _errcode;
    [ProtoMember(2, IsRequired = false, Name = @"errcode", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int errcode
    {
      get { return _errcode; }
      set { _errcode = value; }
    }
    /// <summary>
    /// Readonly list like targets in CaRefreshPiecesOwnerListNtf: never null, filled by appending
    /// during decode, and written as repeated field 3 entries, with nothing written when it is
    /// empty.
    /// </summary>
    private readonly List<TargetBasicInfo> _owners = new List<TargetBasicInfo>();
    [ProtoMember(3, Name = @"owners", DataFormat = DataFormat.Default)]
    public List<TargetBasicInfo> owners
    {
      get { return _owners; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
