/*
 * Message carrying a list of role summaries, each with id, nickname, career and level, decoded
 * with protobuf-net. Both the outer and the nested class keep unknown fields in an extension
 * object, so data from a newer schema survives a round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"AuthMsg")]
    public class AuthMsg : IExtensible
    {
        /// <summary>
        /// Read-only and never null; the deserializer adds entries to this list rather than
        /// replacing it, and an empty list writes nothing.
        /// </summary>
        private readonly List<AuthMsg.RoleList> _roles = new List<AuthMsg.RoleList>();
        [ProtoMember(1, Name=@"roles", DataFormat = DataFormat.Default)]
        public List<AuthMsg.RoleList> roles
        {
            get { return _roles; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [Serializable, ProtoContract(Name=@"RoleList")]
        public class RoleList : IExtensible
        {
            private uint _id;
            /// <summary>
            /// Required fields are always written, zero included; TwosComplement means a plain
            /// varint.
            /// </summary>
            [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
            public uint id
            {
                get { return _id; }
                set { _id = value; }
            }
            /// <summary>
            /// Starts as an empty string, so nick is never null before it is set.
            /// </summary>
            private string _nick = "";
            [ProtoMember(2, IsRequired = true, Name=@"nick", DataFormat = DataFormat.Default)]
            public string nick
            {
                get { return _nick; }
                set { _nick = value; }
            }
            private uint _career;
            /// <summary>
            /// An unsigned number here, while SCommon.Career uses the values 1 to 3.
            /// </summary>
            [ProtoMember(3, IsRequired = true, Name=@"career", DataFormat = DataFormat.TwosComplement)]
            public uint career
            {
                get { return _career; }
                set { _career = value; }
            }
            private uint _level;
            [ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
            public uint level
            {
                get { return _level; }
                set { _level = value; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
              => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
