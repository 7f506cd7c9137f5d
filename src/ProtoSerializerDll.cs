/*
 * Serializes and deserializes a set of protocol message types by hand over protobuf-net's
 * ProtoWriter and ProtoReader, with one static Write and Read overload per type, chosen by the
 * static type of the argument. Message writers check the exact runtime type and emit known fields
 * in ascending field-number order. They wrap each nested message in a length-delimited sub-item
 * and finish with any unknown fields kept from an earlier read. Readers loop over field headers,
 * create the target on the first header and dispatch on the field number. They recurse into nested
 * overloads between StartSubItem and EndSubItem and store unmatched fields as extension data. Each
 * field's number and wire type must agree between a type's Write and Read, or bytes written by one
 * are misread by the other.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using SoulProtocol;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Hand-written reader for DoPracticeMsg. The caller passes an existing instance to merge into,
    /// or null to get a new one. The object is created lazily on the first field header and
    /// registered with NoteObject so the reader can track references.
    /// </summary>
    private static DoPracticeMsg Read(DoPracticeMsg msg, ProtoReader reader)
    {
        // field keeps only the header's number; the reader itself keeps that header's wire type
        // for the value calls below.
        int field;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // Creation waits for a header and a passed-in instance is used as is, so reading into
            // an existing message merges into it. Scalar fields present in the data overwrite,
            // repeated fields append to the lists already there, and absent fields keep their
            // values.
            if (msg == null)
            {
                msg = new DoPracticeMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    // Fields 1 to 4, 11 and 12 are unsigned varints, matching WriteUInt32 on the
                    // writing side; a level_id of 300 arrives as the two bytes 0xAC 0x02.
                    msg.level_id = reader.ReadUInt32();
                    break;
                case 2:
                    msg.level_num = reader.ReadUInt32();
                    break;
                case 3:
                    msg.level_max = reader.ReadUInt32();
                    break;
                case 4:
                    msg.level_count = reader.ReadUInt32();
                    break;
                case 5:
                {
                    // The ?? only guards a null list; the property is always set, so items are
                    // appended to the message's own list.
                    List<DoPracticeMsg.Item> items = msg.items ?? new List<DoPracticeMsg.Item>();
                    // Saved before the loop because each nested Read moves the reader on to the
                    // inner message's own headers, so FieldNumber no longer says 5 by the time
                    // TryReadFieldHeader is called.
                    int fieldNumber = reader.FieldNumber;
                    // Repeated fields are non-packed: each element has its own header. The
                    // do/while reads the first element, whose header is already consumed, then
                    // keeps going while the next header has the same field number, for example
                    // three items give three headers with field 5.
                    do
                    {
                        // StartSubItem reads the length prefix and limits the nested read to it;
                        // EndSubItem must follow or the outer read goes out of place.
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Passing default, which is null for this class, makes the nested Read
                        // build a fresh Item for each element, so elements never merge into one
                        // another.
                        DoPracticeMsg.Item item = Read(default(DoPracticeMsg.Item), reader);
                        ProtoReader.EndSubItem(token, reader);
                        items.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 6:
                {
                    // Same loop as field 5, but it fills vipitems. Interleaved headers still sort
                    // correctly: for the header sequence 5, 5, 6, 5 the first do/while adds two
                    // items and stops at 6. The outer loop then adds one vip item, and a new case
                    // 5 pass adds the third item.
                    List<DoPracticeMsg.Item> vipItems = msg.vipitems ?? new List<DoPracticeMsg.Item>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        DoPracticeMsg.Item item = Read(default(DoPracticeMsg.Item), reader);
                        ProtoReader.EndSubItem(token, reader);
                        vipItems.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 7:
                    // Fields 7 to 10 are signed and read with ReadInt32 to mirror WriteInt32; a
                    // value of -1 arrives as a ten-byte varint and still decodes to -1.
                    msg.gold = reader.ReadInt32();
                    break;
                case 8:
                    msg.exp = reader.ReadInt32();
                    break;
                case 9:
                    msg.gold_rate = reader.ReadInt32();
                    break;
                case 10:
                    msg.exp_rate = reader.ReadInt32();
                    break;
                case 11:
                    msg.index = reader.ReadUInt32();
                    break;
                case 12:
                    msg.max = reader.ReadUInt32();
                    break;
                // Unknown field numbers go into the extension object so they survive when the
                // message is written again.
                default:
                    // AppendExtensionData consumes the field's value itself, so the loop goes
                    // straight on to the next header with nothing left to skip.
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        // An empty payload reaches here with no fields, so an empty message still yields a
        // non-null instance.
        if (msg == null)
        {
            msg = new DoPracticeMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes id and num as varints every time, matching IsRequired. Subclasses are refused because
    /// this layout only covers the exact type.
    /// </summary>
    private static void Write(DoPracticeMsg.Item item, ProtoWriter writer)
    {
        if (item.GetType() != typeof(DoPracticeMsg.Item))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(DoPracticeMsg.Item), item.GetType());
        }
        // With id = 300 this writes 0x08 0xAC 0x02: the key is (1 << 3) | 0 for a varint, then the
        // value in seven-bit groups. Zero values are still written, as two bytes per field.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(item.id, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(item.num, writer);
        // Kept unknown fields go after the known ones, so a field that arrived before or between
        // known fields is emitted at the end; readers match by number, so the field values read
        // back are the same.
        ProtoWriter.AppendExtensionData(item, writer);
    }

    /// <summary>
    /// Mirror of Write(DoPracticeMsg.Item): field 1 goes to id and field 2 to num, both signed
    /// ints. Read(DoPracticeMsg) calls it with null for each repeated element, so in that use it
    /// builds a new Item every time.
    /// </summary>
    private static DoPracticeMsg.Item Read(DoPracticeMsg.Item item, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (item == null)
            {
                item = new DoPracticeMsg.Item();
                ProtoReader.NoteObject(item, reader);
            }
            switch (field)
            {
                case 1:
                    item.id = reader.ReadInt32();
                    break;
                case 2:
                    item.num = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(item);
                    break;
            }
        }
        if (item == null)
        {
            item = new DoPracticeMsg.Item();
            ProtoReader.NoteObject(item, reader);
        }
        return item;
    }

    /// <summary>
    /// Field order 1, 2, 3 follows the contract; each header uses Variant because all three are
    /// uint varints.
    /// </summary>
    private static void Write(DoPracticeReq req, ProtoWriter writer)
    {
        if (req.GetType() != typeof(DoPracticeReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(DoPracticeReq), req.GetType());
        }
        // Each key here is one byte: 0x08, 0x10 and 0x18 for fields 1, 2 and 3 with the varint
        // wire type. All three fields are written even when zero.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(req.level_id, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(req.index, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(req.max, writer);
        ProtoWriter.AppendExtensionData(req, writer);
    }

    /// <summary>
    /// Reads fields 1 to 3 back into level_id, index and max in whatever order they arrive; if a
    /// field number repeats, the last value read wins.
    /// </summary>
    private static DoPracticeReq Read(DoPracticeReq req, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (req == null)
            {
                req = new DoPracticeReq();
                ProtoReader.NoteObject(req, reader);
            }
            switch (field)
            {
                case 1:
                    req.level_id = reader.ReadUInt32();
                    break;
                case 2:
                    req.index = reader.ReadUInt32();
                    break;
                case 3:
                    req.max = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(req);
                    break;
            }
        }
        if (req == null)
        {
            req = new DoPracticeReq();
            ProtoReader.NoteObject(req, reader);
        }
        return req;
    }

    /// <summary>
    /// Dresses are written first as length-delimited sub-messages, one header per dress, followed
    /// by the two required counts.
    /// </summary>
    private static void Write(DressInfoMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(DressInfoMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(DressInfoMsg), msg.GetType());
        }
        List<DressInfoMsg.Dress> dresses = msg.dresses;
        // The property never returns null, so this check always passes; an empty list writes
        // nothing.
        if (dresses != null)
        {
            foreach (DressInfoMsg.Dress dress in dresses)
            {
                // The key for field 1, length-delimited, is (1 << 3) | 2 = 0x0A. StartSubItem
                // opens a length frame, Write(dress) fills it and EndSubItem records its byte
                // length, so each dress reads back as a separate bounded sub-message.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(dress, writer);
                Write(dress, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Both counts follow the dress list and are written as varints even when zero.
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.cowwool, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.goldcowwool, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    private static DressInfoMsg Read(DressInfoMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new DressInfoMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                {
                    // Each dress entry has its own header, so the do/while collects consecutive
                    // field 1 entries and the outer loop resumes at the first other header, such
                    // as field 2.
                    List<DressInfoMsg.Dress> dresses = msg.dresses ?? new List<DressInfoMsg.Dress>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // A null start makes Read(DressInfoMsg.Dress) return a new Dress per
                        // entry, including an empty Dress for a zero-length entry.
                        DressInfoMsg.Dress dress = Read(default(DressInfoMsg.Dress), reader);
                        ProtoReader.EndSubItem(token, reader);
                        dresses.Add(dress);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2:
                    msg.cowwool = reader.ReadUInt32();
                    break;
                case 3:
                    msg.goldcowwool = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new DressInfoMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Chips go under field number 4, the same number that Read matches on; Write(Chip) is defined
    /// elsewhere in this partial class.
    /// </summary>
    private static void Write(DressInfoMsg.Dress dress, ProtoWriter writer)
    {
        if (dress.GetType() != typeof(DressInfoMsg.Dress))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(DressInfoMsg.Dress), dress.GetType());
        }
        // Dress uses field 1 for id and field 4 for chips; this method writes no field 2 or 3.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(dress.id, writer);
        List<Chip> chips = dress.chips;
        if (chips != null)
        {
            foreach (Chip chip in chips)
            {
                // The key for field 4, length-delimited, is (4 << 3) | 2 = 0x22; each chip gets
                // its own header and length frame.
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(chip, writer);
                Write(chip, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(dress, writer);
    }

    private static DressInfoMsg.Dress Read(DressInfoMsg.Dress dress, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (dress == null)
            {
                dress = new DressInfoMsg.Dress();
                ProtoReader.NoteObject(dress, reader);
            }
            switch (field)
            {
                case 1:
                    dress.id = reader.ReadUInt32();
                    break;
                // Field numbers 2 and 3 have no case, so if present they pass through default into
                // extension data and are written back after the chips.
                case 4:
                {
                    List<Chip> chips = dress.chips ?? new List<Chip>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Read(Chip) stores every field as extension data, so a chip read here
                        // holds only its raw field bytes.
                        Chip chip = Read(default(Chip), reader);
                        ProtoReader.EndSubItem(token, reader);
                        chips.Add(chip);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    reader.AppendExtensionData(dress);
                    break;
            }
        }
        if (dress == null)
        {
            dress = new DressInfoMsg.Dress();
            ProtoReader.NoteObject(dress, reader);
        }
        return dress;
    }

    /// <summary>
    /// DressInfoReq has no declared fields, so only kept unknown data is written; a new request
    /// serializes to zero bytes.
    /// </summary>
    private static void Write(DressInfoReq req, ProtoWriter writer)
    {
        if (req.GetType() != typeof(DressInfoReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(DressInfoReq), req.GetType());
        }
        ProtoWriter.AppendExtensionData(req, writer);
    }

    private static DressInfoReq Read(DressInfoReq req, ProtoReader reader)
    {
        // Every field is unknown to this type, so each one goes into the extension data.
        while (reader.ReadFieldHeader() > 0)
        {
            if (req == null)
            {
                req = new DressInfoReq();
                ProtoReader.NoteObject(req, reader);
            }
            reader.AppendExtensionData(req);
        }
        if (req == null)
        {
            req = new DressInfoReq();
            ProtoReader.NoteObject(req, reader);
        }
        return req;
    }

    /// <summary>
    /// Each PItem is framed as its own length-delimited field 1 entry.
    /// </summary>
    private static void Write(DropItemMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(DropItemMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(DropItemMsg), msg.GetType());
        }
        // A null or empty list writes no field 1 at all, so the reader never enters its field 1
        // branch and leaves items as the new DropItemMsg has it.
        List<PItem> items = msg.items;
        if (items != null)
        {
            foreach (PItem item in items)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    private static DropItemMsg Read(DropItemMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new DropItemMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            // With only one known field, an if takes the place of a switch; anything else is kept
            // as extension data.
            if (field == 1)
            {
                // Appends to items, so reading into an existing DropItemMsg adds to the PItems it
                // already holds.
                List<PItem> items = msg.items ?? new List<PItem>();
                int fieldNumber = reader.FieldNumber;
                do
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Each PItem is built fresh from its own length frame, with id and pos left as
                    // a new PItem has them when their fields are absent.
                    PItem item = Read(default(PItem), reader);
                    ProtoReader.EndSubItem(token, reader);
                    items.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
            }
            else
            {
                reader.AppendExtensionData(msg);
            }
        }
        if (msg == null)
        {
            msg = new DropItemMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes fields 1 to 18 in ascending order. Scalars always go out, even when zero, while nick,
    /// avatar and curPos are skipped when null.
    /// </summary>
    private static void Write(EnterGameMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(EnterGameMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(EnterGameMsg), msg.GetType());
        }
        // Fields 1 to 15 have one-byte keys, 0x08 here; from field 16 on, the key needs two bytes.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.objId, writer);
        // The getter turns null into "", so this check always passes and field 2 is written even
        // for an empty nick.
        string nick = msg.nick;
        if (nick != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(nick, writer);
        }
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.career, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.level, writer);
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.exp, writer);
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.speed, writer);
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.ep, writer);
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.epmax, writer);
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.epcount, writer);
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.epcountmax, writer);
        ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.eptotal, writer);
        ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.viplevel, writer);
        ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.vipbadge_lv, writer);
        // One token variable serves both nested writes because each sub-item is closed before the
        // next one starts.
        SubItemToken token;
        PAvatar avatar = msg.avatar;
        // A null avatar is skipped even though the contract marks it required, so a receiver that
        // enforces required fields could reject the message.
        if (avatar != null)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
            token = ProtoWriter.StartSubItem(avatar, writer);
            Write(avatar, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // timeStamp is written with WriteInt64 to match its long type; a negative value takes ten
        // bytes.
        ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
        ProtoWriter.WriteInt64(msg.timeStamp, writer);
        // The key for field 16 is 16 << 3 = 128, which as a varint is the two bytes 0x80 0x01;
        // fields 17 and 18 likewise take two-byte keys.
        ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.sceneId, writer);
        // Same null rule as the avatar: with no curPos, field 17 is absent and the reader leaves
        // curPos as a new EnterGameMsg has it.
        PVector2 curPos = msg.curPos;
        if (curPos != null)
        {
            ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
            token = ProtoWriter.StartSubItem(curPos, writer);
            Write(curPos, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.vipreallevel, writer);
        // Unknown fields kept by Read(EnterGameMsg) come last, after field 18.
        ProtoWriter.AppendExtensionData(msg, writer);
    }
    /// <summary>
    /// Writes fields 1 to 12 in order as the counterpart of Read(DoPracticeMsg); the two Item lists
    /// go through the shared helper below.
    /// </summary>
    private static void Write(DoPracticeMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(DoPracticeMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(DoPracticeMsg), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.level_id, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.level_num, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.level_max, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.level_count, writer);
        // items goes out first as field 5 entries, then vipitems as field 6 entries; a null or
        // empty list contributes no bytes.
        Write(5, msg.items, writer);
        Write(6, msg.vipitems, writer);
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        // Fields 7 to 10 are signed. A gold of 300 takes two bytes, while a gold of -5 is
        // sign-extended to 64 bits and takes ten.
        ProtoWriter.WriteInt32(msg.gold, writer);
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.exp, writer);
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.gold_rate, writer);
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.exp_rate, writer);
        ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.index, writer);
        ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.max, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Takes the field number as a parameter so one loop serves both lists of DoPracticeMsg.Item,
    /// fields 5 and 6. Each element gets its own header and length frame, the non-packed layout
    /// that Read(DoPracticeMsg) expects.
    /// </summary>
    private static void Write(int field, List<DoPracticeMsg.Item> items, ProtoWriter writer)
    {
        if (items != null)
        {
            foreach (DoPracticeMsg.Item item in items)
            {
                ProtoWriter.WriteFieldHeader(field, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Mirror of Write(EnterGameMsg) for fields 1 to 18: scalars overwrite, and the two nested
    /// messages are read into the objects msg already holds.
    /// </summary>
    private static EnterGameMsg Read(EnterGameMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new EnterGameMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            // Declared once at switch level so cases 14 and 17 can both assign it without their
            // own braces.
            SubItemToken token;
            switch (field)
            {
                case 1:
                    msg.objId = reader.ReadUInt32();
                    break;
                case 2:
                    // ReadString decodes the length-delimited UTF-8 bytes that WriteString
                    // produced.
                    msg.nick = reader.ReadString();
                    break;
                case 3:
                    msg.career = reader.ReadUInt32();
                    break;
                case 4:
                    msg.level = reader.ReadUInt32();
                    break;
                case 5:
                    msg.exp = reader.ReadUInt32();
                    break;
                case 6:
                    msg.speed = reader.ReadUInt32();
                    break;
                case 7:
                    msg.ep = reader.ReadUInt32();
                    break;
                case 8:
                    msg.epmax = reader.ReadUInt32();
                    break;
                case 9:
                    msg.epcount = reader.ReadUInt32();
                    break;
                case 10:
                    msg.epcountmax = reader.ReadUInt32();
                    break;
                case 11:
                    msg.eptotal = reader.ReadUInt32();
                    break;
                case 12:
                    msg.viplevel = reader.ReadUInt32();
                    break;
                case 13:
                    msg.vipbadge_lv = reader.ReadUInt32();
                    break;
                case 14:
                    // Passing the current avatar instead of null means a second field 14 entry is
                    // read into the same PAvatar rather than replacing it.
                    token = ProtoReader.StartSubItem(reader);
                    msg.avatar = Read(msg.avatar, reader);
                    ProtoReader.EndSubItem(token, reader);
                    break;
                case 15:
                    // ReadInt64 mirrors the WriteInt64 used for timeStamp, so negative values come
                    // back unchanged.
                    msg.timeStamp = reader.ReadInt64();
                    break;
                case 16:
                    msg.sceneId = reader.ReadUInt32();
                    break;
                case 17:
                    token = ProtoReader.StartSubItem(reader);
                    msg.curPos = Read(msg.curPos, reader);
                    ProtoReader.EndSubItem(token, reader);
                    break;
                case 18:
                    msg.vipreallevel = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new EnterGameMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Chip has no known fields here: the writer emits only what Read(Chip) kept. A chip that is
    /// read and written again gives back its field data, and a new Chip writes zero bytes.
    /// </summary>
    private static void Write(Chip chip, ProtoWriter writer)
    {
        if (chip.GetType() != typeof(Chip))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Chip), chip.GetType());
        }
        ProtoWriter.AppendExtensionData(chip, writer);
    }

    /// <summary>
    /// Every header goes to extension data, as in Read(DressInfoReq); the loop ends at the end of
    /// the chip's length frame opened by StartSubItem in the caller.
    /// </summary>
    private static Chip Read(Chip chip, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            if (chip == null)
            {
                chip = new Chip();
                ProtoReader.NoteObject(chip, reader);
            }
            reader.AppendExtensionData(chip);
        }
        if (chip == null)
        {
            chip = new Chip();
            ProtoReader.NoteObject(chip, reader);
        }
        return chip;
    }

    /// <summary>
    /// Same scheme as Chip: only kept fields are written. An avatar built in code and never read
    /// therefore becomes a field 14 entry with just a key and a zero length.
    /// </summary>
    private static void Write(PAvatar avatar, ProtoWriter writer)
    {
        if (avatar.GetType() != typeof(PAvatar))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PAvatar), avatar.GetType());
        }
        ProtoWriter.AppendExtensionData(avatar, writer);
    }

    /// <summary>
    /// Stores each field of the avatar frame as extension data. Read(EnterGameMsg) passes the
    /// existing avatar, so repeated field 14 entries are stored on one object.
    /// </summary>
    private static PAvatar Read(PAvatar avatar, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            if (avatar == null)
            {
                avatar = new PAvatar();
                ProtoReader.NoteObject(avatar, reader);
            }
            reader.AppendExtensionData(avatar);
        }
        if (avatar == null)
        {
            avatar = new PAvatar();
            ProtoReader.NoteObject(avatar, reader);
        }
        return avatar;
    }

    /// <summary>
    /// x and y are floats written as four-byte little-endian Fixed32 values after keys 0x0D and
    /// 0x15. With no kept fields, a vector always takes ten bytes, zeros included.
    /// </summary>
    private static void Write(PVector2 pos, ProtoWriter writer)
    {
        if (pos.GetType() != typeof(PVector2))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PVector2), pos.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, writer);
        ProtoWriter.WriteSingle(pos.x, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
        ProtoWriter.WriteSingle(pos.y, writer);
        ProtoWriter.AppendExtensionData(pos, writer);
    }

    /// <summary>
    /// ReadSingle expects the Fixed32 wire type set by Write(PVector2); an absent field leaves that
    /// coordinate as the PVector2 already had it.
    /// </summary>
    private static PVector2 Read(PVector2 pos, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (pos == null)
            {
                pos = new PVector2();
                ProtoReader.NoteObject(pos, reader);
            }
            switch (field)
            {
                case 1:
                    pos.x = reader.ReadSingle();
                    break;
                case 2:
                    pos.y = reader.ReadSingle();
                    break;
                default:
                    reader.AppendExtensionData(pos);
                    break;
            }
        }
        if (pos == null)
        {
            pos = new PVector2();
            ProtoReader.NoteObject(pos, reader);
        }
        return pos;
    }

    /// <summary>
    /// item_id and num are always written; id is skipped when it is 0 and pos when it is null.
    /// </summary>
    private static void Write(PItem item, ProtoWriter writer)
    {
        if (item.GetType() != typeof(PItem))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PItem), item.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(item.item_id, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(item.num, writer);
        // A zero id writes nothing and saves two bytes; on read, an absent field 3 leaves id at
        // the value a new PItem starts with.
        if (item.id != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(item.id, writer);
        }
        PVector2 pos = item.pos;
        if (pos != null)
        {
            // Key (4 << 3) | 2 = 0x22, then the length frame for the position, which holds ten
            // bytes when the vector has no kept fields.
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(pos, writer);
            Write(pos, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(item, writer);
    }

    /// <summary>
    /// Mirror of Write(PItem): fields 1 and 3 are unsigned and field 2 is signed, matching the
    /// writer's calls.
    /// </summary>
    private static PItem Read(PItem item, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (item == null)
            {
                item = new PItem();
                ProtoReader.NoteObject(item, reader);
            }
            switch (field)
            {
                case 1:
                    item.item_id = reader.ReadUInt32();
                    break;
                case 2:
                    item.num = reader.ReadInt32();
                    break;
                case 3:
                    item.id = reader.ReadUInt32();
                    break;
                case 4:
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Passes the current pos, so a repeated field 4 merges coordinates into one
                    // PVector2, with the later x or y winning.
                    item.pos = Read(item.pos, reader);
                    ProtoReader.EndSubItem(token, reader);
                    break;
                default:
                    reader.AppendExtensionData(item);
                    break;
            }
        }
        if (item == null)
        {
            item = new PItem();
            ProtoReader.NoteObject(item, reader);
        }
        return item;
    }
}
