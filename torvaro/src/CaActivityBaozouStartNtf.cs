/*
 * Carries an errcode and three int reward amounts alongside the message id, each under its own
 * tag. Every int starts at zero, which is also its DefaultValue, so only non-zero values reach the
 * wire. An instance with errcode 0, no rewards, the default id and no extension data encodes as an
 * empty body.
 */
namespace torvaro {
  using pb = global::ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"CaActivityBaozouStartNtf")]
  [global::System.Serializable]
  public class CaActivityBaozouStartNtf : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;
    private @AsClMessageId _id = AsClMessageId.PID_CaActivityBaozouStartNtf;
    /// <summary>
    /// Zero is both the starting value and the default, so a reader cannot tell an errcode of 0
    /// that was sent from one that was absent; both read as 0.
    /// </summary>
    private int _errcode = default(int);
    /// <summary>
    /// The three reward fields at tags 3 to 5 are independent ints. Nothing here limits their
    /// range, so a negative amount still serializes, at ten bytes.
    /// </summary>
    private int _exponent_reward = default(int);
    private int _yuanbao_reward = default(int);
    private int _gold_reward = default(int);
    
    public CaActivityBaozouStartNtf() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaActivityBaozouStartNtf)]
    public AsClMessageId id {
      get { return _id; }
      set { _id = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int errcode {
      get { return _errcode; }
      set { _errcode = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exponent_reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exponent_reward {
      get { return _exponent_reward; }
      set { _exponent_reward = value; }
    }
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"yuanbao_reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int yuanbao_reward {
      get { return _yuanbao_reward; }
      set { _yuanbao_reward = value; }
    }
    
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gold_reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gold_reward {
      get { return _gold_reward; }
      set { _gold_reward = value; }
    }
  
    #region Implementation of IExtensible
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }
  
}
