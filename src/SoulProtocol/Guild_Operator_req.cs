/*
 * Request with an operation type, an integer value and a text field, all required.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"Guild_Operator_req")]
    public class Guild_Operator_req : IExtensible
    {
        private int _op_type;
        [ProtoMember(1, IsRequired = true, Name=@"op_type", DataFormat = DataFormat.TwosComplement)]
        public int op_type
        {
            get { return _op_type; }
            set { _op_type = value; }
        }
        /// <summary>
        /// Same name clash as in Guild_Mem_Operator_req: inside set, value is the incoming
        /// argument.
        /// </summary>
        private int _value;
        [ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = DataFormat.TwosComplement)]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }
        /// <summary>
        /// Defaults to an empty string, so text is never null on a new request.
        /// </summary>
        private string _text = "";
        [ProtoMember(3, IsRequired = true, Name=@"text", DataFormat = DataFormat.Default)]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }
        /// <summary>
        /// Unknown fields read in are written back unchanged.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
