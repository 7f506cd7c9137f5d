/*
 * Defines a protobuf-net message holding one required long under tag 1, plus extension storage for
 * fields the contract does not name.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"HeartBeatMsg")]
    public class HeartBeatMsg : IExtensible
    {
        /// <summary>
        /// This value is always written, even when it is 0. A negative value costs ten varint
        /// bytes.
        /// </summary>
        private long _time;
        [ProtoMember(1, IsRequired = true, Name=@"time", DataFormat = DataFormat.TwosComplement)]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
