/*
 * Protobuf request with no fields of its own; an encoded instance is empty unless unknown fields
 * were kept.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"RoleSkillInfoReq")]
    public class RoleSkillInfoReq : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
