#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace torvaro {

  #region Messages

  /// <summary>
  /// Four fields numbered 1 to 4: id, errcode, kind and general_uuid. The tag numbers decide the
  /// wire layout, not the property names or their order. Renumbering a member breaks compatibility
  /// with any peer that still uses the old numbers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CaDrawCardNtf")]
  public class CaDrawCardNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// protobuf-net creates instances through this parameterless constructor. The field
    /// initializers therefore run first, and any field absent from the incoming bytes keeps its
    /// initializer value.
    /// </summary>
    public CaDrawCardNtf() {}
    
    /// <summary>
    /// Starts at this message's own PID_ value rather than the enum's zero value, and the
    /// DefaultValue attribute below names the same value. Together they mean an untouched id is
    /// left off the wire and restored by the initializer on read. The receiver still sees the right
    /// id without any bytes being spent on it.
    /// </summary>
    private AsClMessageId _id = AsClMessageId.PID_CaDrawCardNtf;
    /// <summary>
    /// TwosComplement selects the ordinary protobuf varint encoding for this enum-typed value. If
    /// id is changed to another member, it is written as key byte 0x08 (field 1, wire type 0)
    /// followed by the varint of the enum's numeric value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaDrawCardNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// errcode starts at 0 and carries DefaultValue(0), so 0 is never written. On read, a missing
    /// field and an explicit 0 both come back as 0 and cannot be told apart.
    /// </summary>
    private int _errcode = default(int);
    /// <summary>
    /// With errcode = 3 the field is written as 0x10 0x03. The key is (2 &lt;&lt; 3) | 0 = 16, then
    /// comes the one-byte varint 3. A negative code such as -1 takes ten varint bytes under
    /// TwosComplement, because the int is sign-extended to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int errcode
    {
      get { return _errcode; }
      set { _errcode = value; }
    }

    /// <summary>
    /// kind is an opaque int to this class. Any meaning of its values belongs to the code that
    /// fills or reads it.
    /// </summary>
    private int _kind = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"kind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int kind
    {
      get { return _kind; }
      set { _kind = value; }
    }

    /// <summary>
    /// Held as a 32-bit int despite the uuid name, so only values in the int range fit. This is
    /// field 4 here, but general_uuid is field 2 in CaGeneralAddStarRpt and field 3 in
    /// CaGeneralAddStarNtf, because tag numbers are assigned per class.
    /// </summary>
    private int _general_uuid = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int general_uuid
    {
      get { return _general_uuid; }
      set { _general_uuid = value; }
    }

    /// <summary>
    /// Holds fields read from the wire whose tag numbers this class does not declare. They are kept
    /// instead of dropped and go back out when the instance is serialized again. The field stays
    /// null until protobuf-net first needs it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation that passes the backing field by ref to
    /// Extensible.GetExtensionObject. That call creates the store only when createIfMissing is
    /// true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Carries only the id field. With id at its default and no extension data, the serialized body
  /// is zero bytes long, because the one declared field is skipped as a default value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CaDrawCardInfoRpt")]
  public class CaDrawCardInfoRpt : global::ProtoBuf.IExtensible {
    public CaDrawCardInfoRpt() {}
    
    private AsClMessageId _id = AsClMessageId.PID_CaDrawCardInfoRpt;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaDrawCardInfoRpt)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Six counters follow the id in three numbered groups: free_count1 to free_count3 at fields 2 to
  /// 4, and left_time1 to left_time3 at fields 5 to 7. The suffix digit is the only link between a
  /// free_count and its left_time, and nothing here requires them to be set together.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CaDrawCardInfoNtf")]
  public class CaDrawCardInfoNtf : global::ProtoBuf.IExtensible {
    public CaDrawCardInfoNtf() {}
    
    private AsClMessageId _id = AsClMessageId.PID_CaDrawCardInfoNtf;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaDrawCardInfoNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// Each counter defaults to 0 and is omitted when 0. A message where all six are 0 spends no
    /// bytes on them.
    /// </summary>
    private int _free_count1 = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"free_count1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int free_count1
    {
      get { return _free_count1; }
      set { _free_count1 = value; }
    }

    private int _free_count2 = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"free_count2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int free_count2
    {
      get { return _free_count2; }
      set { _free_count2 = value; }
    }

    private int _free_count3 = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"free_count3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int free_count3
    {
      get { return _free_count3; }
      set { _free_count3 = value; }
    }

    /// <summary>
    /// The left_time values are plain ints, and this class fixes no unit or range for them. Sender
    /// and receiver must agree on how to read them outside this contract.
    /// </summary>
    private int _left_time1 = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"left_time1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int left_time1
    {
      get { return _left_time1; }
      set { _left_time1 = value; }
    }

    private int _left_time2 = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"left_time2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int left_time2
    {
      get { return _left_time2; }
      set { _left_time2 = value; }
    }

    private int _left_time3 = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"left_time3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int left_time3
    {
      get { return _left_time3; }
      set { _left_time3 = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Holds a single int key/value pair per message. Neither field is repeated, so saving several
  /// pairs takes several messages.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CaSaveCustomDataRpt")]
  public class CaSaveCustomDataRpt : global::ProtoBuf.IExtensible {
    public CaSaveCustomDataRpt() {}
    
    private AsClMessageId _id = AsClMessageId.PID_CaSaveCustomDataRpt;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaSaveCustomDataRpt)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// key (field 2) and value (field 3) are both omitted when 0. Key 0 with value 0 therefore
    /// produces an empty body, apart from a changed id or extension data.
    /// </summary>
    private int _key = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int key
    {
      get { return _key; }
      set { _key = value; }
    }

    /// <summary>
    /// Because the property is itself named value, the setter reads "_value = value". There, the
    /// right-hand value is the setter's implicit parameter, not this property, so the assignment
    /// stores the incoming argument as intended.
    /// </summary>
    private int _value = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int value
    {
      get { return _value; }
      set { _value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Identifies the purchase only by shop_id at field 2. The class carries no count or price field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CaBuyShopItemRpt")]
  public class CaBuyShopItemRpt : global::ProtoBuf.IExtensible {
    public CaBuyShopItemRpt() {}
    
    private AsClMessageId _id = AsClMessageId.PID_CaBuyShopItemRpt;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaBuyShopItemRpt)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _shop_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"shop_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int shop_id
    {
      get { return _shop_id; }
      set { _shop_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// shop_id is field 2 in CaBuyShopItemRpt but field 3 here, because field 2 holds errcode. The
  /// two classes share a property name but not a tag layout, so bytes of one do not decode
  /// correctly as the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CaBuyShopItemNtf")]
  public class CaBuyShopItemNtf : global::ProtoBuf.IExtensible {
    public CaBuyShopItemNtf() {}
    
    private AsClMessageId _id = AsClMessageId.PID_CaBuyShopItemNtf;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaBuyShopItemNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _errcode = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int errcode
    {
      get { return _errcode; }
      set { _errcode = value; }
    }

    private int _shop_id = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"shop_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int shop_id
    {
      get { return _shop_id; }
      set { _shop_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Holds one general_uuid at field 2 and three more general uuids at fields 3 to 5. These are
  /// fixed single fields, not a list, so the message holds at most three extra uuids. An unused
  /// slot reads as 0 and cannot be told apart from a uuid of 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CaGeneralAddStarRpt")]
  public class CaGeneralAddStarRpt : global::ProtoBuf.IExtensible {
    public CaGeneralAddStarRpt() {}
    
    private AsClMessageId _id = AsClMessageId.PID_CaGeneralAddStarRpt;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaGeneralAddStarRpt)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _general_uuid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int general_uuid
    {
      get { return _general_uuid; }
      set { _general_uuid = value; }
    }

    private int _general1_uuid = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"general1_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int general1_uuid
    {
      get { return _general1_uuid; }
      set { _general1_uuid = value; }
    }

    private int _general2_uuid = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"general2_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int general2_uuid
    {
      get { return _general2_uuid; }
      set { _general2_uuid = value; }
    }

    private int _general3_uuid = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"general3_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int general3_uuid
    {
      get { return _general3_uuid; }
      set { _general3_uuid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Returns errcode, general_uuid and star. Like every int here, star is omitted when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CaGeneralAddStarNtf")]
  public class CaGeneralAddStarNtf : global::ProtoBuf.IExtensible {
    public CaGeneralAddStarNtf() {}
    
    private AsClMessageId _id = AsClMessageId.PID_CaGeneralAddStarNtf;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaGeneralAddStarNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _errcode = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int errcode
    {
      get { return _errcode; }
      set { _errcode = value; }
    }

    private int _general_uuid = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"general_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int general_uuid
    {
      get { return _general_uuid; }
      set { _general_uuid = value; }
    }

    private int _star = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Pairs one weapon_uuid with a variable-length item_uuids list. CaUpgradeMountRpt and
  /// CaUpgradeMoloBookRpt repeat the same shape: target uuid at field 2 and items at field 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CaUpgradeWeaponRpt")]
  public class CaUpgradeWeaponRpt : global::ProtoBuf.IExtensible {
    public CaUpgradeWeaponRpt() {}
    
    private AsClMessageId _id = AsClMessageId.PID_CaUpgradeWeaponRpt;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUpgradeWeaponRpt)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _weapon_uuid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"weapon_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int weapon_uuid
    {
      get { return _weapon_uuid; }
      set { _weapon_uuid = value; }
    }

    /// <summary>
    /// The list is created once per instance and exposed without a setter. Callers fill it with
    /// Add, and protobuf-net appends decoded elements into it. Deserializing into an instance that
    /// already has entries adds to them instead of replacing them. Order and duplicate uuids are
    /// kept as given.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _item_uuids = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// A repeated member takes no IsRequired or DefaultValue. Without IsPacked, each element gets
    /// its own key, so [7, 9] encodes as 0x18 0x07 0x18 0x09, where the key is (3 &lt;&lt; 3) | 0 =
    /// 24. An empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"item_uuids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> item_uuids
    {
      get { return _item_uuids; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Returns errcode, weapon_uuid and an old_level/new_level pair. The class stores the two levels
  /// independently and places no rule between them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CaUpgradeWeaponNtf")]
  public class CaUpgradeWeaponNtf : global::ProtoBuf.IExtensible {
    public CaUpgradeWeaponNtf() {}
    
    private AsClMessageId _id = AsClMessageId.PID_CaUpgradeWeaponNtf;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUpgradeWeaponNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _errcode = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int errcode
    {
      get { return _errcode; }
      set { _errcode = value; }
    }

    private int _weapon_uuid = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"weapon_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int weapon_uuid
    {
      get { return _weapon_uuid; }
      set { _weapon_uuid = value; }
    }

    /// <summary>
    /// A level of 0 is omitted like any default int. An old_level of 12 costs two bytes: key 0x20
    /// for field 4, then 0x0C.
    /// </summary>
    private int _old_level = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"old_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int old_level
    {
      get { return _old_level; }
      set { _old_level = value; }
    }

    /// <summary>
    /// new_level at field 5 uses key 0x28. A value of 200 needs a two-byte varint (0xC8 0x01),
    /// since only values up to 127 fit in one byte.
    /// </summary>
    private int _new_level = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"new_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int new_level
    {
      get { return _new_level; }
      set { _new_level = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Same tag layout as CaUpgradeWeaponRpt, with mount_uuid at field 2 and item_uuids at field 3.
  /// Only tag numbers and types reach the wire, so the property names do not tell the two messages
  /// apart; the id does.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CaUpgradeMountRpt")]
  public class CaUpgradeMountRpt : global::ProtoBuf.IExtensible {
    public CaUpgradeMountRpt() {}
    
    private AsClMessageId _id = AsClMessageId.PID_CaUpgradeMountRpt;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUpgradeMountRpt)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _mount_uuid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mount_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mount_uuid
    {
      get { return _mount_uuid; }
      set { _mount_uuid = value; }
    }

    /// <summary>
    /// As with the weapon list, the instance owns this list and it is never null. Code can iterate
    /// it without a null check, even for a message that carried no items.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _item_uuids = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"item_uuids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> item_uuids
    {
      get { return _item_uuids; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Same five-field layout as CaUpgradeWeaponNtf: id, errcode, mount_uuid, old_level and new_level
  /// at fields 1 to 5, each omitted when at its default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CaUpgradeMountNtf")]
  public class CaUpgradeMountNtf : global::ProtoBuf.IExtensible {
    public CaUpgradeMountNtf() {}
    
    private AsClMessageId _id = AsClMessageId.PID_CaUpgradeMountNtf;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUpgradeMountNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _errcode = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int errcode
    {
      get { return _errcode; }
      set { _errcode = value; }
    }

    private int _mount_uuid = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mount_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mount_uuid
    {
      get { return _mount_uuid; }
      set { _mount_uuid = value; }
    }

    private int _old_level = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"old_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int old_level
    {
      get { return _old_level; }
      set { _old_level = value; }
    }

    private int _new_level = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"new_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int new_level
    {
      get { return _new_level; }
      set { _new_level = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Third instance of the upgrade shape: molobook_uuid at field 2, with the consumed item_uuids as
  /// a repeated field 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CaUpgradeMoloBookRpt")]
  public class CaUpgradeMoloBookRpt : global::ProtoBuf.IExtensible {
    public CaUpgradeMoloBookRpt() {}
    
    private AsClMessageId _id = AsClMessageId.PID_CaUpgradeMoloBookRpt;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUpgradeMoloBookRpt)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _molobook_uuid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"molobook_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int molobook_uuid
    {
      get { return _molobook_uuid; }
      set { _molobook_uuid = value; }
    }

    /// <summary>
    /// Owned, setter-less list as in the other upgrade messages. Callers add uuids to it, and
    /// reading into a reused instance appends to what is already there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _item_uuids = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"item_uuids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> item_uuids
    {
      get { return _item_uuids; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Returns errcode, molobook_uuid, old_level and new_level. A receiver that needs to distinguish
  /// a real level 0 from an absent field cannot do so from these ints alone.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CaUpgradeMoloBookNtf")]
  public class CaUpgradeMoloBookNtf : global::ProtoBuf.IExtensible {
    public CaUpgradeMoloBookNtf() {}
    
    private AsClMessageId _id = AsClMessageId.PID_CaUpgradeMoloBookNtf;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUpgradeMoloBookNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _errcode = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int errcode
    {
      get { return _errcode; }
      set { _errcode = value; }
    }

    private int _molobook_uuid = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"molobook_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int molobook_uuid
    {
      get { return _molobook_uuid; }
      set { _molobook_uuid = value; }
    }

    private int _old_level = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"old_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int old_level
    {
      get { return _old_level; }
      set { _old_level = value; }
    }

    private int _new_level = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"new_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int new_level
    {
      get { return _new_level; }
      set { _new_level = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Carries an item_id at field 2, while CaComposeItemNtf carries an item_uuid at field 3. These
  /// are different properties at different tags, and nothing in these classes links one to the
  /// other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CaComposeItemRpt")]
  public class CaComposeItemRpt : global::ProtoBuf.IExtensible {
    public CaComposeItemRpt() {}
    
    private AsClMessageId _id = AsClMessageId.PID_CaComposeItemRpt;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaComposeItemRpt)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _item_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Returns errcode at field 2 and item_uuid at field 3. Both are omitted when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CaComposeItemNtf")]
  public class CaComposeItemNtf : global::ProtoBuf.IExtensible {
    public CaComposeItemNtf() {}
    
    private AsClMessageId _id = AsClMessageId.PID_CaComposeItemNtf;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaComposeItemNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _errcode = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int errcode
    {
      get { return _errcode; }
      set { _errcode = value; }
    }

    private int _item_uuid = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int item_uuid
    {
      get { return _item_uuid; }
      set { _item_uuid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Has no errcode: field 2 is action_point and field 3 is seconds_to_recover, both plain ints. A
  /// receiver reading 0 for either cannot tell it from an absent field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CaUpdateActionPointNtf")]
  public class CaUpdateActionPointNtf : global::ProtoBuf.IExtensible {
    public CaUpdateActionPointNtf() {}
    
    private AsClMessageId _id = AsClMessageId.PID_CaUpdateActionPointNtf;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaUpdateActionPointNtf)]
    public AsClMessageId id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _action_point = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"action_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int action_point
    {
      get { return _action_point; }
      set { _action_point = value; }
    }

    /// <summary>
    /// Field 3 uses key 0x18. For example, 90 fits one varint byte (0x5A), while 3600 needs two
    /// (0x90 0x1C), because 3600 mod 128 = 16 and 3600 &gt;&gt; 7 = 28.
    /// </summary>
    private int _seconds_to_recover = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"seconds_to_recover", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seconds_to_recover
    {
      get { return _seconds_to_recover; }
      set { _seconds_to_recover = value; }
    }

    /// <summary>
    /// Each class keeps its own extension field per instance, so unknown fields read into one
    /// message never appear in another instance.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  #endregion
  
}

#endregion Designer generated code
