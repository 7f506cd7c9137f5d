/*
 * Message with no declared fields; anything received is kept only as extension data and written
 * back unchanged.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"Chip")]
    public class Chip : IExtensible
    {
        public Chip() {}

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
