/*
 * Protobuf message pairing a required unsigned id with a level as fields 1 and 2; RoleSkillInfoRsp
 * repeats it under cells.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"RoleCellSkillInfo")]
    public class RoleCellSkillInfo : IExtensible
    {
        private uint _id;
        /// <summary>
        /// This is an unsigned plain varint, so values below 128 take one byte and 300 takes two,
        /// each after a one-byte key.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        private uint _level;
        [ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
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
