/*
 * Wraps a single required text message for protobuf-net, and the field has no default, so it stays
 * null until it is set or read from the wire.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name = @"NotifyMsg")]
    public class NotifyMsg : IExtensible
    {
        public NotifyMsg() { }

        private string _msg;
        [ProtoMember(1, IsRequired = true, Name = @"msg", DataFormat = DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
