/*
 * Defines a protobuf-net message of three required scalars: a signed guild_id and two unsigned
 * values, each written as a varint under tags 1 to 3 even when it is 0.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"Guild_Role_Info_rsp")]
    public class Guild_Role_Info_rsp : IExtensible
    {
        private int _guild_id;
        [ProtoMember(1, IsRequired = true, Name=@"guild_id", DataFormat = DataFormat.TwosComplement)]
        public int guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }
        /// <summary>
        /// For a uint, TwosComplement is a plain varint, so 300 takes two bytes and uint.MaxValue
        /// takes five. A negative guild_id would take ten.
        /// </summary>
        private uint _role_id;
        [ProtoMember(2, IsRequired = true, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private uint _fortune_value;
        [ProtoMember(3, IsRequired = true, Name=@"fortune_value", DataFormat = DataFormat.TwosComplement)]
        public uint fortune_value
        {
            get { return _fortune_value; }
            set { _fortune_value = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
