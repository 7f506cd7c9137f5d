/*
 * Defines a protobuf-net message with no fields, so it serializes to zero bytes unless extension
 * data was captured.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"HeartBeatReq")]
    public class HeartBeatReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
