/*
 * Request holding the unsigned id of the role to enter with, as required field 1.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"EnterGameReq")]
    public class EnterGameReq : IExtensible
    {
        /// <summary>
        /// Starts at 0; because the field is required, it is written even when unset.
        /// </summary>
        private uint _roleId;
        [ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
        public uint roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
