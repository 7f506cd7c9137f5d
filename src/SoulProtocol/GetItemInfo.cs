/*
 * Pairs an item id with a count as a protobuf-net message, and GetItemMsg carries a list of these
 * in its items field.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name = @"GetItemInfo")]
    public class GetItemInfo : IExtensible
    {
        public GetItemInfo() { }

        private uint _itemid;
        /// <summary>
        /// Both fields are required, so they are written even when zero, and the unsigned values go
        /// out as plain varints.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"itemid", DataFormat = DataFormat.TwosComplement)]
        public uint itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }
        private uint _itemnum;
        [ProtoMember(2, IsRequired = true, Name = @"itemnum", DataFormat = DataFormat.TwosComplement)]
        public uint itemnum
        {
            get { return _itemnum; }
            set { _itemnum = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
