/*
 * Declares a message with a mode int, an is_success flag and a star int beside its id. is_success
 * and star start at non-zero values that match their DefaultValue attributes.
 */
namespace torvaro {
  using pb = global::ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"CaActivityBaozouStartRpt")]
  [global::System.Serializable]
  public class CaActivityBaozouStartRpt : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;
    private @AsClMessageId _id = AsClMessageId.PID_CaActivityBaozouStartRpt;
    private int _mode = default(int);
    /// <summary>
    /// Starts true to match DefaultValue(true), so only false is written for tag 3. An instance
    /// left at true encodes no is_success field at all and is read back as true from this
    /// initializer.
    /// </summary>
    private bool _is_success = (bool)true;
    /// <summary>
    /// Starts at 1 to match its DefaultValue, so a star of 1 is omitted. For example, mode 0,
    /// is_success false and star 1 put only tag 3 on the wire.
    /// </summary>
    private int _star = (int)1;
    
    public CaActivityBaozouStartRpt() {}
    
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaActivityBaozouStartRpt)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public AsClMessageId id {
      get { return _id; }
      set { _id = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mode {
      get { return _mode; }
      set { _mode = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue((bool)true)]
    public bool is_success {
      get { return _is_success; }
      set { _is_success = value; }
    }
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)1)]
    public int star {
      get { return _star; }
      set { _star = value; }
    }
  
    #region Implementation of IExtensible
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }
  
}
