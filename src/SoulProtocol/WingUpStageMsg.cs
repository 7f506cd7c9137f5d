/*
 * Protobuf contract with a repeated unsigned varint list in tag 1 and an optional nested
 * WingGetMsg in tag 2. protobuf-net appends to the read-only list rather than replacing it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"WingUpStageMsg")]
    public class WingUpStageMsg : IExtensible
    {
        /// <summary>
        /// There is no setter, so this list instance lasts as long as the message does.
        /// </summary>
        private readonly List<uint> _results = new List<uint>();
        [ProtoMember(1, Name=@"results", DataFormat = DataFormat.TwosComplement)]
        public List<uint> results
        {
            get { return _results; }
        }
        private WingGetMsg _wing;
        [ProtoMember(2, IsRequired = false, Name=@"wing", DataFormat = DataFormat.Default)]
        public WingGetMsg wing
        {
            get { return _wing; }
            set { _wing = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
