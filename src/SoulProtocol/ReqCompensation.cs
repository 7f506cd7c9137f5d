/*
 * Protobuf message holding one signed int, type, as field 1, plus a store for fields this class
 * does not declare.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"ReqCompensation")]
    public class ReqCompensation : IExtensible
    {
        private int _type;
        /// <summary>
        /// The format is plain varint without zigzag, so a negative type is sign-extended and takes
        /// ten bytes on the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
