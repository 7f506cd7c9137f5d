/*
 * Defines a protobuf-net message of three required fields: an int level under tag 1, a bool under
 * tag 2 and an int passTime under tag 3.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"PataLevelMsg")]
    public class PataLevelMsg : IExtensible
    {
        private int _level;
        [ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// This is always written as a one-byte varint of 0 or 1 after its key, so the field costs
        /// two bytes whether true or false.
        /// </summary>
        private bool _win;
        [ProtoMember(2, IsRequired = true, Name=@"win", DataFormat = DataFormat.Default)]
        public bool win
        {
            get { return _win; }
            set { _win = value; }
        }
        private int _passTime;
        [ProtoMember(3, IsRequired = true, Name=@"passTime", DataFormat = DataFormat.TwosComplement)]
        public int passTime
        {
            get { return _passTime; }
            set { _passTime = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
