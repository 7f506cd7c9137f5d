/*
 * Protobuf request with six required fields: the unsigned roleId, serverId, goodsId and goodsNum,
 * then the strings deviceId and uid. The numbers are plain varints; both strings are
 * length-prefixed UTF-8 and start empty, so they are non-null before assignment.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"ShopOrderIdReq")]
    public class ShopOrderIdReq : IExtensible
    {
        private uint _roleId;
        [ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
        public uint roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        private uint _serverId;
        [ProtoMember(2, IsRequired = true, Name=@"serverId", DataFormat = DataFormat.TwosComplement)]
        public uint serverId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }
        private uint _goodsId;
        /// <summary>
        /// goodsId and goodsNum are unsigned, so a count cannot be sent negative; a goodsNum of 1
        /// costs two bytes with its key.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"goodsId", DataFormat = DataFormat.TwosComplement)]
        public uint goodsId
        {
            get { return _goodsId; }
            set { _goodsId = value; }
        }
        private uint _goodsNum;
        [ProtoMember(4, IsRequired = true, Name=@"goodsNum", DataFormat = DataFormat.TwosComplement)]
        public uint goodsNum
        {
            get { return _goodsNum; }
            set { _goodsNum = value; }
        }
        private string _deviceId = "";
        /// <summary>
        /// An unset deviceId is still written, as a key byte followed by a zero length, because the
        /// field is required.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"deviceId", DataFormat = DataFormat.Default)]
        public string deviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }
        private string _uid = "";
        /// <summary>
        /// uid is a string while roleId is numeric; they are separate fields, 6 and 1.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name=@"uid", DataFormat = DataFormat.Default)]
        public string uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
