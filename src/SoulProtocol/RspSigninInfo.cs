/*
 * Protobuf response carrying six required fields: the ints cycle, day, next_refresh and
 * compensation_day, and the bools is_show and is_got. Every field is written on each encode
 * because IsRequired is set.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"RspSigninInfo")]
    public class RspSigninInfo : IExtensible
    {
        private int _cycle;
        /// <summary>
        /// Signed ints use plain varint here, so zero and positive values stay short, but any
        /// negative value is sign-extended to 64 bits and takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"cycle", DataFormat = DataFormat.TwosComplement)]
        public int cycle
        {
            get { return _cycle; }
            set { _cycle = value; }
        }
        private int _day;
        [ProtoMember(2, IsRequired = true, Name=@"day", DataFormat = DataFormat.TwosComplement)]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        private int _next_refresh;
        /// <summary>
        /// next_refresh is a 32-bit signed int, so it holds at most 2147483647.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"next_refresh", DataFormat = DataFormat.TwosComplement)]
        public int next_refresh
        {
            get { return _next_refresh; }
            set { _next_refresh = value; }
        }
        private bool _is_show;
        /// <summary>
        /// A bool in the default format encodes as a varint of 0 or 1, so each one takes two bytes
        /// with its key, even when false.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"is_show", DataFormat = DataFormat.Default)]
        public bool is_show
        {
            get { return _is_show; }
            set { _is_show = value; }
        }
        private bool _is_got;
        [ProtoMember(5, IsRequired = true, Name=@"is_got", DataFormat = DataFormat.Default)]
        public bool is_got
        {
            get { return _is_got; }
            set { _is_got = value; }
        }
        private int _compensation_day;
        [ProtoMember(6, IsRequired = true, Name=@"compensation_day", DataFormat = DataFormat.TwosComplement)]
        public int compensation_day
        {
            get { return _compensation_day; }
            set { _compensation_day = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
