/*
 * Defines a protobuf-net message of seven required scalars under tags 1 to 7: six ints and one
 * bool. Every member is required and every tag is below 16, so each field costs a one-byte key
 * plus its varint. An all-default instance therefore still encodes to fourteen bytes.
 */
using System;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"PataInfoRsp")]
    public class PataInfoRsp : IExtensible
    {
        /// <summary>
        /// Fields are identified on the wire by tag number, not by property name, so renumbering
        /// breaks decoding by any peer built from the same contract.
        /// </summary>
        private int _curLevel;
        [ProtoMember(1, IsRequired = true, Name=@"curLevel", DataFormat = DataFormat.TwosComplement)]
        public int curLevel
        {
            get { return _curLevel; }
            set { _curLevel = value; }
        }
        private int _passTime;
        [ProtoMember(2, IsRequired = true, Name=@"passTime", DataFormat = DataFormat.TwosComplement)]
        public int passTime
        {
            get { return _passTime; }
            set { _passTime = value; }
        }
        private int _myRank;
        [ProtoMember(3, IsRequired = true, Name=@"myRank", DataFormat = DataFormat.TwosComplement)]
        public int myRank
        {
            get { return _myRank; }
            set { _myRank = value; }
        }
        private int _dayHightest;
        [ProtoMember(4, IsRequired = true, Name=@"dayHightest", DataFormat = DataFormat.TwosComplement)]
        public int dayHightest
        {
            get { return _dayHightest; }
            set { _dayHightest = value; }
        }
        private int _ytdHightest;
        [ProtoMember(5, IsRequired = true, Name=@"ytdHightest", DataFormat = DataFormat.TwosComplement)]
        public int ytdHightest
        {
            get { return _ytdHightest; }
            set { _ytdHightest = value; }
        }
        /// <summary>
        /// A bool with DataFormat.Default is written as a varint of 0 or 1, and it is written even
        /// when false.
        /// </summary>
        private bool _ytdGot;
        [ProtoMember(6, IsRequired = true, Name=@"ytdGot", DataFormat = DataFormat.Default)]
        public bool ytdGot
        {
            get { return _ytdGot; }
            set { _ytdGot = value; }
        }
        /// <summary>
        /// Under TwosComplement, a negative int takes ten bytes, while values from 0 to 127 take
        /// one.
        /// </summary>
        private int _challengeLevel;
        [ProtoMember(7, IsRequired = true, Name=@"challengeLevel", DataFormat = DataFormat.TwosComplement)]
        public int challengeLevel
        {
            get { return _challengeLevel; }
            set { _challengeLevel = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
