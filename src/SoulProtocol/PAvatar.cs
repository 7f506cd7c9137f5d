/*
 * Defines a protobuf-net message with no fields and an explicit public parameterless constructor,
 * so its payload is empty apart from extension data.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"PAvatar")]
    public class PAvatar : IExtensible
    {
        public PAvatar() {}

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
