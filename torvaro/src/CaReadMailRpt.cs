/*
 * Declares a message carrying a mail_id int at tag 2, alongside its id at tag 1.
 */
namespace torvaro {
  using pb = global::ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"CaReadMailRpt")]
  [global::System.Serializable]
  public class CaReadMailRpt : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;
    private @AsClMessageId _id = AsClMessageId.PID_CaReadMailRpt;
    
    public CaReadMailRpt() {}
    
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaReadMailRpt)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public AsClMessageId id {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// This field is declared after the id property, which has no effect on the wire, because
    /// protobuf-net writes members in tag order. A mail_id of 0 equals its DefaultValue and is not
    /// written. Any other value becomes a varint under tag 2.
    /// </summary>
    private int _mail_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mail_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mail_id {
      get { return _mail_id; }
      set { _mail_id = value; }
    }
  
    #region Implementation of IExtensible
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }
  
}
