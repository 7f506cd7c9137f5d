/*
 * Protobuf message describing one entry by skillId, stageId and level as required unsigned fields
 * 1 to 3; RoleSkillInfoRsp carries a list of these under actives.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"RoleActiveSkillInfo")]
    public class RoleActiveSkillInfo : IExtensible
    {
        private uint _skillId;
        /// <summary>
        /// IsRequired makes protobuf-net write the field even when it is zero, so every encoded
        /// entry carries all three keys.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"skillId", DataFormat = DataFormat.TwosComplement)]
        public uint skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }
        private uint _stageId;
        [ProtoMember(2, IsRequired = true, Name=@"stageId", DataFormat = DataFormat.TwosComplement)]
        public uint stageId
        {
            get { return _stageId; }
            set { _stageId = value; }
        }
        private uint _level;
        [ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
