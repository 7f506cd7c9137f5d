/*
 * Protobuf message returning a shop_id and a repeated list of nested PShopItem entries. Each
 * PShopItem is encoded as a length-prefixed sub-message under field 2, one per list entry, in list
 * order. PShopItem mixes unsigned and signed varints with two four-byte floats, discount and
 * priceNum, and all fifteen of its fields are required. The outer message and each PShopItem keep
 * separate stores for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"ShopGetMsg")]
    public class ShopGetMsg : IExtensible
    {
        private uint _shop_id;
        [ProtoMember(1, IsRequired = true, Name=@"shop_id", DataFormat = DataFormat.TwosComplement)]
        public uint shop_id
        {
            get { return _shop_id; }
            set { _shop_id = value; }
        }
        /// <summary>
        /// The list is created once and never reassigned, so callers add to the existing list;
        /// decoding appends, and an absent field 2 leaves the list empty rather than null.
        /// </summary>
        private readonly List<ShopGetMsg.PShopItem> _items = new List<ShopGetMsg.PShopItem>();
        [ProtoMember(2, Name=@"items", DataFormat = DataFormat.Default)]
        public List<ShopGetMsg.PShopItem> items
        {
            get { return _items; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// PShopItem numbers its fields 1 to 15, so every key fits in a single byte.
        /// </summary>
        [Serializable, ProtoContract(Name=@"PShopItem")]
        public class PShopItem : IExtensible
        {
            private uint _id;
            /// <summary>
            /// id is separate from index at field 2; both are unsigned varints and are written even
            /// when zero.
            /// </summary>
            [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
            public uint id
            {
                get { return _id; }
                set { _id = value; }
            }
            private uint _index;
            [ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = DataFormat.TwosComplement)]
            public uint index
            {
                get { return _index; }
                set { _index = value; }
            }
            private float _discount;
            /// <summary>
            /// A FixedSize float always takes four bytes after its key, whatever the value, so a
            /// discount of 0.5 and a discount of 0 cost the same.
            /// </summary>
            [ProtoMember(3, IsRequired = true, Name=@"discount", DataFormat = DataFormat.FixedSize)]
            public float discount
            {
                get { return _discount; }
                set { _discount = value; }
            }
            private uint _itemId;
            [ProtoMember(4, IsRequired = true, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
            public uint itemId
            {
                get { return _itemId; }
                set { _itemId = value; }
            }
            private int _itemType;
            /// <summary>
            /// itemType is signed, unlike the unsigned itemId beside it, so a negative value costs
            /// ten bytes as a plain varint.
            /// </summary>
            [ProtoMember(5, IsRequired = true, Name=@"itemType", DataFormat = DataFormat.TwosComplement)]
            public int itemType
            {
                get { return _itemType; }
                set { _itemType = value; }
            }
            private int _onceEx;
            [ProtoMember(6, IsRequired = true, Name=@"onceEx", DataFormat = DataFormat.TwosComplement)]
            public int onceEx
            {
                get { return _onceEx; }
                set { _onceEx = value; }
            }
            private int _onceNum;
            [ProtoMember(7, IsRequired = true, Name=@"onceNum", DataFormat = DataFormat.TwosComplement)]
            public int onceNum
            {
                get { return _onceNum; }
                set { _onceNum = value; }
            }
            private int _limit;
            /// <summary>
            /// limit, vip, nextVip, nextLimit and resetDay are all signed ints sent as plain
            /// varints.
            /// </summary>
            [ProtoMember(8, IsRequired = true, Name=@"limit", DataFormat = DataFormat.TwosComplement)]
            public int limit
            {
                get { return _limit; }
                set { _limit = value; }
            }
            private float _priceNum;
            /// <summary>
            /// priceNum is a float rather than an integer, so it can carry fractional values; it
            /// uses the same fixed four-byte layout as discount.
            /// </summary>
            [ProtoMember(9, IsRequired = true, Name=@"priceNum", DataFormat = DataFormat.FixedSize)]
            public float priceNum
            {
                get { return _priceNum; }
                set { _priceNum = value; }
            }
            private uint _priceType;
            /// <summary>
            /// priceType and tag are unsigned varints; a value of 200 takes two bytes.
            /// </summary>
            [ProtoMember(10, IsRequired = true, Name=@"priceType", DataFormat = DataFormat.TwosComplement)]
            public uint priceType
            {
                get { return _priceType; }
                set { _priceType = value; }
            }
            private uint _tag;
            [ProtoMember(11, IsRequired = true, Name=@"tag", DataFormat = DataFormat.TwosComplement)]
            public uint tag
            {
                get { return _tag; }
                set { _tag = value; }
            }
            private int _vip;
            [ProtoMember(12, IsRequired = true, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
            public int vip
            {
                get { return _vip; }
                set { _vip = value; }
            }
            private int _nextVip;
            [ProtoMember(13, IsRequired = true, Name=@"nextVip", DataFormat = DataFormat.TwosComplement)]
            public int nextVip
            {
                get { return _nextVip; }
                set { _nextVip = value; }
            }
            private int _nextLimit;
            [ProtoMember(14, IsRequired = true, Name=@"nextLimit", DataFormat = DataFormat.TwosComplement)]
            public int nextLimit
            {
                get { return _nextLimit; }
                set { _nextLimit = value; }
            }
            private int _resetDay;
            [ProtoMember(15, IsRequired = true, Name=@"resetDay", DataFormat = DataFormat.TwosComplement)]
            public int resetDay
            {
                get { return _resetDay; }
                set { _resetDay = value; }
            }
            /// <summary>
            /// This store is separate from the outer message's store, so unknown fields inside an
            /// item stay with that item.
            /// </summary>
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
              => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
