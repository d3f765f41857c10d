/*
 * Declares a message made up only of its id at tag 1, starting at this type's own AsClMessageId
 * value. Because that value is also the DefaultValue, an untouched instance serializes to an empty
 * body. Unknown tags are preserved through the extension object.
 */
namespace torvaro {
  using pb = global::ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"CaActivityTaoyuanRewardRpt")]
  [global::System.Serializable]
  public class CaActivityTaoyuanRewardRpt : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;
    private @AsClMessageId _id = AsClMessageId.PID_CaActivityTaoyuanRewardRpt;
    
    public CaActivityTaoyuanRewardRpt() {}
    
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaActivityTaoyuanRewardRpt)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
