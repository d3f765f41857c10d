/*
 * Declares a message carrying only its id at tag 1. The id starts at its own PID value, which is
 * also its DefaultValue, so it is omitted when unchanged and a reader restores it from the
 * initializer. Unknown tags are retained through IExtensible.
 */
namespace torvaro {
  using pb = global::ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"CaActivityGuanyuRpt")]
  [global::System.Serializable]
  public class CaActivityGuanyuRpt : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;
    private @AsClMessageId _id = AsClMessageId.PID_CaActivityGuanyuRpt;
    
    public CaActivityGuanyuRpt() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaActivityGuanyuRpt)]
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
