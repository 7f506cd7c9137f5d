/*
 * Protobuf contract for one guild entry in a paged list: its id, its name, its rank place, grade
 * and points, and its current member count, all required. UIGuildInfo searches a list of these by
 * id and shows the name, place, points and member count.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"guild_page_data")]
    public class guild_page_data : IExtensible
    {
        /// <summary>
        /// The id is a signed int, and UIGuildInfo compares its decimal ToString() with a string
        /// id, so leading zeros or other formatting stop a match.
        /// </summary>
        private int _guild_id;
        [ProtoMember(1, IsRequired = true, Name=@"guild_id", DataFormat = DataFormat.TwosComplement)]
        public int guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }
        /// <summary>
        /// The empty default means a new instance has a non-null value for this required string.
        /// </summary>
        private string _guild_name = "";
        [ProtoMember(2, IsRequired = true, Name=@"guild_name", DataFormat = DataFormat.Default)]
        public string guild_name
        {
            get { return _guild_name; }
            set { _guild_name = value; }
        }
        private int _guild_rank_place;
        [ProtoMember(3, IsRequired = true, Name=@"guild_rank_place", DataFormat = DataFormat.TwosComplement)]
        public int guild_rank_place
        {
            get { return _guild_rank_place; }
            set { _guild_rank_place = value; }
        }
        private int _guild_rank_grade;
        [ProtoMember(4, IsRequired = true, Name=@"guild_rank_grade", DataFormat = DataFormat.TwosComplement)]
        public int guild_rank_grade
        {
            get { return _guild_rank_grade; }
            set { _guild_rank_grade = value; }
        }
        private uint _guild_rank_point;
        [ProtoMember(5, IsRequired = true, Name=@"guild_rank_point", DataFormat = DataFormat.TwosComplement)]
        public uint guild_rank_point
        {
            get { return _guild_rank_point; }
            set { _guild_rank_point = value; }
        }
        /// <summary>
        /// UIGuildInfo shows this value directly after the member-count label.
        /// </summary>
        private uint _mem_cur;
        [ProtoMember(6, IsRequired = true, Name=@"mem_cur", DataFormat = DataFormat.TwosComplement)]
        public uint mem_cur
        {
            get { return _mem_cur; }
            set { _mem_cur = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
