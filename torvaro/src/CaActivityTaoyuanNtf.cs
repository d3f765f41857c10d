/*
 * Carries an invite_code byte array, a repeated list of SwornBrotherInfo entries and a
 * has_taken_reward flag beside the message id. The four members are serialized under tags 1 to 4.
 */
namespace torvaro {
  using pb = global::ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"CaActivityTaoyuanNtf")]
  [global::System.Serializable]
  public class CaActivityTaoyuanNtf : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;
    private @AsClMessageId _id = AsClMessageId.PID_CaActivityTaoyuanNtf;
    /// <summary>
    /// Null by default, matching DefaultValue(null), so a null code is not written. The bytes are
    /// stored exactly as given, and this class applies no text encoding to them.
    /// </summary>
    private byte[] _invite_code = null;
    /// <summary>
    /// Readonly with a getter only, so protobuf-net appends each tag-3 entry to this list in wire
    /// order. The list is never null, and an empty list is not written.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::torvaro.SwornBrotherInfo> _info = new global::System.Collections.Generic.List<global::torvaro.SwornBrotherInfo>();
    /// <summary>
    /// Starts false to match its DefaultValue, so only true is written under tag 4, and a missing
    /// tag reads back as false.
    /// </summary>
    private bool _has_taken_reward = default(bool);
    
    public CaActivityTaoyuanNtf() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaActivityTaoyuanNtf)]
    public AsClMessageId id {
      get { return _id; }
      set { _id = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"invite_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] invite_code {
      get { return _invite_code; }
      set { _invite_code = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::torvaro.SwornBrotherInfo> info {
      get { return _info; }
    }
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"has_taken_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool has_taken_reward {
      get { return _has_taken_reward; }
      set { _has_taken_reward = value; }
    }
  
    #region Implementation of IExtensible
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }
  
}
