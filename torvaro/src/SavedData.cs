/*
 * Defines protobuf-net message contracts for saved game state: records for generals, global flags,
 * GM commands, redeem codes, map progress, custom key/value pairs, friends and enemies. Each
 * record type has a container class with a repeated field (Maps has two), and callers serialize or
 * deserialize these containers as a whole. Every type implements IExtensible and keeps an
 * extension object, so a tag the class does not declare survives being read and written back. None
 * of the classes has logic beyond getters and setters. The wire layout is fixed by the ProtoMember
 * tag numbers, and the default handling relies on each field initializer matching its DefaultValue
 * attribute.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace torvaro
{
    /// <summary>
    /// Flat record for one general: scalar state, three equip slots, three skill slots, four
    /// soldier id/level pairs, six formation slots and two stats. Tags are grouped in ranges (1–10,
    /// 11–13, 21–23, 31–38, 41–46, 51, 61–62), and the gaps are free for new fields. A tag number
    /// that is already in use must keep its meaning. If it is reassigned, saved bytes decode into
    /// the wrong property.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"GeneralSavedData")]
    public class GeneralSavedData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net creates instances through this parameterless constructor before it reads
        /// any field. The initializers below, such as level and star of 1 and soldier ids 101 to
        /// 104, are therefore already set for any tag the stream lacks.
        /// </summary>
        public GeneralSavedData() {}
        
        private int _uuid;
        /// <summary>
        /// TwosComplement writes the int as a plain varint. Values 0 to 127 take one byte, and any
        /// negative value is sign-extended to ten bytes. Changing the DataFormat of an existing
        /// member makes saved data read differently.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int uuid
        {
            get { return _uuid; }
            set { _uuid = value; }
        }

        private int _id;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The initializer 1 must equal DefaultValue(1). protobuf-net does not write a non-required
        /// member whose value equals its DefaultValue, and on read an absent tag leaves the
        /// initializer's value in place. Example: a level of 1 writes nothing for tag 3 and reloads
        /// as 1, and a level of 0 is written because it differs. If only the initializer changed to
        /// 5, a saved 1 would still be omitted and would reload as 5.
        /// </summary>
        private int _level = 1;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// This follows the same rule as level, with default 1 and tag 4. RegionalMapSavedData also
        /// has a member named star, but its default is 0, so the same name behaves differently in
        /// the two types.
        /// </summary>
        private int _star = 1;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }

        /// <summary>
        /// Held as a long so values above int.MaxValue (2147483647) fit. As a varint it takes up to
        /// ten bytes, and a value of 0 is not written at all.
        /// </summary>
        private long _exp;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        /// <summary>
        /// Like every int member here whose DefaultValue is default(int), this is left off the wire
        /// while it holds 0 and reads back as 0 when absent.
        /// </summary>
        private int _current_soldier_id;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"current_soldier_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int current_soldier_id
        {
            get { return _current_soldier_id; }
            set { _current_soldier_id = value; }
        }

        /// <summary>
        /// Tag 7 is independent of the formation1 to formation6 slots. Nothing in this class checks
        /// that this id matches one of them.
        /// </summary>
        private int _current_formation_id;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"current_formation_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int current_formation_id
        {
            get { return _current_formation_id; }
            set { _current_formation_id = value; }
        }

        /// <summary>
        /// DataFormat.Default for a bool writes a varint 0 or 1. Because false is the default, only
        /// true puts tag 8 on the wire.
        /// </summary>
        private bool _is_equipped;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"is_equipped", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool is_equipped
        {
            get { return _is_equipped; }
            set { _is_equipped = value; }
        }

        /// <summary>
        /// This is tag 9 and is otherwise the same as is_equipped. ManorGenerals is a separate
        /// list, and no code here keeps the two consistent.
        /// </summary>
        private bool _has_manor;
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"has_manor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool has_manor
        {
            get { return _has_manor; }
            set { _has_manor = value; }
        }

        private int _master_uuid;
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"master_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int master_uuid
        {
            get { return _master_uuid; }
            set { _master_uuid = value; }
        }

        /// <summary>
        /// Tag 51 is declared between tags 10 and 11. The order of declarations in the class does
        /// not identify a field on the wire; only the number does. Moving this declaration has no
        /// effect, but renumbering it changes how saved data is read.
        /// </summary>
        private int _assistant_pos;
        [global::ProtoBuf.ProtoMemberAttribute(51, IsRequired = false, Name=@"assistant_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int assistant_pos
        {
            get { return _assistant_pos; }
            set { _assistant_pos = value; }
        }

        /// <summary>
        /// The equip slots are separate scalar members rather than a list. A further slot needs a
        /// new property with an unused tag, because 11 to 13 are taken.
        /// </summary>
        private int _equip1_uuid;
        [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"equip1_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int equip1_uuid
        {
            get { return _equip1_uuid; }
            set { _equip1_uuid = value; }
        }

        private int _equip2_uuid;
        [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"equip2_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int equip2_uuid
        {
            get { return _equip2_uuid; }
            set { _equip2_uuid = value; }
        }

        private int _equip3_uuid;
        [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name=@"equip3_uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int equip3_uuid
        {
            get { return _equip3_uuid; }
            set { _equip3_uuid = value; }
        }

        /// <summary>
        /// The skill slots use tags 21 to 23 and follow the same pattern as the equip slots, each
        /// defaulting to 0 and omitted while 0.
        /// </summary>
        private int _skill1_id;
        [global::ProtoBuf.ProtoMemberAttribute(21, IsRequired = false, Name=@"skill1_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skill1_id
        {
            get { return _skill1_id; }
            set { _skill1_id = value; }
        }

        private int _skill2_id;
        [global::ProtoBuf.ProtoMemberAttribute(22, IsRequired = false, Name=@"skill2_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skill2_id
        {
            get { return _skill2_id; }
            set { _skill2_id = value; }
        }

        private int _skill3_id;
        [global::ProtoBuf.ProtoMemberAttribute(23, IsRequired = false, Name=@"skill3_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skill3_id
        {
            get { return _skill3_id; }
            set { _skill3_id = value; }
        }

        /// <summary>
        /// The initializer 101 matches DefaultValue(101). A general whose soldier1_id is 101 writes
        /// nothing for tag 31 and reads back 101. Setting it to 0 does write tag 31 with value 0,
        /// because 0 differs from the default.
        /// </summary>
        private int _soldier1_id = 101;
        [global::ProtoBuf.ProtoMemberAttribute(31, IsRequired = false, Name=@"soldier1_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(101)]
        public int soldier1_id
        {
            get { return _soldier1_id; }
            set { _soldier1_id = value; }
        }

        /// <summary>
        /// Default 102 on tag 32. The initializer and the attribute must change together, or an
        /// omitted value reloads as the initializer.
        /// </summary>
        private int _soldier2_id = 102;
        [global::ProtoBuf.ProtoMemberAttribute(32, IsRequired = false, Name=@"soldier2_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(102)]
        public int soldier2_id
        {
            get { return _soldier2_id; }
            set { _soldier2_id = value; }
        }

        /// <summary>
        /// Default 103 on tag 33, kept in step with its DefaultValue like the other soldier ids.
        /// </summary>
        private int _soldier3_id = 103;
        [global::ProtoBuf.ProtoMemberAttribute(33, IsRequired = false, Name=@"soldier3_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(103)]
        public int soldier3_id
        {
            get { return _soldier3_id; }
            set { _soldier3_id = value; }
        }

        /// <summary>
        /// Default 104 on tag 34, the last of the four soldier id slots.
        /// </summary>
        private int _soldier4_id = 104;
        [global::ProtoBuf.ProtoMemberAttribute(34, IsRequired = false, Name=@"soldier4_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(104)]
        public int soldier4_id
        {
            get { return _soldier4_id; }
            set { _soldier4_id = value; }
        }

        /// <summary>
        /// Levels use tags 35 to 38 and pair by index with the ids on tags 31 to 34. Nothing in the
        /// class links a level to its id, so callers must update each pair together.
        /// </summary>
        private int _soldier1_level = 1;
        [global::ProtoBuf.ProtoMemberAttribute(35, IsRequired = false, Name=@"soldier1_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int soldier1_level
        {
            get { return _soldier1_level; }
            set { _soldier1_level = value; }
        }

        /// <summary>
        /// Default 1 on tag 36, paired with soldier2_id.
        /// </summary>
        private int _soldier2_level = 1;
        [global::ProtoBuf.ProtoMemberAttribute(36, IsRequired = false, Name=@"soldier2_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int soldier2_level
        {
            get { return _soldier2_level; }
            set { _soldier2_level = value; }
        }

        /// <summary>
        /// Default 1 on tag 37, paired with soldier3_id.
        /// </summary>
        private int _soldier3_level = 1;
        [global::ProtoBuf.ProtoMemberAttribute(37, IsRequired = false, Name=@"soldier3_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int soldier3_level
        {
            get { return _soldier3_level; }
            set { _soldier3_level = value; }
        }

        /// <summary>
        /// Default 1 on tag 38, paired with soldier4_id.
        /// </summary>
        private int _soldier4_level = 1;
        [global::ProtoBuf.ProtoMemberAttribute(38, IsRequired = false, Name=@"soldier4_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int soldier4_level
        {
            get { return _soldier4_level; }
            set { _soldier4_level = value; }
        }

        /// <summary>
        /// There are six formation slots on tags 41 to 46. Each defaults to 0 and is written only
        /// when nonzero.
        /// </summary>
        private int _formation1_id;
        [global::ProtoBuf.ProtoMemberAttribute(41, IsRequired = false, Name=@"formation1_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int formation1_id
        {
            get { return _formation1_id; }
            set { _formation1_id = value; }
        }

        private int _formation2_id;
        [global::ProtoBuf.ProtoMemberAttribute(42, IsRequired = false, Name=@"formation2_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int formation2_id
        {
            get { return _formation2_id; }
            set { _formation2_id = value; }
        }

        private int _formation3_id;
        [global::ProtoBuf.ProtoMemberAttribute(43, IsRequired = false, Name=@"formation3_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int formation3_id
        {
            get { return _formation3_id; }
            set { _formation3_id = value; }
        }

        private int _formation4_id;
        [global::ProtoBuf.ProtoMemberAttribute(44, IsRequired = false, Name=@"formation4_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int formation4_id
        {
            get { return _formation4_id; }
            set { _formation4_id = value; }
        }

        private int _formation5_id;
        [global::ProtoBuf.ProtoMemberAttribute(45, IsRequired = false, Name=@"formation5_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int formation5_id
        {
            get { return _formation5_id; }
            set { _formation5_id = value; }
        }

        private int _formation6_id;
        [global::ProtoBuf.ProtoMemberAttribute(46, IsRequired = false, Name=@"formation6_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int formation6_id
        {
            get { return _formation6_id; }
            set { _formation6_id = value; }
        }

        /// <summary>
        /// Stored as plain 32-bit values on tags 61 and 62. Nothing in this class recomputes them
        /// from level, star or equipment.
        /// </summary>
        private int _hp;
        [global::ProtoBuf.ProtoMemberAttribute(61, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }

        private int _attack;
        [global::ProtoBuf.ProtoMemberAttribute(62, IsRequired = false, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int attack
        {
            get { return _attack; }
            set { _attack = value; }
        }

        /// <summary>
        /// When a stream contains a tag this class does not declare, protobuf-net stores those
        /// bytes here instead of dropping them, and writes them out again on serialize. A
        /// read-modify-write therefore keeps them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so it is not part of the public surface.
        /// The field is passed by ref. With createIfMissing true, a new extension is created and
        /// stored in the field on first use. With false, the current field is returned, which stays
        /// null until something has been stored.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Container whose single repeated field, tag 1, holds GeneralSavedData records.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"Generals")]
    public class Generals : global::ProtoBuf.IExtensible
    {
        public Generals() {}
        
        /// <summary>
        /// The list is readonly and has only a getter. protobuf-net fills it by getting the
        /// existing list and adding to it. Deserializing into a new instance gives exactly the
        /// stream's entries, but deserializing into an instance that already has entries appends
        /// after them. The list is never null, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GeneralSavedData> _generals = new global::System.Collections.Generic.List<GeneralSavedData>();
        /// <summary>
        /// Each element is written as its own length-delimited tag-1 field, so list order is
        /// preserved. Entries are not checked for a unique uuid, and duplicates are kept as given.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"generals", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GeneralSavedData> generals
        {
            get { return _generals; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The elements are GeneralBasicData, a different type from GeneralSavedData. Entries from
    /// Generals cannot be added here directly, and nothing ties this list to the is_equipped
    /// member.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"EquippedGenerals")]
    public class EquippedGenerals : global::ProtoBuf.IExtensible
    {
        public EquippedGenerals() {}
        
        /// <summary>
        /// Same append-on-read behaviour as the other readonly container lists. Clear the list
        /// first if a reload should replace its contents.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GeneralBasicData> _generals = new global::System.Collections.Generic.List<GeneralBasicData>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"generals", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GeneralBasicData> generals
        {
            get { return _generals; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same shape as EquippedGenerals under a separate message name. Nothing here ties this list to
    /// the has_manor member.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"ManorGenerals")]
    public class ManorGenerals : global::ProtoBuf.IExtensible
    {
        public ManorGenerals() {}
        
        /// <summary>
        /// This is tag 1 inside ManorGenerals. Tag numbers only need to be unique within one
        /// message, so reuse across containers is fine.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GeneralBasicData> _generals = new global::System.Collections.Generic.List<GeneralBasicData>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"generals", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GeneralBasicData> generals
        {
            get { return _generals; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Record of three ints, each defaulting to 0 and omitted while 0. Because time is an int, it
    /// cannot exceed 2147483647.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"GlobalFlagsSavedData")]
    public class GlobalFlagsSavedData : global::ProtoBuf.IExtensible
    {
        public GlobalFlagsSavedData() {}
        
        private int _flag_id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"flag_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int flag_id
        {
            get { return _flag_id; }
            set { _flag_id = value; }
        }

        /// <summary>
        /// This property is named value, the same word as a setter's implicit parameter. Both
        /// accessors read the backing field _value.
        /// </summary>
        private int _value;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int value
        {
            get { return _value; }
            // Inside the setter, value names the implicit parameter, which hides the property of
            // the same name. This line stores the argument, and reaching the property from here
            // would take this.value.
            set { _value = value; }
        }

        private int _time;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for flag records on tag 1. The list may hold several entries with the same
    /// flag_id, in stream order, because no uniqueness check exists.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"GlobalFlags")]
    public class GlobalFlags : global::ProtoBuf.IExtensible
    {
        public GlobalFlags() {}
        
        private readonly global::System.Collections.Generic.List<GlobalFlagsSavedData> _flags = new global::System.Collections.Generic.List<GlobalFlagsSavedData>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"flags", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GlobalFlagsSavedData> flags
        {
            get { return _flags; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Record of three ints. An entry with all of them 0 writes no fields, but it still appears in
    /// GmCommands as an empty sub-message: a tag-1 key byte 0x0A followed by length 0. On reload it
    /// is restored as one element.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"GmCommandSavedData")]
    public class GmCommandSavedData : global::ProtoBuf.IExtensible
    {
        public GmCommandSavedData() {}

        private int _command_id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"command_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int command_id
        {
            get { return _command_id; }
            set { _command_id = value; }
        }

        /// <summary>
        /// Both times are 32-bit ints defaulting to 0. This class does not check that expire_time
        /// is later than execute_time.
        /// </summary>
        private int _execute_time;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"execute_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int execute_time
        {
            get { return _execute_time; }
            set { _execute_time = value; }
        }

        private int _expire_time;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"expire_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int expire_time
        {
            get { return _expire_time; }
            set { _expire_time = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for GmCommandSavedData records on tag 1. Entries keep their list order, and the
    /// class itself neither sorts nor filters them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"GmCommands")]
    public class GmCommands : global::ProtoBuf.IExtensible
    {
        public GmCommands() {}
        
        private readonly global::System.Collections.Generic.List<GmCommandSavedData> _commands = new global::System.Collections.Generic.List<GmCommandSavedData>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"commands", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GmCommandSavedData> commands
        {
            get { return _commands; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Record holding a batch number, the code as raw bytes, and a taken time.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"RedeemCodeSavedData")]
    public class RedeemCodeSavedData : global::ProtoBuf.IExtensible
    {
        public RedeemCodeSavedData() {}
        
        private int _batch;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"batch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int batch
        {
            get { return _batch; }
            set { _batch = value; }
        }

        /// <summary>
        /// DataFormat.Default for byte[] writes the bytes length-delimited and applies no text
        /// encoding, so callers choose the encoding when converting to or from a string. The
        /// default is null, and a null value is not written.
        /// </summary>
        private byte[] _redeem_code;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"redeem_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] redeem_code
        {
            // The getter returns the stored array itself rather than a copy. Changing its elements
            // changes this record.
            get { return _redeem_code; }
            set { _redeem_code = value; }
        }

        /// <summary>
        /// A 32-bit int defaulting to 0, which is omitted while 0.
        /// </summary>
        private int _taken_time;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"taken_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int taken_time
        {
            get { return _taken_time; }
            set { _taken_time = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for redeem code records on tag 1. Duplicate codes are not detected here.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"RedeemCodes")]
    public class RedeemCodes : global::ProtoBuf.IExtensible
    {
        public RedeemCodes() {}
        
        private readonly global::System.Collections.Generic.List<RedeemCodeSavedData> _redeem_codes = new global::System.Collections.Generic.List<RedeemCodeSavedData>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"redeem_codes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RedeemCodeSavedData> redeem_codes
        {
            get { return _redeem_codes; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Record with a single field, world_id on tag 1. An entry whose world_id is 0 is encoded as an
    /// empty sub-message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"WorldMapSavedData")]
    public class WorldMapSavedData : global::ProtoBuf.IExtensible
    {
        public WorldMapSavedData() {}
        
        private int _world_id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"world_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int world_id
        {
            get { return _world_id; }
            set { _world_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Here star defaults to 0, unlike GeneralSavedData where it defaults to 1. A regional entry
    /// with star 0 omits tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"RegionalMapSavedData")]
    public class RegionalMapSavedData : global::ProtoBuf.IExtensible
    {
        public RegionalMapSavedData() {}

        private int _regional_id;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"regional_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int regional_id
        {
            get { return _regional_id; }
            set { _regional_id = value; }
        }

        private int _star;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds two independent repeated fields. On read, each tag-1 or tag-2 entry is appended to its
    /// own list. No code here links a regional to a world.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"Maps")]
    public class Maps : global::ProtoBuf.IExtensible
    {
        public Maps() {}

        private readonly global::System.Collections.Generic.List<WorldMapSavedData> _worlds = new global::System.Collections.Generic.List<WorldMapSavedData>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"worlds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WorldMapSavedData> worlds
        {
            get { return _worlds; }
        }

        /// <summary>
        /// Tag 2 keeps regionals apart from worlds on the wire. Swapping the two tag numbers would
        /// make saved data load into the other list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RegionalMapSavedData> _regionals = new global::System.Collections.Generic.List<RegionalMapSavedData>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"regionals", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RegionalMapSavedData> regionals
        {
            get { return _regionals; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// An int key/value pair. It is stored in a list rather than a dictionary, so nothing stops two
    /// entries from sharing a key.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CustomSavedData")]
    public class CustomSavedData : global::ProtoBuf.IExtensible
    {
        public CustomSavedData() {}

        private int _key;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int key
        {
            get { return _key; }
            set { _key = value; }
        }

        private int _value;
        /// <summary>
        /// Named value, like GlobalFlagsSavedData.value, and it has the same shadowing inside its
        /// setter.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int value
        {
            get { return _value; }
            // value here is the setter's implicit parameter, not the property, so the argument is
            // stored in _value.
            set { _value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for key/value pairs on tag 1. Entries come back in their written order, and a
    /// caller looking up a key decides how duplicates are resolved.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CustomDatas")]
    public class CustomDatas : global::ProtoBuf.IExtensible
    {
        public CustomDatas() {}

        private readonly global::System.Collections.Generic.List<CustomSavedData> _datas = new global::System.Collections.Generic.List<CustomSavedData>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"datas", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CustomSavedData> datas
        {
            get { return _datas; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Record of a name as raw bytes, a level, and a last_send_flower_time. Here level defaults to
    /// 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"FriendSavedData")]
    public class FriendSavedData : global::ProtoBuf.IExtensible
    {
        public FriendSavedData() {}

        /// <summary>
        /// The name is stored as bytes with no encoding applied. The getter returns the stored
        /// array itself.
        /// </summary>
        private byte[] _name;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// A 32-bit int on tag 3 defaulting to 0, which this class does not interpret.
        /// </summary>
        private int _last_send_flower_time;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"last_send_flower_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int last_send_flower_time
        {
            get { return _last_send_flower_time; }
            set { _last_send_flower_time = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for friend records on tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"Friends")]
    public class Friends : global::ProtoBuf.IExtensible
    {
        public Friends() {}
        /// <summary>
        /// Readonly and initialized here, so it is never null. Reading into an existing instance
        /// appends entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FriendSavedData> _friends = new global::System.Collections.Generic.List<FriendSavedData>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"friends", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FriendSavedData> friends
        {
            get { return _friends; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Uses the same tags 1 and 2, with the same formats, as FriendSavedData. Friend bytes
    /// therefore decode as an enemy, and the friend's tag 3 ends up in extensionObject rather than
    /// being lost.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"EnemySavedData")]
    public class EnemySavedData : global::ProtoBuf.IExtensible
    {
        public EnemySavedData() {}

        private byte[] _name;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for enemy records on tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"Enemys")]
    public class Enemys : global::ProtoBuf.IExtensible
    {
        public Enemys() {}

        /// <summary>
        /// Same append-on-read, never-null list behaviour as the other containers. Duplicate names
        /// are kept.
        /// </summary>
        private readonly global::System.Collections.Generic.List<EnemySavedData> _enemys = new global::System.Collections.Generic.List<EnemySavedData>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"enemys", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EnemySavedData> enemys
        {
            get { return _enemys; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
