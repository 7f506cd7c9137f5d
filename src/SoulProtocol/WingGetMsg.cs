/*
 * Protobuf message with seven required unsigned fields: stage, level, exp, showPro, times, days
 * and select. All are plain varints written on every encode, so an all-zero message still carries
 * seven key-value pairs of two bytes each, fourteen bytes in total.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"WingGetMsg")]
    public class WingGetMsg : IExtensible
    {
        private uint _stage;
        /// <summary>
        /// Field 1 matches the stage field of WingSelectReq in both number and type.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"stage", DataFormat = DataFormat.TwosComplement)]
        public uint stage
        {
            get { return _stage; }
            set { _stage = value; }
        }
        private uint _level;
        [ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }
        private uint _exp;
        /// <summary>
        /// exp is unsigned here, unlike the signed exp in VipUpdateMsg, so its values run from 0 to
        /// 4294967295.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
        public uint exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private uint _showPro;
        [ProtoMember(4, IsRequired = true, Name=@"showPro", DataFormat = DataFormat.TwosComplement)]
        public uint showPro
        {
            get { return _showPro; }
            set { _showPro = value; }
        }
        private uint _times;
        [ProtoMember(5, IsRequired = true, Name=@"times", DataFormat = DataFormat.TwosComplement)]
        public uint times
        {
            get { return _times; }
            set { _times = value; }
        }
        private uint _days;
        [ProtoMember(6, IsRequired = true, Name=@"days", DataFormat = DataFormat.TwosComplement)]
        public uint days
        {
            get { return _days; }
            set { _days = value; }
        }
        private uint _select;
        /// <summary>
        /// select is the last key, field 7; values up to 127 take one byte after it.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name=@"select", DataFormat = DataFormat.TwosComplement)]
        public uint select
        {
            get { return _select; }
            set { _select = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Unknown fields from a newer sender are kept here and re-emitted on encode.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
