/*
 * Defines protobuf-net message contracts for a saved role record, so that instances can be written
 * to the protobuf wire format and read back. TableRoleSavedData is the root record. Its scalar
 * fields use tags 1 to 7, 11 to 20 and 51 to 77, and tags 91 to 105 hold nested messages. Two of
 * those nested types, Manors and Robbers, are declared alongside it and hold repeated entry lists
 * of ManorSavedData, PieceRobberSavedData and ManorRobberSavedData. Every class is only property
 * storage plus an extension slot, and none holds logic of its own. TableRoleSavedData2 is a
 * separate one-field message that nothing in this file refers to.
 */
namespace torvaro {
  /// <summary>
  /// The contract Name is the message name protobuf-net uses when it describes the schema. The wire
  /// bytes carry only tag numbers, so renaming a class or property leaves stored data readable, but
  /// changing a tag number does not.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ManorSavedData")]
  public class ManorSavedData : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The backing field starts at 0, the same value as the DefaultValue attribute below.
    /// protobuf-net skips writing a value equal to that default, and an absent tag leaves the field
    /// at its initializer. So a manor_id of 0 round-trips without taking any bytes.
    /// </summary>
    private int _manor_id;
    /// <summary>
    /// TwosComplement writes a plain varint. A manor_id of 7 takes one byte after the key. A
    /// negative value such as -1 is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"manor_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int manor_id {
      get { return _manor_id; }
      set { _manor_id = value; }
    }
    /// <summary>
    /// This time value is held as a 32-bit int, and the class does no range or unit checks on it.
    /// As with every int in this file, the value 0 counts as the default and is left out of the
    /// output.
    /// </summary>
    private int _last_reap_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"last_reap_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int last_reap_time {
      get { return _last_reap_time; }
      set { _last_reap_time = value; }
    }
    /// <summary>
    /// Stores any tags this contract does not declare. Data written with extra fields therefore
    /// survives being read into this class and written out again, instead of being dropped.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net calls this explicit interface method. With createIfMissing false it can return
    /// null when no unknown tags were read. With true it creates the store on first use, through
    /// the ref to extensionObject.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Container message that holds a repeated list of ManorSavedData entries plus two scalar fields
  /// kept beside the list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Manors")]
  public class Manors : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The list is readonly and created with the object, so it is never null. protobuf-net fills it
    /// by adding each decoded element in place rather than assigning a new list. If data is merged
    /// into an instance whose list already has entries, the decoded ones are appended after them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ManorSavedData> _manors = new global::System.Collections.Generic.List<ManorSavedData>();
    /// <summary>
    /// Each element is written as its own length-delimited tag-1 entry, in list order. An empty
    /// list writes nothing, and reading such data yields an empty list, not null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"manors", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ManorSavedData> manors {
      get { return _manors; }
    }
  
    private int _last_be_looted_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"last_be_looted_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int last_be_looted_time {
      get { return _last_be_looted_time; }
      set { _last_be_looted_time = value; }
    }
    /// <summary>
    /// last_be_looted_time and last_be_looted_gold are independent ints. Nothing in the class keeps
    /// them in step, so code that changes one must decide for itself whether to change the other.
    /// </summary>
    private int _last_be_looted_gold;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"last_be_looted_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int last_be_looted_gold {
      get { return _last_be_looted_gold; }
      set { _last_be_looted_gold = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One entry of the pieces list in Robbers. It uses the same tags 1, 2, 3 and 5 as
  /// ManorRobberSavedData and differs only at tag 4, where it holds item_id instead of gold.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PieceRobberSavedData")]
  public class PieceRobberSavedData : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The name is raw bytes written as a length-delimited field, and any text encoding is left to
    /// the code that fills it. Null is the default and is not written, so an entry read from data
    /// without tag 1 has a null name, and callers must allow for that.
    /// </summary>
    private byte[] _name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] name {
      get { return _name; }
      set { _name = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    private int _fight_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fight_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fight_time {
      get { return _fight_time; }
      set { _fight_time = value; }
    }
    /// <summary>
    /// item_id is a plain int whose default is 0. An entry with item_id 0 and one that never set it
    /// produce the same bytes, so 0 cannot serve as a distinct stored id.
    /// </summary>
    private int _item_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int item_id {
      get { return _item_id; }
      set { _item_id = value; }
    }
    /// <summary>
    /// The bool uses DataFormat.Default, a varint of 0 or 1. False equals the default and is not
    /// written, so an absent tag reads back as false.
    /// </summary>
    private bool _is_success;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_success {
      get { return _is_success; }
      set { _is_success = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One entry of the manors list in Robbers. Its layout matches PieceRobberSavedData except that
  /// tag 4 holds gold.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ManorRobberSavedData")]
  public class ManorRobberSavedData : global::ProtoBuf.IExtensible {
    private byte[] _name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] name {
      get { return _name; }
      set { _name = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    private int _fight_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fight_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fight_time {
      get { return _fight_time; }
      set { _fight_time = value; }
    }
    /// <summary>
    /// Tag 4 here is gold, while the same tag in PieceRobberSavedData is item_id. Both are varint
    /// ints.
    /// </summary>
    private int _gold;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gold {
      get { return _gold; }
      set { _gold = value; }
    }
    private bool _is_success;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_success {
      get { return _is_success; }
      set { _is_success = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds two repeated fields of different element types. With both lists empty and no unknown
  /// tags kept, a Robbers message encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Robbers")]
  public class Robbers : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Entries with tag 1 become PieceRobberSavedData and entries with tag 2 become
    /// ManorRobberSavedData. Even if another encoder interleaves the two tags, protobuf-net sorts
    /// each entry into its list by tag and keeps the order within each list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PieceRobberSavedData> _pieces = new global::System.Collections.Generic.List<PieceRobberSavedData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"pieces", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PieceRobberSavedData> pieces {
      get { return _pieces; }
    }
  
    /// <summary>
    /// This list is readonly and never null, like pieces. Both lists are appended to during a read,
    /// so reading into a fresh Robbers gives only the decoded entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ManorRobberSavedData> _manors = new global::System.Collections.Generic.List<ManorRobberSavedData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"manors", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ManorRobberSavedData> manors {
      get { return _manors; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single-int message held at tag 91 of TableRoleSavedData. When dump_field is 0 it encodes to
  /// zero bytes, yet a non-null TrivialInfo is still written as a zero-length field. After a round
  /// trip, trivial_data is therefore non-null rather than null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TrivialInfo")]
  public class TrivialInfo : global::ProtoBuf.IExtensible {
    private int _dump_field;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dump_field", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dump_field {
      get { return _dump_field; }
      set { _dump_field = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Root saved record of a role. The tag number, not the order in the source, identifies each
  /// field in stored bytes. Renumbering or reusing a tag makes older data decode into the wrong
  /// field or into the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TableRoleSavedData")]
  public class TableRoleSavedData : global::ProtoBuf.IExtensible {
    /// <summary>
    /// account and role_name are raw bytes with no encoding or length checks. Both default to null,
    /// null is not written, and a record read without them has null here.
    /// </summary>
    private byte[] _account;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] account {
      get { return _account; }
      set { _account = value; }
    }
    private byte[] _role_name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] role_name {
      get { return _role_name; }
      set { _role_name = value; }
    }
    /// <summary>
    /// area_id, group_id and role_id are separate ints, and no link between them is checked here.
    /// Zero is left out of the output for each of them.
    /// </summary>
    private int _area_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int area_id {
      get { return _area_id; }
      set { _area_id = value; }
    }
    private int _group_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int group_id {
      get { return _group_id; }
      set { _group_id = value; }
    }
    private int _role_id;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int role_id {
      get { return _role_id; }
      set { _role_id = value; }
    }
    private int _gm_level;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"gm_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gm_level {
      get { return _gm_level; }
      set { _gm_level = value; }
    }
    private int _create_time;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"create_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int create_time {
      get { return _create_time; }
      set { _create_time = value; }
    }
    /// <summary>
    /// The tags jump from 7 to 11, and tags 8 to 10 have no property. If such tags appear in input,
    /// they are kept in the extension store rather than lost.
    /// </summary>
    private int _yuanbao;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"yuanbao", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int yuanbao {
      get { return _yuanbao; }
      set { _yuanbao = value; }
    }
    private int _gold;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gold {
      get { return _gold; }
      set { _gold = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// exp is the only 64-bit scalar in the record. TwosComplement still writes it as a varint, so
    /// small values cost a byte or two, and it can exceed the int limit of 2147483647.
    /// </summary>
    private long _exp;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long exp {
      get { return _exp; }
      set { _exp = value; }
    }
    private int _exploit;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"exploit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exploit {
      get { return _exploit; }
      set { _exploit = value; }
    }
    private int _crystal;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"crystal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int crystal {
      get { return _crystal; }
      set { _crystal = value; }
    }
    private int _action_point;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"action_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int action_point {
      get { return _action_point; }
      set { _action_point = value; }
    }
    private int _friendship;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"friendship", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int friendship {
      get { return _friendship; }
      set { _friendship = value; }
    }
    private int _vip;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vip {
      get { return _vip; }
      set { _vip = value; }
    }
    private int _tiger_tally;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"tiger_tally", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tiger_tally {
      get { return _tiger_tally; }
      set { _tiger_tally = value; }
    }
    /// <summary>
    /// The tags jump from 20 to 51 here. Input tags in that gap are kept in the extension store.
    /// </summary>
    private int _last_logout_time;
    [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"last_logout_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int last_logout_time {
      get { return _last_logout_time; }
      set { _last_logout_time = value; }
    }
    /// <summary>
    /// recharge_yuanbao, max_single_recharge_yuanbao, used_yuanbao and first_recharge_yuanbao are
    /// separate ints. The class checks no relation among them, so for example a maximum above the
    /// total is stored exactly as given.
    /// </summary>
    private int _recharge_yuanbao;
    [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"recharge_yuanbao", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int recharge_yuanbao {
      get { return _recharge_yuanbao; }
      set { _recharge_yuanbao = value; }
    }
    private int _max_single_recharge_yuanbao;
    [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"max_single_recharge_yuanbao", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int max_single_recharge_yuanbao {
      get { return _max_single_recharge_yuanbao; }
      set { _max_single_recharge_yuanbao = value; }
    }
    private int _used_yuanbao;
    [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name=@"used_yuanbao", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int used_yuanbao {
      get { return _used_yuanbao; }
      set { _used_yuanbao = value; }
    }
    /// <summary>
    /// Stored as a plain int; the class neither increments nor validates it, so any counter
    /// behaviour lives in the code that sets it.
    /// </summary>
    private int _max_uuid;
    [global::ProtoBuf.ProtoMember(55, IsRequired = false, Name=@"max_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int max_uuid {
      get { return _max_uuid; }
      set { _max_uuid = value; }
    }
    /// <summary>
    /// total_online_second is tag 61, though it sits between tags 55 and 56 in the source.
    /// protobuf-net orders members by tag, so its place in the class changes neither the written
    /// bytes nor how they are read.
    /// </summary>
    private int _total_online_second;
    [global::ProtoBuf.ProtoMember(61, IsRequired = false, Name=@"total_online_second", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int total_online_second {
      get { return _total_online_second; }
      set { _total_online_second = value; }
    }
    /// <summary>
    /// freeze_time and forbid_talk_time are plain ints. A value of 0 is the default and is not
    /// written, the same as never setting them.
    /// </summary>
    private int _freeze_time;
    [global::ProtoBuf.ProtoMember(56, IsRequired = false, Name=@"freeze_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int freeze_time {
      get { return _freeze_time; }
      set { _freeze_time = value; }
    }
    private int _forbid_talk_time;
    [global::ProtoBuf.ProtoMember(57, IsRequired = false, Name=@"forbid_talk_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int forbid_talk_time {
      get { return _forbid_talk_time; }
      set { _forbid_talk_time = value; }
    }
    private int _ranking_yesterday;
    [global::ProtoBuf.ProtoMember(58, IsRequired = false, Name=@"ranking_yesterday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ranking_yesterday {
      get { return _ranking_yesterday; }
      set { _ranking_yesterday = value; }
    }
    private int _last_action_point_recover_time;
    [global::ProtoBuf.ProtoMember(59, IsRequired = false, Name=@"last_action_point_recover_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int last_action_point_recover_time {
      get { return _last_action_point_recover_time; }
      set { _last_action_point_recover_time = value; }
    }
    /// <summary>
    /// invite_code is raw bytes. Null is the unwritten default, and a zero-length array is not null
    /// and so is still written.
    /// </summary>
    private byte[] _invite_code;
    [global::ProtoBuf.ProtoMember(60, IsRequired = false, Name=@"invite_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] invite_code {
      get { return _invite_code; }
      set { _invite_code = value; }
    }
    private int _baozou_level;
    [global::ProtoBuf.ProtoMember(62, IsRequired = false, Name=@"baozou_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int baozou_level {
      get { return _baozou_level; }
      set { _baozou_level = value; }
    }
    private int _baozou_exponent;
    [global::ProtoBuf.ProtoMember(63, IsRequired = false, Name=@"baozou_exponent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int baozou_exponent {
      get { return _baozou_exponent; }
      set { _baozou_exponent = value; }
    }
    private int _baozou_data_update_time;
    [global::ProtoBuf.ProtoMember(64, IsRequired = false, Name=@"baozou_data_update_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int baozou_data_update_time {
      get { return _baozou_data_update_time; }
      set { _baozou_data_update_time = value; }
    }
    /// <summary>
    /// first_login_ip and last_login_ip are kept as raw bytes with no format check. Each defaults
    /// to null and is left out when null.
    /// </summary>
    private byte[] _first_login_ip;
    [global::ProtoBuf.ProtoMember(65, IsRequired = false, Name=@"first_login_ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] first_login_ip {
      get { return _first_login_ip; }
      set { _first_login_ip = value; }
    }
    private byte[] _last_login_ip;
    [global::ProtoBuf.ProtoMember(66, IsRequired = false, Name=@"last_login_ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] last_login_ip {
      get { return _last_login_ip; }
      set { _last_login_ip = value; }
    }
    private int _last_levelup_time;
    [global::ProtoBuf.ProtoMember(67, IsRequired = false, Name=@"last_levelup_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int last_levelup_time {
      get { return _last_levelup_time; }
      set { _last_levelup_time = value; }
    }
    /// <summary>
    /// is_online is the only scalar here whose default is 1, and the initializer and DefaultValue
    /// both say 1. So a new object reads 1, a stored 1 is skipped, and an absent tag reads back as
    /// 1, while setting it to 0 writes tag 68 explicitly so the 0 survives. If the two values ever
    /// differ, a value equal to DefaultValue would be skipped on write and come back as the
    /// initializer on read.
    /// </summary>
    private int _is_online = (int)1;
    [global::ProtoBuf.ProtoMember(68, IsRequired = false, Name=@"is_online", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)1)]
    public int is_online {
      get { return _is_online; }
      set { _is_online = value; }
    }
    private int _first_recharge_yuanbao;
    [global::ProtoBuf.ProtoMember(69, IsRequired = false, Name=@"first_recharge_yuanbao", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int first_recharge_yuanbao {
      get { return _first_recharge_yuanbao; }
      set { _first_recharge_yuanbao = value; }
    }
    private int _last_pvp_time;
    [global::ProtoBuf.ProtoMember(70, IsRequired = false, Name=@"last_pvp_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int last_pvp_time {
      get { return _last_pvp_time; }
      set { _last_pvp_time = value; }
    }
    private int _cheat;
    [global::ProtoBuf.ProtoMember(71, IsRequired = false, Name=@"cheat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cheat {
      get { return _cheat; }
      set { _cheat = value; }
    }
    private int _guide;
    [global::ProtoBuf.ProtoMember(72, IsRequired = false, Name=@"guide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guide {
      get { return _guide; }
      set { _guide = value; }
    }
    private int _current_scene;
    [global::ProtoBuf.ProtoMember(73, IsRequired = false, Name=@"current_scene", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int current_scene {
      get { return _current_scene; }
      set { _current_scene = value; }
    }
    private int _equip_general_feature;
    [global::ProtoBuf.ProtoMember(74, IsRequired = false, Name=@"equip_general_feature", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equip_general_feature {
      get { return _equip_general_feature; }
      set { _equip_general_feature = value; }
    }
    private int _friends_count;
    [global::ProtoBuf.ProtoMember(75, IsRequired = false, Name=@"friends_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int friends_count {
      get { return _friends_count; }
      set { _friends_count = value; }
    }
    private int _send_flower_count;
    [global::ProtoBuf.ProtoMember(76, IsRequired = false, Name=@"send_flower_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int send_flower_count {
      get { return _send_flower_count; }
      set { _send_flower_count = value; }
    }
    private int _play_days;
    [global::ProtoBuf.ProtoMember(77, IsRequired = false, Name=@"play_days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int play_days {
      get { return _play_days; }
      set { _play_days = value; }
    }
    /// <summary>
    /// Nested messages start at tag 91. Each is null until assigned, a null is not written, and
    /// reading data without the tag leaves it null, so code that uses these fields must handle
    /// null.
    /// </summary>
    private TrivialInfo _trivial_data;
    [global::ProtoBuf.ProtoMember(91, IsRequired = false, Name=@"trivial_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TrivialInfo trivial_data {
      get { return _trivial_data; }
      set { _trivial_data = value; }
    }
    /// <summary>
    /// The nested fields from here to tag 105 follow the same rules as trivial_data. A non-null
    /// value is written even when its own fields are all defaults, and after a read it comes back
    /// as a non-null, empty instance.
    /// </summary>
    private GlobalFlags _flag_data;
    [global::ProtoBuf.ProtoMember(92, IsRequired = false, Name=@"flag_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GlobalFlags flag_data {
      get { return _flag_data; }
      set { _flag_data = value; }
    }
    private Store _item_data;
    [global::ProtoBuf.ProtoMember(93, IsRequired = false, Name=@"item_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Store item_data {
      get { return _item_data; }
      set { _item_data = value; }
    }
    private Generals _general_data;
    [global::ProtoBuf.ProtoMember(94, IsRequired = false, Name=@"general_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Generals general_data {
      get { return _general_data; }
      set { _general_data = value; }
    }
    private Maps _map_data;
    [global::ProtoBuf.ProtoMember(95, IsRequired = false, Name=@"map_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Maps map_data {
      get { return _map_data; }
      set { _map_data = value; }
    }
    private CustomDatas _custom_data;
    [global::ProtoBuf.ProtoMember(96, IsRequired = false, Name=@"custom_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CustomDatas custom_data {
      get { return _custom_data; }
      set { _custom_data = value; }
    }
    private Friends _friend_data;
    [global::ProtoBuf.ProtoMember(97, IsRequired = false, Name=@"friend_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Friends friend_data {
      get { return _friend_data; }
      set { _friend_data = value; }
    }
    private Enemys _enemy_data;
    [global::ProtoBuf.ProtoMember(98, IsRequired = false, Name=@"enemy_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Enemys enemy_data {
      get { return _enemy_data; }
      set { _enemy_data = value; }
    }
    /// <summary>
    /// Holds the Manors message declared above. Its list and two ints are serialized inside this
    /// field's length-delimited payload.
    /// </summary>
    private Manors _manor_data;
    [global::ProtoBuf.ProtoMember(99, IsRequired = false, Name=@"manor_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Manors manor_data {
      get { return _manor_data; }
      set { _manor_data = value; }
    }
    private Pieces _piece_data;
    [global::ProtoBuf.ProtoMember(100, IsRequired = false, Name=@"piece_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Pieces piece_data {
      get { return _piece_data; }
      set { _piece_data = value; }
    }
    /// <summary>
    /// Holds the Robbers message declared above, with its pieces and manors entry lists. An empty
    /// but non-null Robbers writes a zero-length field.
    /// </summary>
    private Robbers _robber_data;
    [global::ProtoBuf.ProtoMember(101, IsRequired = false, Name=@"robber_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Robbers robber_data {
      get { return _robber_data; }
      set { _robber_data = value; }
    }
    private EquippedGenerals _equip_general_data;
    [global::ProtoBuf.ProtoMember(102, IsRequired = false, Name=@"equip_general_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public EquippedGenerals equip_general_data {
      get { return _equip_general_data; }
      set { _equip_general_data = value; }
    }
    private ManorGenerals _manor_general_data;
    [global::ProtoBuf.ProtoMember(103, IsRequired = false, Name=@"manor_general_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ManorGenerals manor_general_data {
      get { return _manor_general_data; }
      set { _manor_general_data = value; }
    }
    private GmCommands _command_data;
    [global::ProtoBuf.ProtoMember(104, IsRequired = false, Name=@"command_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GmCommands command_data {
      get { return _command_data; }
      set { _command_data = value; }
    }
    private RedeemCodes _redeem_data;
    [global::ProtoBuf.ProtoMember(105, IsRequired = false, Name=@"redeem_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RedeemCodes redeem_data {
      get { return _redeem_data; }
      set { _redeem_data = value; }
    }
    /// <summary>
    /// The extension store of the root record keeps unknown top-level tags, including any in the
    /// numeric gaps between the declared tags.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One-field message kept apart from TableRoleSavedData, with its own tag space starting at 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TableRoleSavedData2")]
  public class TableRoleSavedData2 : global::ProtoBuf.IExtensible {
    /// <summary>
    /// ranking is a varint int with default 0. A ranking of 0 and an empty message both encode as
    /// zero bytes and read back as 0.
    /// </summary>
    private int _ranking;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ranking {
      get { return _ranking; }
      set { _ranking = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
