/*
 * Declares a message with an errcode int next to the message id. protobuf-net serializes the two
 * as varints under tags 1 and 2.
 */
namespace torvaro {
  using pb = global::ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"CaActivityTaoyuanRewardNtf")]
  [global::System.Serializable]
  public class CaActivityTaoyuanRewardNtf : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;
    private @AsClMessageId _id = AsClMessageId.PID_CaActivityTaoyuanRewardNtf;
    /// <summary>
    /// The zero initializer matches DefaultValue(default(int)), so an errcode of 0 is omitted on
    /// write, and a reader that finds no tag 2 reports 0. A sent zero and a missing field cannot be
    /// told apart.
    /// </summary>
    private int _errcode = default(int);
    
    public CaActivityTaoyuanRewardNtf() {}
    
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaActivityTaoyuanRewardNtf)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
