/*
 * Wraps a repeated list of DongzhuoDamageInfo entries under tag 2, together with the message id at
 * tag 1.
 */
namespace torvaro {
  using pb = global::ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"CaActivityDongzhuoResultNtf")]
  [global::System.Serializable]
  public class CaActivityDongzhuoResultNtf : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;
    private @AsClMessageId _id = AsClMessageId.PID_CaActivityDongzhuoResultNtf;
    
    public CaActivityDongzhuoResultNtf() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(AsClMessageId.PID_CaActivityDongzhuoResultNtf)]
    public AsClMessageId id {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// The list is readonly and has no setter, so protobuf-net fills this same list while reading,
    /// appending one element per tag-2 entry in wire order. Deserializing into an instance that
    /// already holds items appends after them. An empty list writes nothing, and the list is never
    /// null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::torvaro.DongzhuoDamageInfo> _info = new global::System.Collections.Generic.List<global::torvaro.DongzhuoDamageInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::torvaro.DongzhuoDamageInfo> info {
      get { return _info; }
    }
  
    #region Implementation of IExtensible
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }
  
}
