/*
 * Request naming an operation type, a target role id and an integer value, all signed and
 * required.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"Guild_Mem_Operator_req")]
    public class Guild_Mem_Operator_req : IExtensible
    {
        private int _op_type;
        [ProtoMember(1, IsRequired = true, Name=@"op_type", DataFormat = DataFormat.TwosComplement)]
        public int op_type
        {
            get { return _op_type; }
            set { _op_type = value; }
        }
        /// <summary>
        /// Signed here, while EnterGameReq and ReNameReq carry role ids as uint.
        /// </summary>
        private int _role_id;
        [ProtoMember(2, IsRequired = true, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
        public int role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        /// <summary>
        /// The property shares its name with the setter's implicit parameter; inside set, value
        /// means the incoming argument.
        /// </summary>
        private int _value;
        [ProtoMember(3, IsRequired = true, Name=@"value", DataFormat = DataFormat.TwosComplement)]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }
        /// <summary>
        /// Keeps unrecognized fields so they are written back.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
