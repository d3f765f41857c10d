/*
 * Wraps a repeated list of TableMailInfo entries under tag 2, alongside the message id at tag 1.
 */
namespace torvaro {
  using pb = global::ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"CaMailListNtf")]
  [global::System.Serializable]
  public class CaMailListNtf : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;
    private @AsClMessageId _id = AsClMessageId.PID_CaMailListNtf;
    
    public CaMailListNtf() {}
    
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaMailListNtf)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public AsClMessageId id {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// The list is created once and is readonly, so protobuf-net adds each incoming mails entry to
    /// this instance in the order read, after any items already present. The property has no
    /// setter, so callers change the contents through the list itself. An empty list contributes no
    /// bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::torvaro.TableMailInfo> _mails = new global::System.Collections.Generic.List<global::torvaro.TableMailInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"mails", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::torvaro.TableMailInfo> mails {
      get { return _mails; }
    }
  
    #region Implementation of IExtensible
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }
  
}
