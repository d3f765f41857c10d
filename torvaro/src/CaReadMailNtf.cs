/*
 * Declares a message pairing a mail_id with an errcode beside the message id. protobuf-net writes
 * each field only when it differs from its default.
 */
namespace torvaro {
  using pb = global::ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"CaReadMailNtf")]
  [global::System.Serializable]
  public class CaReadMailNtf : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;
    private @AsClMessageId _id = AsClMessageId.PID_CaReadMailNtf;
    /// <summary>
    /// Zero is the default, so a mail_id of 0 is left off the wire and is read back as 0 from this
    /// initializer.
    /// </summary>
    private int _mail_id = default(int);
    /// <summary>
    /// errcode behaves the same way. For example, an errcode of 0 with a mail_id of 5 puts only tag
    /// 2, holding 5, into the body.
    /// </summary>
    private int _errcode = default(int);
    
    public CaReadMailNtf() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaReadMailNtf)]
    public AsClMessageId id {
      get { return _id; }
      set { _id = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mail_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mail_id {
      get { return _mail_id; }
      set { _mail_id = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
