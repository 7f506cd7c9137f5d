/*
 * Protobuf message holding one required signed int, day, as field 1, plus a store for undeclared
 * fields.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"ReqSignin")]
    public class ReqSignin : IExtensible
    {
        private int _day;
        [ProtoMember(1, IsRequired = true, Name=@"day", DataFormat = DataFormat.TwosComplement)]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        /// <summary>
        /// Unknown fields read during a decode are kept here and written back out on the next
        /// encode.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
