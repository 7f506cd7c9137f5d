/*
 * Protobuf-net message contracts that a client and server exchange, one class per message, with
 * two nested classes for repeated entries. Each value lives in a private field behind a property
 * whose ProtoMember tag number is its identity on the wire, so tags must stay stable across both
 * ends. Scalar fields are marked IsRequired, so protobuf-net writes them even when they hold zero.
 * Collections are readonly lists that the serializer fills in place. Every class keeps an
 * IExtension slot so that unknown tags survive a read and write round trip.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
namespace SoulProtocol
{
    /// <summary>
    /// Request carrying three unsigned values for tags 1 to 3. Because each is required, a message
    /// with all zeros still writes all three tags rather than an empty body.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="DoPracticeReq")]
    public class DoPracticeReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// TwosComplement means a plain varint, so for a uint a value of 127 takes one byte after
        /// the tag and 128 takes two.
        /// </summary>
        private uint _level_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="level_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level_id
        {
            get { return this._level_id; }
            set { this._level_id = value; }
        }
        private uint _index;
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public uint index
        {
            get { return this._index; }
            set { this._index = value; }
        }
        /// <summary>
        /// Paired with index at tag 2; DoPracticeMsg carries fields with the same names at tags 11
        /// and 12, but the tag numbers differ between the two messages.
        /// </summary>
        private uint _max;
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="max", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public uint max
        {
            get { return this._max; }
            set { this._max = value; }
        }
        /// <summary>
        /// Filled by protobuf-net with any fields whose tags this class does not declare; it stays
        /// null until an unknown field arrives or a caller asks for it with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so callers reach it only through an IExtensible
        /// reference; Extensible.GetExtensionObject creates the store lazily through the ref
        /// parameter.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Message holding a repeated list of Dress entries plus two required unsigned totals; it is
    /// the reply-shaped counterpart of the field-less DressInfoReq further down.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="DressInfoMsg")]
    public class DressInfoMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is created once and exposed with no setter, so deserialization appends entries
        /// into this same instance instead of replacing it; reading into an object that already
        /// holds entries keeps the old ones in front of the new.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SoulProtocol.DressInfoMsg.Dress> _dresses = new global::System.Collections.Generic.List<SoulProtocol.DressInfoMsg.Dress>();
        /// <summary>
        /// Repeated message field at tag 1; an empty list writes nothing for this tag, and it is
        /// not marked required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name="dresses", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SoulProtocol.DressInfoMsg.Dress> dresses
        {
            get { return this._dresses; }
        }
        /// <summary>
        /// Required, so zero is still written at tag 2; goldcowwool follows at tag 3 under the same
        /// rule.
        /// </summary>
        private uint _cowwool;
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="cowwool", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public uint cowwool
        {
            get { return this._cowwool; }
            set { this._cowwool = value; }
        }
        private uint _goldcowwool;
        [global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="goldcowwool", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public uint goldcowwool
        {
            get { return this._goldcowwool; }
            set { this._goldcowwool = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Same lazy extension store as the other classes; the nested Dress keeps a separate one,
        /// so unknown fields inside an entry stay with that entry.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Dress")]
        public partial class Dress : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Nested entry type for the dresses list; its id is required at tag 1 and each entry
            /// carries its own repeated chips.
            /// </summary>
            private uint _id;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint id
            {
                get { return this._id; }
                set { this._id = value; }
            }
            /// <summary>
            /// Readonly list filled in place by the serializer, with the same append-on-read
            /// behaviour as dresses.
            /// </summary>
            private readonly global::System.Collections.Generic.List<SoulProtocol.Chip> _chips = new global::System.Collections.Generic.List<SoulProtocol.Chip>();
            /// <summary>
            /// Tag 4 is used directly after tag 1; tags 2 and 3 are not declared here, so any data
            /// arriving under them goes to the extension store instead of a property.
            /// </summary>
            [global::ProtoBuf.ProtoMember(4, Name=@"chips", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<SoulProtocol.Chip> chips
            {
                get { return this._chips; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
        }
    
    }
    
    /// <summary>
    /// Message with level counters, two repeated Item lists, signed gold and exp values with their
    /// rates, and an index and max pair at tags 11 and 12.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DoPracticeMsg")]
    public class DoPracticeMsg : global::ProtoBuf.IExtensible
    {
        private uint _level_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level_id
        {
            get { return this._level_id; }
            set { this._level_id = value; }
        }
        private uint _level_num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level_num
        {
            get { return this._level_num; }
            set { this._level_num = value; }
        }
        private uint _level_max;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level_max
        {
            get { return this._level_max; }
            set { this._level_max = value; }
        }
        private uint _level_count;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"level_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level_count
        {
            get { return this._level_count; }
            set { this._level_count = value; }
        }
        /// <summary>
        /// Holds entries for tag 5 and vipitems holds tag 6; both use the nested Item type, so a
        /// reader tells the two lists apart only by tag number.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SoulProtocol.DoPracticeMsg.Item> _items = new global::System.Collections.Generic.List<SoulProtocol.DoPracticeMsg.Item>();
        [global::ProtoBuf.ProtoMember(5, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SoulProtocol.DoPracticeMsg.Item> items
        {
            get { return this._items; }
        }
        
        /// <summary>
        /// Separate instance from items; adding to one never affects the other, and each is
        /// appended to during deserialization.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SoulProtocol.DoPracticeMsg.Item> _vipitems = new global::System.Collections.Generic.List<SoulProtocol.DoPracticeMsg.Item>();
        [global::ProtoBuf.ProtoMember(6, Name=@"vipitems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SoulProtocol.DoPracticeMsg.Item> vipitems
        {
            get { return this._vipitems; }
        }
        
        /// <summary>
        /// Signed int with TwosComplement encoding: a negative value such as -1 is sign-extended
        /// and written as a ten-byte varint, whereas ZigZag would have taken one byte.
        /// </summary>
        private int _gold;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gold
        {
            get { return this._gold; }
            set { this._gold = value; }
        }
        private int _exp;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get { return this._exp; }
            set { this._exp = value; }
        }
        /// <summary>
        /// gold_rate and exp_rate are required signed ints like gold and exp, so they follow the
        /// same encoding and always appear on the wire.
        /// </summary>
        private int _gold_rate;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"gold_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gold_rate
        {
            get { return this._gold_rate; }
            set { this._gold_rate = value; }
        }
        private int _exp_rate;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"exp_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp_rate
        {
            get { return this._exp_rate; }
            set { this._exp_rate = value; }
        }
        /// <summary>
        /// Tags 11 and 12 carry the same index and max names that DoPracticeReq sends at tags 2 and
        /// 3.
        /// </summary>
        private uint _index;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint index
        {
            get { return this._index; }
            set { this._index = value; }
        }
        private uint _max;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint max
        {
            get { return this._max; }
            set { this._max = value; }
        }
        /// <summary>
        /// Top-level extension store for DoPracticeMsg; unknown fields inside individual Item
        /// entries go to each Item's own store.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
  
    
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Item")]
        public partial class Item : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Item is a nested pair of signed ints, id at tag 1 and num at tag 2, both required,
            /// so each list entry writes both tags even when they hold zero.
            /// </summary>
            private int _id;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return this._id; }
                set { this._id = value; }
            }
            private int _num;
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int num
            {
                get { return this._num; }
                set { this._num = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
        }
    }
    
    /// <summary>
    /// Request with no declared fields; serialized from a fresh instance it produces an empty body,
    /// and any tags it receives land only in the extension store.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DressInfoReq")]
    public class DressInfoReq : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
  
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DropItemMsg")]
    public class DropItemMsg : global::ProtoBuf.IExtensible
    {
         /// <summary>
         /// Repeated list of PItem at tag 1, created once and appended to by the serializer like
         /// the other readonly lists.
         /// </summary>
         private readonly global::System.Collections.Generic.List<SoulProtocol.PItem> _items = new global::System.Collections.Generic.List<SoulProtocol.PItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SoulProtocol.PItem> items
        {
            get { return this._items; }
        }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
  
    }
    
    /// <summary>
    /// Large message of eighteen tagged fields: mostly required unsigned values, an optional nick
    /// string, a required avatar object, a signed 64-bit timeStamp and an optional curPos.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EnterGameMsg")]
    public class EnterGameMsg : global::ProtoBuf.IExtensible
    {
        private uint _objId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"objId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint objId
        {
            get { return this._objId; }
            set { this._objId = value; }
        }
        /// <summary>
        /// Unlike the other scalars this string is optional, and with DefaultValue("") protobuf-net
        /// omits tag 2 when the value equals the empty string.
        /// </summary>
        private string _nick;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nick
        {
            // Null-coalescing getter means readers always see a string; setting null and then
            // reading gives "", which also matches the declared default, so the tag is skipped on
            // write.
            get { return this._nick ?? ""; }
            set { this._nick = value; }
        }
        private uint _career;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint career
        {
            get { return this._career; }
            set { this._career = value; }
        }
        private uint _level;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level
        {
            get { return this._level; }
            set { this._level = value; }
        }
        private uint _exp;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint exp
        {
            get { return this._exp; }
            set { this._exp = value; }
        }
        private uint _speed;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint speed
        {
            get { return this._speed; }
            set { this._speed = value; }
        }
        private uint _ep;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"ep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ep
        {
            get { return this._ep; }
            set { this._ep = value; }
        }
        private uint _epmax;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"epmax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint epmax
        {
            get { return this._epmax; }
            set { this._epmax = value; }
        }
        private uint _epcount;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"epcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint epcount
        {
            get { return this._epcount; }
            set { this._epcount = value; }
        }
        private uint _epcountmax;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"epcountmax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint epcountmax
        {
            get { return this._epcountmax; }
            set { this._epcountmax = value; }
        }
        private uint _eptotal;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"eptotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint eptotal
        {
            get { return this._eptotal; }
            set { this._eptotal = value; }
        }
        private uint _viplevel;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"viplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint viplevel
        {
            get { return this._viplevel; }
            set { this._viplevel = value; }
        }
        private uint _vipbadge_lv;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"vipbadge_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint vipbadge_lv
        {
            get { return this._vipbadge_lv; }
            set { this._vipbadge_lv = value; }
        }
        /// <summary>
        /// Starts as null and keeps the null default attribute even though the member is marked
        /// required, so callers must assign an instance before expecting tag 14 on the wire.
        /// </summary>
        private SoulProtocol.PAvatar _avatar = null;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SoulProtocol.PAvatar avatar
        {
            get { return this._avatar; }
            set { this._avatar = value; }
        }
        /// <summary>
        /// Signed 64-bit value with TwosComplement encoding, so a negative value takes ten varint
        /// bytes and positive values take fewer bytes the smaller they are.
        /// </summary>
        private long _timeStamp;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"timeStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long timeStamp
        {
            get { return this._timeStamp; }
            set { this._timeStamp = value; }
        }
        private uint _sceneId;
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"sceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint sceneId
        {
            get { return this._sceneId; }
            set { this._sceneId = value; }
        }
        /// <summary>
        /// Optional nested message at tag 17 with a null default; when it is absent on the wire the
        /// property stays null after reading, so readers must check for null.
        /// </summary>
        private SoulProtocol.PVector2 _curPos = null;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"curPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SoulProtocol.PVector2 curPos
        {
            get { return this._curPos; }
            set { this._curPos = value; }
        }
        /// <summary>
        /// Tag 18 follows the optional curPos but is itself required; tag order in the class does
        /// not affect wire order requirements, since protobuf readers accept fields in any order.
        /// </summary>
        private uint _vipreallevel;
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"vipreallevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint vipreallevel
        {
            get { return this._vipreallevel; }
            set { this._vipreallevel = value; }
        }
        /// <summary>
        /// Per-message store for unrecognised tags, so fields added at tag 19 or above by a newer
        /// sender are carried through this class unchanged when it is written back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
