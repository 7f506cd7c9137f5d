/*
 * Protobuf request carrying one required unsigned stage as field 1, matching the stage field of
 * WingGetMsg.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"WingSelectReq")]
    public class WingSelectReq : IExtensible
    {
        private uint _stage;
        /// <summary>
        /// stage is written even at zero, giving the two bytes 08 00.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"stage", DataFormat = DataFormat.TwosComplement)]
        public uint stage
        {
            get { return _stage; }
            set { _stage = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
