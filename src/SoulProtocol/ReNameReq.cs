/*
 * Defines a protobuf-net message pairing a required unsigned roleId under tag 1 with a required
 * name string under tag 2.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"ReNameReq")]
    public class ReNameReq : IExtensible
    {
        private uint _roleId;
        [ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
        public uint roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        /// <summary>
        /// A fresh instance holds a non-null string here, but the setter does not reject null. It
        /// is written on every serialization as a length-prefixed UTF-8 string.
        /// </summary>
        private string _name = "";
        [ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
