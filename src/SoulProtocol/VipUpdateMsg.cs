/*
 * Protobuf message with vipLv and vipRealLv as unsigned fields, exp and total as signed ints, and
 * canTaste as a bool, all of them required. A nested Reward contract with no fields of its own is
 * declared alongside.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"VipUpdateMsg")]
    public class VipUpdateMsg : IExtensible
    {
        private uint _vipLv;
        /// <summary>
        /// vipLv and vipRealLv are separate fields, 1 and 2, of the same unsigned type; both are
        /// written even when they are equal or zero.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"vipLv", DataFormat = DataFormat.TwosComplement)]
        public uint vipLv
        {
            get { return _vipLv; }
            set { _vipLv = value; }
        }
        private uint _vipRealLv;
        [ProtoMember(2, IsRequired = true, Name=@"vipRealLv", DataFormat = DataFormat.TwosComplement)]
        public uint vipRealLv
        {
            get { return _vipRealLv; }
            set { _vipRealLv = value; }
        }
        private int _exp;
        /// <summary>
        /// exp and total are signed, unlike the levels, so a negative value takes ten bytes as a
        /// plain varint.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private int _total;
        [ProtoMember(4, IsRequired = true, Name=@"total", DataFormat = DataFormat.TwosComplement)]
        public int total
        {
            get { return _total; }
            set { _total = value; }
        }
        private bool _canTaste;
        /// <summary>
        /// canTaste encodes as a varint of 0 or 1 and is sent even when false.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"canTaste", DataFormat = DataFormat.Default)]
        public bool canTaste
        {
            get { return _canTaste; }
            set { _canTaste = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Reward encodes to nothing beyond any unknown fields it keeps, and it is a separate
        /// contract from VipUpdateMsg.
        /// </summary>
        [Serializable, ProtoContract(Name=@"Reward")]
        public class Reward : IExtensible
        {
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
              => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
