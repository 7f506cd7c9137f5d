/*
 * Carries one required name that defaults to an empty string; ProtoSerializer's explicit writer
 * omits it only when it is set to null.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"CreateNameMsg")]
    public class CreateNameMsg : IExtensible
    {
        /// <summary>
        /// The empty-string default keeps name non-null on freshly built messages.
        /// </summary>
        private string _name = "";
        [ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
