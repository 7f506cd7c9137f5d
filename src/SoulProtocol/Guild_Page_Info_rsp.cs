/*
 * Defines a protobuf-net message with two required int page counters under tags 1 and 2 and a
 * repeated list of guild_page_data under tag 3. protobuf-net reads and writes the public
 * properties by tag number, and the extension object keeps any fields the contract does not name
 * so they survive a round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"Guild_Page_Info_rsp")]
    public class Guild_Page_Info_rsp : IExtensible
    {
        /// <summary>
        /// IsRequired makes this value be written even when it is 0, so a receiver always finds
        /// tags 1 and 2.
        /// </summary>
        private int _cur_page;
        [ProtoMember(1, IsRequired = true, Name=@"cur_page", DataFormat = DataFormat.TwosComplement)]
        public int cur_page
        {
            get { return _cur_page; }
            set { _cur_page = value; }
        }
        private int _max_page;
        [ProtoMember(2, IsRequired = true, Name=@"max_page", DataFormat = DataFormat.TwosComplement)]
        public int max_page
        {
            get { return _max_page; }
            set { _max_page = value; }
        }
        /// <summary>
        /// The field is readonly and the property has no setter, so the list is never null.
        /// Deserializing into a reused instance appends to the entries it already holds instead of
        /// replacing them.
        /// </summary>
        private readonly List<guild_page_data> _list = new List<guild_page_data>();
        [ProtoMember(3, Name=@"list", DataFormat = DataFormat.Default)]
        public List<guild_page_data> list
        {
            get { return _list; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
