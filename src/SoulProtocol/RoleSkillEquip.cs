/*
 * Protobuf message pairing a slot with a skillId as required unsigned fields 1 and 2;
 * RoleSkillInfoRsp holds a list of these under equips.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"RoleSkillEquip")]
    public class RoleSkillEquip : IExtensible
    {
        private uint _slot;
        /// <summary>
        /// The field numbers and types are the same as in RoleSkillEquipReq, so bytes written by
        /// either type decode into the other.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"slot", DataFormat = DataFormat.TwosComplement)]
        public uint slot
        {
            get { return _slot; }
            set { _slot = value; }
        }
        private uint _skillId;
        [ProtoMember(2, IsRequired = true, Name=@"skillId", DataFormat = DataFormat.TwosComplement)]
        public uint skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
