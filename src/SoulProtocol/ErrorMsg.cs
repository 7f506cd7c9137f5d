/*
 * Carries an error as a protobuf-net message with a text field and a numeric code. Both fields are
 * optional, and their defaults match their initial values, so an untouched instance writes neither
 * field.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name = @"ErrorMsg")]
    public class ErrorMsg : IExtensible
    {
        public ErrorMsg() { }

        private string _errorStr = "";
        [ProtoMember(1, IsRequired = false, Name = @"errorStr", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string errorStr
        {
            get { return _errorStr; }
            set { _errorStr = value; }
        }
        private int _errorNo = 0;
        /// <summary>
        /// The code is encoded as a plain varint, so a negative code costs ten bytes on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"errorNo", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(0)]
        public int errorNo
        {
            get { return _errorNo; }
            set { _errorNo = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
