/*
 * Declares a message whose one member is its id at tag 1. The id starts at its own PID value,
 * which is also its DefaultValue, so it is written only when changed and is otherwise restored
 * from the initializer. Unknown tags survive through IExtensible.
 */
namespace torvaro {
  using pb = global::ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"CaActivityTaoyuanRpt")]
  [global::System.Serializable]
  public class CaActivityTaoyuanRpt : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;
    private @AsClMessageId _id = AsClMessageId.PID_CaActivityTaoyuanRpt;
    
    public CaActivityTaoyuanRpt() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaActivityTaoyuanRpt)]
    public AsClMessageId id {
      get { return _id; }
      set { _id = value; }
    }
  
    #region Implementation of IExtensible
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }
  
}
