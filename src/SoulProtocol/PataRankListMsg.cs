/*
 * Defines a protobuf-net page of ranking entries: two required int page counters under tags 1 and
 * 2, and a repeated list of the nested SingleMsg type under tag 3. Each SingleMsg is written as
 * its own length-prefixed sub-message, whose tags 1 to 4 are numbered independently of the outer
 * message. Both levels keep separate extension storage.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace SoulProtocol
{
    [Serializable, ProtoContract(Name=@"PataRankListMsg")]
    public class PataRankListMsg : IExtensible
    {
        private int _page;
        [ProtoMember(1, IsRequired = true, Name=@"page", DataFormat = DataFormat.TwosComplement)]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }
        private int _maxPage;
        [ProtoMember(2, IsRequired = true, Name=@"maxPage", DataFormat = DataFormat.TwosComplement)]
        public int maxPage
        {
            get { return _maxPage; }
            set { _maxPage = value; }
        }
        /// <summary>
        /// The field is readonly and has no setter, so the list is never null and callers fill it
        /// with Add. Deserializing into a reused instance appends to the list rather than replacing
        /// it.
        /// </summary>
        private readonly List<PataRankListMsg.SingleMsg> _list = new List<PataRankListMsg.SingleMsg>();
        [ProtoMember(3, Name=@"list", DataFormat = DataFormat.Default)]
        public List<PataRankListMsg.SingleMsg> list
        {
            get { return _list; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// This nested contract is referenced from outside as PataRankListMsg.SingleMsg. All four
        /// of its members are required, so every entry carries rank, name, level and passTime even
        /// when they hold default values.
        /// </summary>
        [Serializable, ProtoContract(Name=@"SingleMsg")]
        public class SingleMsg : IExtensible
        {
            private int _rank;
            [ProtoMember(1, IsRequired = true, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
            public int rank
            {
                get { return _rank; }
                set { _rank = value; }
            }
            /// <summary>
            /// A fresh instance holds a non-null string here. It is written as a length-prefixed
            /// UTF-8 string.
            /// </summary>
            private string _name = "";
            [ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
            public string name
            {
                get { return _name; }
                set { _name = value; }
            }
            private int _level;
            [ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
            public int level
            {
                get { return _level; }
                set { _level = value; }
            }
            private int _passTime;
            [ProtoMember(4, IsRequired = true, Name=@"passTime", DataFormat = DataFormat.TwosComplement)]
            public int passTime
            {
                get { return _passTime; }
                set { _passTime = value; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
              => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
