/*
 * Protobuf message holding a repeated list of signed ints, runes, as field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"RuneListMsg")]
    public class RuneListMsg : IExtensible
    {
        private readonly List<int> _runes = new List<int>();
        /// <summary>
        /// The list is not packed, so each entry is written with its own key; a list of three ints
        /// costs at least six bytes.
        /// </summary>
        [ProtoMember(1, Name=@"runes", DataFormat = DataFormat.TwosComplement)]
        public List<int> runes
        {
            get { return _runes; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
