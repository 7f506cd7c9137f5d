/*
 * Reply to a gold purchase with a signed result code and unsigned cost, times and gold values, all
 * required.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"BuyGoldMsg")]
    public class BuyGoldMsg : IExtensible
    {
        /// <summary>
        /// Signed, so negative codes are allowed; they take ten bytes as varints.
        /// </summary>
        private int _ret;
        [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Unsigned fields go out as plain varints of one to five bytes.
        /// </summary>
        private uint _cost;
        [ProtoMember(2, IsRequired = true, Name=@"cost", DataFormat = DataFormat.TwosComplement)]
        public uint cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        private uint _times;
        [ProtoMember(3, IsRequired = true, Name=@"times", DataFormat = DataFormat.TwosComplement)]
        public uint times
        {
            get { return _times; }
            set { _times = value; }
        }
        private uint _gold;
        [ProtoMember(4, IsRequired = true, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
        public uint gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        /// <summary>
        /// Unknown fields read from the wire are kept here and written back.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
