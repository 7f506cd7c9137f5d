/*
 * Hand-written protobuf-net encode and decode routines for the Pata message types, added to the
 * shared ProtoSerializer partial class as overloaded static Write and Read pairs. Each Write
 * accepts only the exact declared type, emits every known field in ascending field-number order,
 * and then replays any unknown fields kept from an earlier read. Each Read loops over field
 * headers until the reader reports none left. It creates the target only when the first field
 * arrives, or at the end if the input was empty. PataRankListMsg nests PataRankListMsg.SingleMsg
 * entries, so its pair calls the SingleMsg overloads between matching StartSubItem and EndSubItem
 * calls.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using SoulProtocol;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes all seven fields unconditionally, so zero and false still cost a header byte and a
    /// value byte each. A PataInfoRsp whose fields are all zero or false encodes as fourteen bytes,
    /// plus any extension data.
    /// </summary>
    private static void Write(PataInfoRsp msg, ProtoWriter writer)
    {
        // Only the exact type is accepted. Members added by a subclass would never be written by
        // this routine, so the write is stopped here rather than losing them silently.
        if (msg.GetType() != typeof(PataInfoRsp))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PataInfoRsp), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // WriteInt32 under WireType.Variant encodes a negative value as a ten-byte varint,
        // following the protobuf encoding. Negative curLevel or passTime values are therefore
        // legal but costly on the wire.
        ProtoWriter.WriteInt32(msg.curLevel, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.passTime, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.myRank, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.dayHightest, writer);
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.ytdHightest, writer);
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        // Booleans travel as a one-byte varint, 0 or 1, under field 6.
        ProtoWriter.WriteBoolean(msg.ytdGot, writer);
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.challengeLevel, writer);
        // Replays fields that Read stored through AppendExtensionData. Field numbers this code
        // does not know therefore survive a read-then-write round trip, after the known fields.
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Fills msg when one is passed in, otherwise builds a new instance. Fields may arrive in any
    /// order. A field number that appears twice simply overwrites, so the last occurrence wins.
    /// </summary>
    private static PataInfoRsp Read(PataInfoRsp msg, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the stream or at the end of the enclosing
        // sub-item. That return value is what stops this loop when the method is called for a
        // nested entry.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The instance is created lazily on the first field and registered with NoteObject
            // before any member is assigned. This lets the reader track it for reference handling.
            if (msg == null)
            {
                msg = new PataInfoRsp();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.curLevel = reader.ReadInt32();
                    break;
                case 2:
                    msg.passTime = reader.ReadInt32();
                    break;
                case 3:
                    msg.myRank = reader.ReadInt32();
                    break;
                case 4:
                    msg.dayHightest = reader.ReadInt32();
                    break;
                case 5:
                    msg.ytdHightest = reader.ReadInt32();
                    break;
                case 6:
                    msg.ytdGot = reader.ReadBoolean();
                    break;
                case 7:
                    msg.challengeLevel = reader.ReadInt32();
                    break;
                // Unrecognised field numbers are stored on msg as extension data instead of being
                // rejected, so Write can emit them again later.
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        // Empty input still yields a new instance, so callers never get null back even when no
        // header was read.
        if (msg == null)
        {
            msg = new PataInfoRsp();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Example: level 3, win true and passTime 40 encode as 08 03 10 01 18 28. Each header byte is
    /// the field number shifted left three bits with wire type 0, and each value fits in one varint
    /// byte.
    /// </summary>
    private static void Write(PataLevelMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(PataLevelMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PataLevelMsg), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.level, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(msg.win, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.passTime, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    private static PataLevelMsg Read(PataLevelMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new PataLevelMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.level = reader.ReadInt32();
                    break;
                case 2:
                    msg.win = reader.ReadBoolean();
                    break;
                case 3:
                    msg.passTime = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new PataLevelMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// The two int fields are always written, but firstPlayer and fastPlayer are written only when
    /// non-null. An empty string still produces a header and a zero length byte, so Read can tell
    /// it apart from null.
    /// </summary>
    private static void Write(PataLevelInfoMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(PataLevelInfoMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PataLevelInfoMsg), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.level, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.selfTime, writer);
        if (msg.firstPlayer != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(msg.firstPlayer, writer);
        }
        if (msg.fastPlayer != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(msg.fastPlayer, writer);
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    private static PataLevelInfoMsg Read(PataLevelInfoMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new PataLevelInfoMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.level = reader.ReadInt32();
                    break;
                case 2:
                    msg.selfTime = reader.ReadInt32();
                    break;
                case 3:
                    // When field 3 or 4 is absent from the input, the matching member keeps the
                    // value msg already held.
                    msg.firstPlayer = reader.ReadString();
                    break;
                case 4:
                    msg.fastPlayer = reader.ReadString();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new PataLevelInfoMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Example: page 2 encodes as the two bytes 08 02.
    /// </summary>
    private static void Write(PataReqPageRankMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(PataReqPageRankMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PataReqPageRankMsg), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.page, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    private static PataReqPageRankMsg Read(PataReqPageRankMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new PataReqPageRankMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.page = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new PataReqPageRankMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Each entry of list becomes its own field 3, marked WireType.String because it is
    /// length-delimited. An empty list writes nothing for field 3, which the reader cannot
    /// distinguish from the field never being sent.
    /// </summary>
    private static void Write(PataRankListMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(PataRankListMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PataRankListMsg), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.page, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.maxPage, writer);
        foreach (PataRankListMsg.SingleMsg item in msg.list)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            // StartSubItem reserves the length prefix, and EndSubItem fills it in once the entry's
            // bytes are known. Every StartSubItem must therefore be closed by EndSubItem with its
            // own token before the next entry starts.
            SubItemToken token = ProtoWriter.StartSubItem(item, writer);
            // Overload resolution on the static type of item selects the PataRankListMsg.SingleMsg
            // Write below.
            Write(item, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    private static PataRankListMsg Read(PataRankListMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new PataRankListMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.page = reader.ReadInt32();
                    break;
                case 2:
                    msg.maxPage = reader.ReadInt32();
                    break;
                case 3:
                {
                    // StartSubItem limits the reader to this entry's declared length. The nested
                    // Read's header loop therefore stops at the entry boundary, and EndSubItem
                    // returns the outer loop to the enclosing message.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Passing default gives the nested Read a null msg, so each entry becomes a
                    // fresh SingleMsg. Entries are appended, so reading into a PataRankListMsg
                    // that already has entries extends its list rather than replacing it.
                    msg.list.Add(Read(default(PataRankListMsg.SingleMsg), reader));
                    ProtoReader.EndSubItem(token, reader);
                    break;
                }
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new PataRankListMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// name is skipped when null; rank, level and passTime are always written, even when zero.
    /// </summary>
    private static void Write(PataRankListMsg.SingleMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(PataRankListMsg.SingleMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PataRankListMsg.SingleMsg), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.rank, writer);
        if (msg.name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(msg.name, writer);
        }
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.level, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.passTime, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    private static PataRankListMsg.SingleMsg Read(PataRankListMsg.SingleMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new PataRankListMsg.SingleMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.rank = reader.ReadInt32();
                    break;
                case 2:
                    // A null name on the sender leaves no field 2, so the received entry keeps
                    // whatever name its new instance starts with.
                    msg.name = reader.ReadString();
                    break;
                case 3:
                    msg.level = reader.ReadInt32();
                    break;
                case 4:
                    msg.passTime = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new PataRankListMsg.SingleMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// got false still writes the two bytes 08 00, because booleans are never skipped.
    /// </summary>
    private static void Write(PataRankRewardMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(PataRankRewardMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PataRankRewardMsg), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(msg.got, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    private static PataRankRewardMsg Read(PataRankRewardMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new PataRankRewardMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.got = reader.ReadBoolean();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new PataRankRewardMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Each value in got is written with its own field 3 header and varint, not as one packed
    /// block. Example: got holding 5 and 7 adds 18 05 18 07 after the two int fields.
    /// </summary>
    private static void Write(PataTargetRewardMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(PataTargetRewardMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PataTargetRewardMsg), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.level, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.highest, writer);
        foreach (int value in msg.got)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value, writer);
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    private static PataTargetRewardMsg Read(PataTargetRewardMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new PataTargetRewardMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.level = reader.ReadInt32();
                    break;
                case 2:
                    msg.highest = reader.ReadInt32();
                    break;
                case 3:
                    // Each field 3 occurrence appends one value. Duplicates are kept and order
                    // follows the wire, and entries already in a passed-in msg stay at the front.
                    msg.got.Add(reader.ReadInt32());
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new PataTargetRewardMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }
}
