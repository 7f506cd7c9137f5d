/*
 * Protobuf request with one required unsigned shop_id as field 1, the same number and type that
 * ShopGetMsg uses for its own shop_id.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"ShopGetReq")]
    public class ShopGetReq : IExtensible
    {
        private uint _shop_id;
        /// <summary>
        /// A zero is still written because the field is required.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"shop_id", DataFormat = DataFormat.TwosComplement)]
        public uint shop_id
        {
            get { return _shop_id; }
            set { _shop_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
