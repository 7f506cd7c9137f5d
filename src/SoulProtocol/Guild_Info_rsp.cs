/*
 * Guild summary reply with twelve required fields: id, name, president, auto-join setting, rank
 * grade, castle level, current and maximum members, development, rank points, money and public
 * notice. Field numbers 1 to 12 fix the wire layout, so renumbering breaks data exchanged with the
 * other side. Unknown fields are kept in the extension object.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"Guild_Info_rsp")]
    public class Guild_Info_rsp : IExtensible
    {
        /// <summary>
        /// Signed, unlike the unsigned president id in field 3, so comparing the two needs a cast.
        /// </summary>
        private int _guild_id;
        [ProtoMember(1, IsRequired = true, Name=@"guild_id", DataFormat = DataFormat.TwosComplement)]
        public int guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }
        /// <summary>
        /// Strings start empty, so guild_name and guild_public_notice are never null on a new
        /// instance.
        /// </summary>
        private string _guild_name = "";
        [ProtoMember(2, IsRequired = true, Name=@"guild_name", DataFormat = DataFormat.Default)]
        public string guild_name
        {
            get { return _guild_name; }
            set { _guild_name = value; }
        }
        private uint _guild_president_id;
        [ProtoMember(3, IsRequired = true, Name=@"guild_president_id", DataFormat = DataFormat.TwosComplement)]
        public uint guild_president_id
        {
            get { return _guild_president_id; }
            set { _guild_president_id = value; }
        }
        /// <summary>
        /// An int rather than a bool; its range is not limited here.
        /// </summary>
        private int _guild_auto_join;
        [ProtoMember(4, IsRequired = true, Name=@"guild_auto_join", DataFormat = DataFormat.TwosComplement)]
        public int guild_auto_join
        {
            get { return _guild_auto_join; }
            set { _guild_auto_join = value; }
        }
        /// <summary>
        /// Signed, so a negative grade encodes as a ten-byte varint.
        /// </summary>
        private int _guild_rank_grade;
        [ProtoMember(5, IsRequired = true, Name=@"guild_rank_grade", DataFormat = DataFormat.TwosComplement)]
        public int guild_rank_grade
        {
            get { return _guild_rank_grade; }
            set { _guild_rank_grade = value; }
        }
        private uint _guild_castle_lv;
        [ProtoMember(6, IsRequired = true, Name=@"guild_castle_lv", DataFormat = DataFormat.TwosComplement)]
        public uint guild_castle_lv
        {
            get { return _guild_castle_lv; }
            set { _guild_castle_lv = value; }
        }
        /// <summary>
        /// Current and maximum member counts are independent fields; nothing here keeps the current
        /// count at or below the maximum.
        /// </summary>
        private uint _guild_mem_cur;
        [ProtoMember(7, IsRequired = true, Name=@"guild_mem_cur", DataFormat = DataFormat.TwosComplement)]
        public uint guild_mem_cur
        {
            get { return _guild_mem_cur; }
            set { _guild_mem_cur = value; }
        }
        private uint _guild_mem_max;
        [ProtoMember(8, IsRequired = true, Name=@"guild_mem_max", DataFormat = DataFormat.TwosComplement)]
        public uint guild_mem_max
        {
            get { return _guild_mem_max; }
            set { _guild_mem_max = value; }
        }
        private uint _guild_develop;
        [ProtoMember(9, IsRequired = true, Name=@"guild_develop", DataFormat = DataFormat.TwosComplement)]
        public uint guild_develop
        {
            get { return _guild_develop; }
            set { _guild_develop = value; }
        }
        /// <summary>
        /// Unsigned like the other counters; only id, auto-join and rank grade are signed.
        /// </summary>
        private uint _guild_rank_point;
        [ProtoMember(10, IsRequired = true, Name=@"guild_rank_point", DataFormat = DataFormat.TwosComplement)]
        public uint guild_rank_point
        {
            get { return _guild_rank_point; }
            set { _guild_rank_point = value; }
        }
        private uint _guild_money;
        [ProtoMember(11, IsRequired = true, Name=@"guild_money", DataFormat = DataFormat.TwosComplement)]
        public uint guild_money
        {
            get { return _guild_money; }
            set { _guild_money = value; }
        }
        /// <summary>
        /// The default format writes the text as length-prefixed UTF-8.
        /// </summary>
        private string _guild_public_notice = "";
        [ProtoMember(12, IsRequired = true, Name=@"guild_public_notice", DataFormat = DataFormat.Default)]
        public string guild_public_notice
        {
            get { return _guild_public_notice; }
            set { _guild_public_notice = value; }
        }
        /// <summary>
        /// Fields this class does not declare are stored here when read and emitted again on write.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
