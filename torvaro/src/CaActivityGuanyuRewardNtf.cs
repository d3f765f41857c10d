/*
 * Declares a message holding one errcode int beside the message id. With errcode 0 and the default
 * id, protobuf-net emits no bytes for the body.
 */
namespace torvaro {
  using pb = global::ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"CaActivityGuanyuRewardNtf")]
  [global::System.Serializable]
  public class CaActivityGuanyuRewardNtf : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;
    private @AsClMessageId _id = AsClMessageId.PID_CaActivityGuanyuRewardNtf;
    /// <summary>
    /// Zero is both the initializer and the DefaultValue, so a zero errcode is never written. Any
    /// non-zero code is encoded as a varint under tag 2, taking ten bytes when negative.
    /// </summary>
    private int _errcode = default(int);
    
    public CaActivityGuanyuRewardNtf() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaActivityGuanyuRewardNtf)]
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
  
    #region Implementation of IExtensible
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }
  
}
