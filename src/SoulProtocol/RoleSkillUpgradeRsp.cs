/*
 * Protobuf response holding type, skillId, stageId and level as required unsigned fields 1 to 4,
 * matching the first four fields of RoleSkillUpgradeReq.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"RoleSkillUpgradeRsp")]
    public class RoleSkillUpgradeRsp : IExtensible
    {
        private uint _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public uint type
        {
            get { return _type; }
            set { _type = value; }
        }
        private uint _skillId;
        /// <summary>
        /// Values up to 127 take one byte, so a small skillId costs two bytes including its key.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"skillId", DataFormat = DataFormat.TwosComplement)]
        public uint skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }
        private uint _stageId;
        [ProtoMember(3, IsRequired = true, Name=@"stageId", DataFormat = DataFormat.TwosComplement)]
        public uint stageId
        {
            get { return _stageId; }
            set { _stageId = value; }
        }
        private uint _level;
        [ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// A field 5 in request-shaped bytes lands here as an unknown field and is written back out
        /// when this object is encoded again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
