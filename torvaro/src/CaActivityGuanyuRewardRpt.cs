/*
 * Declares a message whose sole member is its id at tag 1, initialized to this type's own
 * AsClMessageId value. Because that value equals the DefaultValue, an unchanged instance
 * serializes to an empty body. Extra tags from the wire are kept in the extension object.
 */
namespace torvaro {
  using pb = global::ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"CaActivityGuanyuRewardRpt")]
  [global::System.Serializable]
  public class CaActivityGuanyuRewardRpt : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;
    private @AsClMessageId _id = AsClMessageId.PID_CaActivityGuanyuRewardRpt;
    
    public CaActivityGuanyuRewardRpt() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaActivityGuanyuRewardRpt)]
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
