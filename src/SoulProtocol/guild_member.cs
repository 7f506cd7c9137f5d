/*
 * Protobuf contract for one guild member, made of seven required fields tagged 1 to 7: unsigned
 * counters, one signed int, one 64-bit long and one string. The tag numbers identify each field on
 * the wire, so renumbering a ProtoMember breaks the exchange with the other side, while renaming a
 * property does not. Fields the other side sends but this class does not declare are kept in the
 * extension object and written back out.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"guild_member")]
    public class guild_member : IExtensible
    {
        /// <summary>
        /// This is the role id that UIMemberPopTips passes to MGuild.GetMemData to find the member.
        /// </summary>
        private uint _role_id;
        [ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        /// <summary>
        /// The empty default means that a new instance carries a non-null value for this required
        /// string.
        /// </summary>
        private string _role_name = "";
        [ProtoMember(2, IsRequired = true, Name=@"role_name", DataFormat = DataFormat.Default)]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }
        /// <summary>
        /// Unlike the neighbouring fields, this one is signed, so a negative value takes ten bytes
        /// as a two's-complement varint.
        /// </summary>
        private int _jobs;
        [ProtoMember(3, IsRequired = true, Name=@"jobs", DataFormat = DataFormat.TwosComplement)]
        public int jobs
        {
            get { return _jobs; }
            set { _jobs = value; }
        }
        private uint _level;
        [ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }
        private uint _fortune;
        [ProtoMember(5, IsRequired = true, Name=@"fortune", DataFormat = DataFormat.TwosComplement)]
        public uint fortune
        {
            get { return _fortune; }
            set { _fortune = value; }
        }
        private uint _battle_power;
        [ProtoMember(6, IsRequired = true, Name=@"battle_power", DataFormat = DataFormat.TwosComplement)]
        public uint battle_power
        {
            get { return _battle_power; }
            set { _battle_power = value; }
        }
        /// <summary>
        /// It is held as a long so that values beyond the 32-bit range survive a round trip
        /// unchanged.
        /// </summary>
        private long _off_line_time;
        [ProtoMember(7, IsRequired = true, Name=@"off_line_time", DataFormat = DataFormat.TwosComplement)]
        public long off_line_time
        {
            get { return _off_line_time; }
            set { _off_line_time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
