/*
 * Protobuf response bundling three repeated lists, actives, cells and equips, around one required
 * unsigned exLv. Each list element is encoded as its own length-prefixed sub-message under that
 * list's field number, in list order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"RoleSkillInfoRsp")]
    public class RoleSkillInfoRsp : IExtensible
    {
        /// <summary>
        /// The list is created up front and never reassigned, so it is never null; decoding appends
        /// to it, so decoding into a reused instance keeps the old entries.
        /// </summary>
        private readonly List<RoleActiveSkillInfo> _actives = new List<RoleActiveSkillInfo>();
        [ProtoMember(1, Name=@"actives", DataFormat = DataFormat.Default)]
        public List<RoleActiveSkillInfo> actives
        {
            get { return _actives; }
        }
        private uint _exLv;
        /// <summary>
        /// This field is written even when zero, while an empty list writes nothing at all.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"exLv", DataFormat = DataFormat.TwosComplement)]
        public uint exLv
        {
            get { return _exLv; }
            set { _exLv = value; }
        }
        private readonly List<RoleCellSkillInfo> _cells = new List<RoleCellSkillInfo>();
        [ProtoMember(3, Name=@"cells", DataFormat = DataFormat.Default)]
        public List<RoleCellSkillInfo> cells
        {
            get { return _cells; }
        }
        private readonly List<RoleSkillEquip> _equips = new List<RoleSkillEquip>();
        [ProtoMember(4, Name=@"equips", DataFormat = DataFormat.Default)]
        public List<RoleSkillEquip> equips
        {
            get { return _equips; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
