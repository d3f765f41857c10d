/*
 * Declares a message whose only member is its id at tag 1. Because the id starts at its
 * DefaultValue, a default instance serializes to an empty body, and a reader rebuilds the id from
 * the initializer alone. Unknown tags round-trip through the extension object.
 */
namespace torvaro {
  using pb = global::ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"CaActivityBaozouRpt")]
  [global::System.Serializable]
  public class CaActivityBaozouRpt : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;
    private @AsClMessageId _id = AsClMessageId.PID_CaActivityBaozouRpt;
    
    public CaActivityBaozouRpt() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaActivityBaozouRpt)]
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
