/*
 * Protobuf message carrying three required unsigned amounts, gold, diamond and credit, as fields 1
 * to 3.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"UpEconomyMsg")]
    public class UpEconomyMsg : IExtensible
    {
        private uint _gold;
        /// <summary>
        /// Each amount is unsigned 32-bit, so it ranges from 0 to 4294967295, and a plain varint
        /// needs up to five bytes for the largest value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
        public uint gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        private uint _diamond;
        [ProtoMember(2, IsRequired = true, Name=@"diamond", DataFormat = DataFormat.TwosComplement)]
        public uint diamond
        {
            get { return _diamond; }
            set { _diamond = value; }
        }
        private uint _credit;
        /// <summary>
        /// All three amounts are written on every encode, even when zero.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"credit", DataFormat = DataFormat.TwosComplement)]
        public uint credit
        {
            get { return _credit; }
            set { _credit = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
