/*
 * Defines a protobuf-net message holding one required bool under tag 1. Its payload is therefore
 * always two bytes, the key followed by 0 or 1, before any extension data.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"PataRankRewardMsg")]
    public class PataRankRewardMsg : IExtensible
    {
        private bool _got;
        [ProtoMember(1, IsRequired = true, Name=@"got", DataFormat = DataFormat.Default)]
        public bool got
        {
            get { return _got; }
            set { _got = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
