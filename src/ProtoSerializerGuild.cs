/*
 * Converts the guild request and response messages to and from the protobuf wire format through
 * protobuf-net's ProtoWriter and ProtoReader, with one Write/Read overload pair per message type
 * chosen by the parameter type. Write emits known fields in ascending field-number order and then
 * any retained unknown fields; Read accepts fields in any order and dispatches on the field number
 * until the current message ends. guild_member and guild_page_data are building blocks: the
 * list-bearing responses write and read them through their own pair inside length-prefixed
 * sub-items.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using SoulProtocol;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes op_type and value every time, even when they are zero, and writes text only when it
    /// is non-null. For example, op_type 5, value 0 and text null encode as tag 8 (field 1, varint)
    /// then 5, then tag 16 then 0, with no field 3.
    /// </summary>
    private static void Write(Guild_Operator_req msg, ProtoWriter writer)
    {
        // The exact-type check rejects a subclass of Guild_Operator_req instead of writing it with
        // only the base fields.
        if (msg.GetType() != typeof(Guild_Operator_req))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Guild_Operator_req), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.op_type, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.value, writer);
        // A null string has no wire form, so field 3 is left out entirely and the reader never
        // sees it.
        if (msg.text != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(msg.text, writer);
        }
        // Writes out again any unknown fields that an earlier Read kept, placing them after the
        // known ones so they survive a round trip.
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Fills msg, or a new instance when msg is null, from the current message. It stops when
    /// ReadFieldHeader returns 0 at the end. Fields may arrive in any order, and a scalar that
    /// appears twice keeps the last value.
    /// </summary>
    private static Guild_Operator_req Read(Guild_Operator_req msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The instance is created on the first field, so a msg supplied by the caller is
            // merged into rather than replaced. NoteObject registers the instance with the reader.
            if (msg == null)
            {
                msg = new Guild_Operator_req();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.op_type = reader.ReadInt32();
                    break;
                case 2:
                    msg.value = reader.ReadInt32();
                    break;
                case 3:
                    msg.text = reader.ReadString();
                    break;
                // Field numbers this code does not know are stored as extension data instead of
                // being dropped, so the matching Write can emit them again.
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        // A message with no fields at all still produces a fresh instance, so Read never returns
        // null.
        if (msg == null)
        {
            msg = new Guild_Operator_req();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes the three int32 fields op_type, role_id and value as varints under fields 1 to 3, all
    /// of them every time. There is no optional or nested field in this message.
    /// </summary>
    private static void Write(Guild_Mem_Operator_req msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(Guild_Mem_Operator_req))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Guild_Mem_Operator_req), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.op_type, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.role_id, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.value, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Reads op_type, role_id and value by field number. It follows the same lazy-create,
    /// extension-data and never-null rules as the other readers.
    /// </summary>
    private static Guild_Mem_Operator_req Read(Guild_Mem_Operator_req msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new Guild_Mem_Operator_req();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.op_type = reader.ReadInt32();
                    break;
                case 2:
                    msg.role_id = reader.ReadInt32();
                    break;
                case 3:
                    msg.value = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new Guild_Mem_Operator_req();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes one member record. role_id, level, fortune and battle_power are unsigned varints,
    /// jobs is a signed int32 and off_line_time is an int64, while role_name is written only when
    /// non-null. The same writer serves both lists in Guild_Mem_Info_rsp.
    /// </summary>
    private static void Write(guild_member msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(guild_member))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(guild_member), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.role_id, writer);
        if (msg.role_name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(msg.role_name, writer);
        }
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.jobs, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.level, writer);
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.fortune, writer);
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.battle_power, writer);
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt64(msg.off_line_time, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// For each field number, the ReadXxx call must match the width and sign the writer used. For
    /// example, reading off_line_time with ReadInt32 would reject or misread values outside the
    /// int32 range.
    /// </summary>
    private static guild_member Read(guild_member msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new guild_member();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.role_id = reader.ReadUInt32();
                    break;
                case 2:
                    msg.role_name = reader.ReadString();
                    break;
                case 3:
                    msg.jobs = reader.ReadInt32();
                    break;
                case 4:
                    msg.level = reader.ReadUInt32();
                    break;
                case 5:
                    msg.fortune = reader.ReadUInt32();
                    break;
                case 6:
                    msg.battle_power = reader.ReadUInt32();
                    break;
                case 7:
                    msg.off_line_time = reader.ReadInt64();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new guild_member();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes the twelve guild fields in order. Only guild_name (field 2) and guild_public_notice
    /// (field 12) are strings, and each is omitted when null. Field 12's header is (12 &lt;&lt; 3)
    /// | 2 = 98, which still fits in one byte, as do all headers up to field 15.
    /// </summary>
    private static void Write(Guild_Info_rsp msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(Guild_Info_rsp))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Guild_Info_rsp), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.guild_id, writer);
        if (msg.guild_name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(msg.guild_name, writer);
        }
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.guild_president_id, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.guild_auto_join, writer);
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.guild_rank_grade, writer);
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.guild_castle_lv, writer);
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.guild_mem_cur, writer);
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.guild_mem_max, writer);
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.guild_develop, writer);
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.guild_rank_point, writer);
        ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.guild_money, writer);
        if (msg.guild_public_notice != null)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
            ProtoWriter.WriteString(msg.guild_public_notice, writer);
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Each present field is assigned by its number. A field absent from the data keeps whatever
    /// value the instance already had, which is the new instance's starting value when msg was
    /// null.
    /// </summary>
    private static Guild_Info_rsp Read(Guild_Info_rsp msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new Guild_Info_rsp();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.guild_id = reader.ReadInt32();
                    break;
                case 2:
                    msg.guild_name = reader.ReadString();
                    break;
                case 3:
                    msg.guild_president_id = reader.ReadUInt32();
                    break;
                case 4:
                    msg.guild_auto_join = reader.ReadInt32();
                    break;
                case 5:
                    msg.guild_rank_grade = reader.ReadInt32();
                    break;
                case 6:
                    msg.guild_castle_lv = reader.ReadUInt32();
                    break;
                case 7:
                    msg.guild_mem_cur = reader.ReadUInt32();
                    break;
                case 8:
                    msg.guild_mem_max = reader.ReadUInt32();
                    break;
                case 9:
                    msg.guild_develop = reader.ReadUInt32();
                    break;
                case 10:
                    msg.guild_rank_point = reader.ReadUInt32();
                    break;
                case 11:
                    msg.guild_money = reader.ReadUInt32();
                    break;
                case 12:
                    msg.guild_public_notice = reader.ReadString();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new Guild_Info_rsp();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes two repeated guild_member lists that share a type and differ only by field number.
    /// All of list_mem goes out as field 1, then all of list_req_mem as field 2. Each element is a
    /// length-delimited sub-message (WireType.String), and no count is written.
    /// </summary>
    private static void Write(Guild_Mem_Info_rsp msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(Guild_Mem_Info_rsp))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Guild_Mem_Info_rsp), msg.GetType());
        }
        foreach (guild_member item in msg.list_mem)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // StartSubItem reserves the element's length prefix and EndSubItem fills it in after
            // the nested Write finishes, so each token must be closed for the same element it was
            // opened for.
            SubItemToken token = ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        foreach (guild_member item in msg.list_req_mem)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Elements may arrive interleaved, and each one goes into list_mem or list_req_mem by its
    /// field number alone. Entries are appended, so a supplied msg keeps its existing members and
    /// the new ones follow them in data order.
    /// </summary>
    private static Guild_Mem_Info_rsp Read(Guild_Mem_Info_rsp msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new Guild_Mem_Info_rsp();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                {
                    // StartSubItem limits the nested Read to this element's length, which makes
                    // the nested ReadFieldHeader return 0 at the element's end. Passing
                    // default(guild_member) gives every element its own new instance.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    msg.list_mem.Add(Read(default(guild_member), reader));
                    ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    msg.list_req_mem.Add(Read(default(guild_member), reader));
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
            msg = new Guild_Mem_Info_rsp();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes guild_id as an int32 and role_id and fortune_value as unsigned varints under fields 1
    /// to 3, all of them every time.
    /// </summary>
    private static void Write(Guild_Role_Info_rsp msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(Guild_Role_Info_rsp))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Guild_Role_Info_rsp), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.guild_id, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.role_id, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.fortune_value, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Reads the three fields back with the same signedness the writer used: ReadInt32 for guild_id
    /// and ReadUInt32 for role_id and fortune_value.
    /// </summary>
    private static Guild_Role_Info_rsp Read(Guild_Role_Info_rsp msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new Guild_Role_Info_rsp();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.guild_id = reader.ReadInt32();
                    break;
                case 2:
                    msg.role_id = reader.ReadUInt32();
                    break;
                case 3:
                    msg.fortune_value = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new Guild_Role_Info_rsp();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes one row of a guild page: guild_id, an optional guild_name, guild_rank_place and
    /// guild_rank_grade as int32, and guild_rank_point and mem_cur as unsigned. The
    /// Guild_Page_Info_rsp writer calls it once per list entry inside a sub-item.
    /// </summary>
    private static void Write(guild_page_data msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(guild_page_data))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(guild_page_data), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.guild_id, writer);
        if (msg.guild_name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(msg.guild_name, writer);
        }
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.guild_rank_place, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.guild_rank_grade, writer);
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.guild_rank_point, writer);
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.mem_cur, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Recognizes fields 1 to 6 only; anything else becomes extension data. Because the caller
    /// bounds the reader with StartSubItem, the loop ends at the row's end rather than at the end
    /// of the whole page message.
    /// </summary>
    private static guild_page_data Read(guild_page_data msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new guild_page_data();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.guild_id = reader.ReadInt32();
                    break;
                case 2:
                    msg.guild_name = reader.ReadString();
                    break;
                case 3:
                    msg.guild_rank_place = reader.ReadInt32();
                    break;
                case 4:
                    msg.guild_rank_grade = reader.ReadInt32();
                    break;
                case 5:
                    msg.guild_rank_point = reader.ReadUInt32();
                    break;
                case 6:
                    msg.mem_cur = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new guild_page_data();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes cur_page and max_page first, then one length-delimited guild_page_data sub-message
    /// per list entry, all under field 3. An empty list writes no field 3 at all.
    /// </summary>
    private static void Write(Guild_Page_Info_rsp msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(Guild_Page_Info_rsp))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Guild_Page_Info_rsp), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.cur_page, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.max_page, writer);
        foreach (guild_page_data item in msg.list)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            // The length prefix for this row is completed by EndSubItem, so the row's Write must
            // run between the two calls.
            SubItemToken token = ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Rebuilds the page. Rows are appended to list, so reading into a msg that already has rows
    /// adds to them instead of replacing them.
    /// </summary>
    private static Guild_Page_Info_rsp Read(Guild_Page_Info_rsp msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new Guild_Page_Info_rsp();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.cur_page = reader.ReadInt32();
                    break;
                case 2:
                    msg.max_page = reader.ReadInt32();
                    break;
                case 3:
                {
                    // Each field 3 occurrence is one complete row read within its own length
                    // bounds, and default(guild_page_data) makes every row a new instance.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    msg.list.Add(Read(default(guild_page_data), reader));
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
            msg = new Guild_Page_Info_rsp();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }
}
