/*
 * Protobuf request contract with two required varint fields: an unsigned count in tag 1 and a
 * signed int in tag 2. Unknown fields survive through the extension object.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"WingUpLevelReq")]
    public class WingUpLevelReq : IExtensible
    {
        private uint _times;
        /// <summary>
        /// Because this field is marked required, it is written even when it is zero.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"times", DataFormat = DataFormat.TwosComplement)]
        public uint times
        {
            get { return _times; }
            set { _times = value; }
        }
        private int _kind;
        [ProtoMember(2, IsRequired = true, Name=@"kind", DataFormat = DataFormat.TwosComplement)]
        public int kind
        {
            get { return _kind; }
            set { _kind = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
