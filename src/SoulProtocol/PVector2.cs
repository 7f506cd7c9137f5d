/*
 * Defines a protobuf-net message holding two required floats under tags 1 and 2, each stored as a
 * fixed four-byte value.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"PVector2")]
    public class PVector2 : IExtensible
    {
        public PVector2() {}

        /// <summary>
        /// With FixedSize and IsRequired together, every instance encodes to ten bytes: one key
        /// byte and four value bytes per coordinate, even when both are 0f.
        /// </summary>
        private float _x;
        [ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = DataFormat.FixedSize)]
        public float x
        {
            get { return _x; }
            set { _x = value; }
        }
        private float _y;
        [ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = DataFormat.FixedSize)]
        public float y
        {
            get { return _y; }
            set { _y = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
