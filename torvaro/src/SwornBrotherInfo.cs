/*
 * Describes one nested entry with a role_name byte array and yuanbao and gold ints;
 * CaActivityTaoyuanNtf holds a list of these. Unlike the message classes, it has no id field, so
 * its tags start at 1. Unknown tags are kept in the extension object.
 */
namespace torvaro {
  using pb = global::ProtoBuf;
  
  [global::ProtoBuf.ProtoContract(Name=@"SwornBrotherInfo")]
  [global::System.Serializable]
  public class SwornBrotherInfo : pb::IExtensible {
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Null by default and omitted when null. The name is held as raw bytes, and this class chooses
    /// no text encoding for them.
    /// </summary>
    private byte[] _role_name = null;
    /// <summary>
    /// yuanbao and gold both start at 0, their DefaultValue. Zero amounts are therefore not
    /// written, and a missing tag reads as 0.
    /// </summary>
    private int _yuanbao = default(int);
    private int _gold = default(int);
    
    public SwornBrotherInfo() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] role_name {
      get { return _role_name; }
      set { _role_name = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"yuanbao", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int yuanbao {
      get { return _yuanbao; }
      set { _yuanbao = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gold {
      get { return _gold; }
      set { _gold = value; }
    }
  
    #region Implementation of IExtensible
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }
  
}
