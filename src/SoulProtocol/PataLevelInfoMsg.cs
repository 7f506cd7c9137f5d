/*
 * Defines a protobuf-net message with two required ints under tags 1 and 2 and two required
 * strings under tags 3 and 4. All four fields are written on every serialization.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"PataLevelInfoMsg")]
    public class PataLevelInfoMsg : IExtensible
    {
        private int _level;
        [ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _selfTime;
        [ProtoMember(2, IsRequired = true, Name=@"selfTime", DataFormat = DataFormat.TwosComplement)]
        public int selfTime
        {
            get { return _selfTime; }
            set { _selfTime = value; }
        }
        /// <summary>
        /// A fresh instance holds a non-null string here, but the setter does not reject null.
        /// Strings are written as a length prefix followed by UTF-8 bytes, so a 5-character ASCII
        /// name costs one key byte, one length byte and five data bytes.
        /// </summary>
        private string _firstPlayer = "";
        [ProtoMember(3, IsRequired = true, Name=@"firstPlayer", DataFormat = DataFormat.Default)]
        public string firstPlayer
        {
            get { return _firstPlayer; }
            set { _firstPlayer = value; }
        }
        private string _fastPlayer = "";
        [ProtoMember(4, IsRequired = true, Name=@"fastPlayer", DataFormat = DataFormat.Default)]
        public string fastPlayer
        {
            get { return _fastPlayer; }
            set { _fastPlayer = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
