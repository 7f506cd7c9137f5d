/*
 * Defines a protobuf-net message carrying one required int page under tag 1.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"PataReqPageRankMsg")]
    public class PataReqPageRankMsg : IExtensible
    {
        /// <summary>
        /// This is written even when it is 0, so a receiver always sees the field. Page 2 encodes
        /// as two bytes and page 200 as three, because 200 needs a two-byte varint.
        /// </summary>
        private int _page;
        [ProtoMember(1, IsRequired = true, Name=@"page", DataFormat = DataFormat.TwosComplement)]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
