/*
 * Declares a message with two bool flags, can_get_reward1 and can_get_reward2, next to the message
 * id. Each flag has its own tag and uses the Default data format.
 */
namespace torvaro {
  using pb = global::ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"CaActivityGuanyuNtf")]
  [global::System.Serializable]
  public class CaActivityGuanyuNtf : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;
    private @AsClMessageId _id = AsClMessageId.PID_CaActivityGuanyuNtf;
    /// <summary>
    /// Both flags start false, matching DefaultValue(false), so only a true flag is written. A
    /// message with both flags false carries neither tag 2 nor tag 3 and reads back as false,
    /// false. An explicit false therefore looks the same to the reader as a missing flag.
    /// </summary>
    private bool _can_get_reward1 = default(bool);
    private bool _can_get_reward2 = default(bool);
    
    public CaActivityGuanyuNtf() {}
    
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaActivityGuanyuNtf)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public AsClMessageId id {
      get { return _id; }
      set { _id = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"can_get_reward1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool can_get_reward1 {
      get { return _can_get_reward1; }
      set { _can_get_reward1 = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"can_get_reward2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool can_get_reward2 {
      get { return _can_get_reward2; }
      set { _can_get_reward2 = value; }
    }
  
    #region Implementation of IExtensible
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }
  
}
