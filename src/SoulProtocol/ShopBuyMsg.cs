/*
 * Protobuf message with one required signed int, ret, as field 1.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"ShopBuyMsg")]
    public class ShopBuyMsg : IExtensible
    {
        private int _ret;
        /// <summary>
        /// ret is written even when zero; a negative ret takes ten bytes as a plain varint.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
