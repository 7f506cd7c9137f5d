/*
 * Reply with two repeated guild_member lists as fields 1 and 2, each read-only and never null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"Guild_Mem_Info_rsp")]
    public class Guild_Mem_Info_rsp : IExtensible
    {
        /// <summary>
        /// Deserializing appends to the existing list, so a reused instance would accumulate
        /// members; ProtobufNet.Deserialize always builds a fresh one.
        /// </summary>
        private readonly List<guild_member> _list_mem = new List<guild_member>();
        [ProtoMember(1, Name=@"list_mem", DataFormat = DataFormat.Default)]
        public List<guild_member> list_mem
        {
            get { return _list_mem; }
        }
        /// <summary>
        /// Same element type as list_mem, kept under a separate field number.
        /// </summary>
        private readonly List<guild_member> _list_req_mem = new List<guild_member>();
        [ProtoMember(2, Name=@"list_req_mem", DataFormat = DataFormat.Default)]
        public List<guild_member> list_req_mem
        {
            get { return _list_req_mem; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
