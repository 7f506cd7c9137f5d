/*
 * Carries one required career number as field 1; ProtoSerializer's explicit reader and writer use
 * the same number.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"CreateNameReq")]
    public class CreateNameReq : IExtensible
    {
        /// <summary>
        /// Defaults to 0, which lies outside SCommon.Career's values of 1 to 3.
        /// </summary>
        private uint _career;
        [ProtoMember(1, IsRequired = true, Name=@"career", DataFormat = DataFormat.TwosComplement)]
        public uint career
        {
            get { return _career; }
            set { _career = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
