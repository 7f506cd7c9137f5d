/*
 * Carries a set of amounts as one protobuf-net message: eight optional unsigned totals in fields 1
 * to 8, then a repeated list of GetItemInfo entries in field 9. Each total defaults to zero and is
 * left off the wire at zero, so a reader that finds a field missing sees zero. Fields the contract
 * does not know are kept in the extension object, so they survive a read-and-write round trip.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name = @"GetItemMsg")]
    public class GetItemMsg : IExtensible
    {
        public GetItemMsg() { }

        /// <summary>
        /// The zero here equals the DefaultValue below, which keeps an unset field unwritten, and
        /// the same pairing holds for every total up to field 8.
        /// </summary>
        private uint _gold = 0;
        [ProtoMember(1, IsRequired = false, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        private uint _diamond = 0;
        [ProtoMember(2, IsRequired = false, Name = @"diamond", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint diamond
        {
            get { return _diamond; }
            set { _diamond = value; }
        }
        private uint _exp = 0;
        [ProtoMember(3, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private uint _ep = 0;
        [ProtoMember(4, IsRequired = false, Name = @"ep", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ep
        {
            get { return _ep; }
            set { _ep = value; }
        }
        private uint _credit = 0;
        [ProtoMember(5, IsRequired = false, Name = @"credit", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint credit
        {
            get { return _credit; }
            set { _credit = value; }
        }
        private uint _starsoul = 0;
        [ProtoMember(6, IsRequired = false, Name = @"starsoul", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint starsoul
        {
            get { return _starsoul; }
            set { _starsoul = value; }
        }
        private uint _commonticket = 0;
        [ProtoMember(7, IsRequired = false, Name = @"commonticket", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint commonticket
        {
            get { return _commonticket; }
            set { _commonticket = value; }
        }
        private uint _mindticket = 0;
        [ProtoMember(8, IsRequired = false, Name = @"mindticket", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint mindticket
        {
            get { return _mindticket; }
            set { _mindticket = value; }
        }
        /// <summary>
        /// The list is readonly and has only a getter, so callers fill it with Add. Protobuf-net
        /// appends decoded entries to this same instance, so reading into an object that already
        /// has items adds to them rather than replacing them.
        /// </summary>
        private readonly List<GetItemInfo> _items = new List<GetItemInfo>();
        /// <summary>
        /// Each entry is written as its own length-prefixed field-9 sub-message, and an empty list
        /// writes nothing.
        /// </summary>
        [ProtoMember(9, Name = @"items", DataFormat = DataFormat.Default)]
        public List<GetItemInfo> items
        {
            get { return _items; }
        }

        /// <summary>
        /// GetExtensionObject creates this lazily when protobuf-net needs somewhere to store
        /// unknown fields.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
