/*
 * Holds a protobuf-net message of thirteen int fields plus a typed id, tagged 1 to 14, which
 * ProtoBuf serializes by reflecting over the ProtoMember attributes. Each field pairs a private
 * backing value with a get/set property. Every field initializer equals the DefaultValue on its
 * property. protobuf-net omits a non-required member whose value equals that default, so a reader
 * depends on the initializer to restore it. Tags this class does not declare are kept in the
 * extension object rather than dropped.
 */
namespace torvaro {
  using pb = global::ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"CaActivityBaozouNtf")]
  [global::System.Serializable]
  public class CaActivityBaozouNtf : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Seeded with this type's own message id. Because it equals the DefaultValue below, an
    /// unchanged id is not written and the reading side gets it back from this initializer, so the
    /// two must stay the same.
    /// </summary>
    private @AsClMessageId _id = AsClMessageId.PID_CaActivityBaozouNtf;
    private int _count = default(int);
    /// <summary>
    /// Starts at 2 to match DefaultValue((int)2) on max_count. A value of 2 is left off the wire,
    /// and a reader that sees no tag 3 keeps this 2. A max_count of 0 is written, because it
    /// differs from the default. If only one of the two numbers were changed, a value equal to the
    /// attribute would arrive as the initializer instead.
    /// </summary>
    private int _max_count = (int)2;
    private int _left_exponent = default(int);
    private int _current_exponent = default(int);
    private int _max_level = default(int);
    private int _max_exponent = default(int);
    private int _current_level = default(int);
    private int _current_boss = default(int);
    private int _attr1 = default(int);
    private int _attr2 = default(int);
    private int _attr3 = default(int);
    private int _extra_hp = default(int);
    private int _extra_attack = default(int);
    
    public CaActivityBaozouNtf() {}
    
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaActivityBaozouNtf)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public AsClMessageId id {
      get { return _id; }
      set { _id = value; }
    }
    
    /// <summary>
    /// Tags 2 through 14 use TwosComplement, the plain varint form. Small non-negative values take
    /// one or two bytes, while any negative int costs ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"max_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)2)]
    public int max_count {
      get { return _max_count; }
      set { _max_count = value; }
    }
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"left_exponent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int left_exponent {
      get { return _left_exponent; }
      set { _left_exponent = value; }
    }
    
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"current_exponent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int current_exponent {
      get { return _current_exponent; }
      set { _current_exponent = value; }
    }
    
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"max_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int max_level {
      get { return _max_level; }
      set { _max_level = value; }
    }
    
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"max_exponent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int max_exponent {
      get { return _max_exponent; }
      set { _max_exponent = value; }
    }
    
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"current_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int current_level {
      get { return _current_level; }
      set { _current_level = value; }
    }
    
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"current_boss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int current_boss {
      get { return _current_boss; }
      set { _current_boss = value; }
    }
    
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"attr1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attr1 {
      get { return _attr1; }
      set { _attr1 = value; }
    }
    
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"attr2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attr2 {
      get { return _attr2; }
      set { _attr2 = value; }
    }
    
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"attr3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int attr3 {
      get { return _attr3; }
      set { _attr3 = value; }
    }
    
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"extra_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int extra_hp {
      get { return _extra_hp; }
      set { _extra_hp = value; }
    }
    
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"extra_attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int extra_attack {
      get { return _extra_attack; }
      set { _extra_attack = value; }
    }
  
    #region Implementation of IExtensible
    /// <summary>
    /// When createIfMissing is true, this lazily creates the store protobuf-net uses to keep fields
    /// with undeclared tags, so they are written back out on re-serialization. When it is false and
    /// nothing is stored, it returns null.
    /// </summary>
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }
  
}
