/*
 * Carries boss_hp and boss_full_hp as ints with the message id. protobuf-net writes each one only
 * when it is non-zero, and a reader gets zero for any that is absent.
 */
namespace torvaro {
  using pb = global::ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"CaActivityDongzhuoInfoNtf")]
  [global::System.Serializable]
  public class CaActivityDongzhuoInfoNtf : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;
    private @AsClMessageId _id = AsClMessageId.PID_CaActivityDongzhuoInfoNtf;
    /// <summary>
    /// Nothing here ties boss_hp to boss_full_hp, so either may be set on its own. A boss_hp of 0
    /// looks the same on the wire as one never set. An integer division by boss_full_hp throws
    /// DivideByZeroException when it was not sent.
    /// </summary>
    private int _boss_hp = default(int);
    private int _boss_full_hp = default(int);
    
    public CaActivityDongzhuoInfoNtf() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaActivityDongzhuoInfoNtf)]
    public AsClMessageId id {
      get { return _id; }
      set { _id = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"boss_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int boss_hp {
      get { return _boss_hp; }
      set { _boss_hp = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"boss_full_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int boss_full_hp {
      get { return _boss_full_hp; }
      set { _boss_full_hp = value; }
    }
  
    #region Implementation of IExtensible
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }
  
}
