/*
 * Protobuf message returning a signed ret and a string orderId as required fields 1 and 2.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"ShopOrderIdMsg")]
    public class ShopOrderIdMsg : IExtensible
    {
        private int _ret;
        [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// orderId starts as an empty string, so the getter returns a non-null value until it is
        /// set; strings go on the wire as length-prefixed UTF-8.
        /// </summary>
        private string _orderId = "";
        [ProtoMember(2, IsRequired = true, Name=@"orderId", DataFormat = DataFormat.Default)]
        public string orderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
