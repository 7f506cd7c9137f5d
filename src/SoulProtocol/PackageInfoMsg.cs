/*
 * Defines a protobuf-net message whose only member is a repeated list of PItem under tag 1, so an
 * empty list encodes to no bytes at all.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"PackageInfoMsg")]
    public class PackageInfoMsg : IExtensible
    {
        /// <summary>
        /// The field is readonly and has no setter, so it is never null, callers fill it with Add,
        /// and deserialization appends to any existing entries.
        /// </summary>
        private readonly List<PItem> _items = new List<PItem>();
        [ProtoMember(1, Name=@"items", DataFormat = DataFormat.Default)]
        public List<PItem> items
        {
            get { return _items; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
