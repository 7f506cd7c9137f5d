/*
 * Defines a protobuf-net message with two required ints under tags 1 and 2 and a repeated int list
 * under tag 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"PataTargetRewardMsg")]
    public class PataTargetRewardMsg : IExtensible
    {
        private int _level;
        [ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _highest;
        [ProtoMember(2, IsRequired = true, Name=@"highest", DataFormat = DataFormat.TwosComplement)]
        public int highest
        {
            get { return _highest; }
            set { _highest = value; }
        }
        /// <summary>
        /// The list is not packed, so each element repeats the key: got = [3, 5] writes key 0x18,
        /// then 3, then key 0x18, then 5, four bytes in all. An empty list writes nothing, and the
        /// readonly list is never null.
        /// </summary>
        private readonly List<int> _got = new List<int>();
        [ProtoMember(3, Name=@"got", DataFormat = DataFormat.TwosComplement)]
        public List<int> got
        {
            get { return _got; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
