/*
 * Login request with uid, token and server id, all required fields.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"AuthReq")]
    public class AuthReq : IExtensible
    {
        private string _uid = "";
        [ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = DataFormat.Default)]
        public string uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        /// <summary>
        /// Like uid, defaults to an empty string rather than null.
        /// </summary>
        private string _token = "";
        [ProtoMember(2, IsRequired = true, Name=@"token", DataFormat = DataFormat.Default)]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        /// <summary>
        /// Signed and TwosComplement, so a negative serverId encodes as a ten-byte varint.
        /// </summary>
        private int _serverId;
        [ProtoMember(3, IsRequired = true, Name=@"serverId", DataFormat = DataFormat.TwosComplement)]
        public int serverId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }
        /// <summary>
        /// Holds unknown fields read from the wire so they are written back.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
