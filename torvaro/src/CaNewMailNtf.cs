/*
 * Carries a single TableMailInfo under tag 2, nested as a length-delimited sub-message, with the
 * message id at tag 1.
 */
namespace torvaro {
  using pb = global::ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"CaNewMailNtf")]
  [global::System.Serializable]
  public class CaNewMailNtf : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;
    private @AsClMessageId _id = AsClMessageId.PID_CaNewMailNtf;
    /// <summary>
    /// Null until set, matching DefaultValue(null), so a null mail is not written. A reader that
    /// sees no tag 2 leaves mail null, so code reading this message must check for null before
    /// using it.
    /// </summary>
    private global::torvaro.TableMailInfo _mail = null;
    
    public CaNewMailNtf() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaNewMailNtf)]
    public AsClMessageId id {
      get { return _id; }
      set { _id = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::torvaro.TableMailInfo mail {
      get { return _mail; }
      set { _mail = value; }
    }
  
    #region Implementation of IExtensible
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }
  
}
