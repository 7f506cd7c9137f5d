/*
 * Describes an item as a protobuf-net message with a required item id and count, plus an optional
 * id and an optional PVector2 position that is written only when set.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"PItem")]
    public class PItem : IExtensible
    {
        public PItem() {}
        
        private uint _item_id;
        [ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        public uint item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        /// <summary>
        /// The count is signed, unlike the other numbers here, and varint-encoded, so a negative
        /// count takes ten bytes.
        /// </summary>
        private int _num;
        [ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private uint _id = default(uint);
        [ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Null is the default, so an item without a position omits field 4 entirely and reads back
        /// with pos still null.
        /// </summary>
        private PVector2 _pos = null;
        [ProtoMember(4, IsRequired = false, Name=@"pos", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PVector2 pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
