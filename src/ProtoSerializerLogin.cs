/*
 * Converts the heartbeat, authentication, role-entry, economy and package messages to and from the
 * protobuf wire format with protobuf-net, using one Write/Read overload pair per type. Writers
 * emit known fields in ascending number order and then any retained unknown fields. Readers loop
 * over field headers until the current message ends and create the instance on first need, so they
 * never return null. AuthMsg nests AuthMsg.RoleList elements and PackageInfoMsg nests PItem
 * elements, each as a length-delimited sub-message read through its own overload within a
 * StartSubItem/EndSubItem bracket.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using SoulProtocol;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// HeartBeatReq has no known fields, so only extension data is written. An instance without any
    /// extension data encodes as zero bytes.
    /// </summary>
    private static void Write(HeartBeatReq msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(HeartBeatReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(HeartBeatReq), msg.GetType());
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// With no known fields, every field header is treated as unknown and kept as extension data.
    /// The loop still has to run so the reader consumes the whole message.
    /// </summary>
    private static HeartBeatReq Read(HeartBeatReq msg, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            if (msg == null)
            {
                msg = new HeartBeatReq();
                ProtoReader.NoteObject(msg, reader);
            }
            reader.AppendExtensionData(msg);
        }
        if (msg == null)
        {
            msg = new HeartBeatReq();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes time as an int64 varint under field 1. For example, time 300 encodes as tag 8
    /// followed by the two bytes AC 02.
    /// </summary>
    private static void Write(HeartBeatMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(HeartBeatMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(HeartBeatMsg), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt64(msg.time, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Reads time with ReadInt64 to match the writer's width, so values beyond the int32 range come
    /// back intact.
    /// </summary>
    private static HeartBeatMsg Read(HeartBeatMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new HeartBeatMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.time = reader.ReadInt64();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new HeartBeatMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes uid and token as strings, each left out when null, and always writes serverId as an
    /// int32. With both strings null, the output contains only field 3.
    /// </summary>
    private static void Write(AuthReq msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(AuthReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(AuthReq), msg.GetType());
        }
        // A null string cannot be written, so the field is skipped. The reader cannot tell a null
        // uid from an absent one.
        if (msg.uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(msg.uid, writer);
        }
        if (msg.token != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(msg.token, writer);
        }
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.serverId, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// A uid or token that is missing from the data leaves the property as the instance already had
    /// it, since only present fields are assigned.
    /// </summary>
    private static AuthReq Read(AuthReq msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new AuthReq();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.uid = reader.ReadString();
                    break;
                case 2:
                    msg.token = reader.ReadString();
                    break;
                case 3:
                    msg.serverId = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new AuthReq();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes each entry of roles as its own length-delimited field 1 sub-message, in list order.
    /// No count is written: the number of field 1 occurrences is the count.
    /// </summary>
    private static void Write(AuthMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(AuthMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(AuthMsg), msg.GetType());
        }
        foreach (AuthMsg.RoleList item in msg.roles)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // The RoleList writer runs between StartSubItem and EndSubItem so that its bytes are
            // measured into this element's length prefix.
            SubItemToken token = ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Each field 1 occurrence adds one RoleList, read within that element's bounds. Entries are
    /// appended, so list order is kept and a supplied msg keeps the roles it already had.
    /// </summary>
    private static AuthMsg Read(AuthMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new AuthMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                {
                    // Passing default(AuthMsg.RoleList) makes the RoleList reader create a new
                    // instance for each element.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    msg.roles.Add(Read(default(AuthMsg.RoleList), reader));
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
            msg = new AuthMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes id, career and level as unsigned varints and nick only when it is non-null. When
    /// called from the AuthMsg writer, all of these bytes count toward that element's length
    /// prefix.
    /// </summary>
    private static void Write(AuthMsg.RoleList msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(AuthMsg.RoleList))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(AuthMsg.RoleList), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.id, writer);
        if (msg.nick != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(msg.nick, writer);
        }
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.career, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.level, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Reads until the end of this sub-item rather than the end of the whole AuthMsg, because the
    /// caller bounded the reader with StartSubItem. Unknown fields inside an element stay with that
    /// element.
    /// </summary>
    private static AuthMsg.RoleList Read(AuthMsg.RoleList msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new AuthMsg.RoleList();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.id = reader.ReadUInt32();
                    break;
                case 2:
                    msg.nick = reader.ReadString();
                    break;
                case 3:
                    msg.career = reader.ReadUInt32();
                    break;
                case 4:
                    msg.level = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new AuthMsg.RoleList();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes roleId as an unsigned varint under field 1 every time, including when it is 0.
    /// </summary>
    private static void Write(EnterGameReq msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(EnterGameReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(EnterGameReq), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.roleId, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Reads roleId with ReadUInt32, matching the writer. An empty message yields a new instance
    /// with roleId at its starting value.
    /// </summary>
    private static EnterGameReq Read(EnterGameReq msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new EnterGameReq();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.roleId = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new EnterGameReq();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes gold, diamond and credit as unsigned varints under fields 1 to 3. Values up to 127
    /// take one byte after each tag; gold 1000, for example, takes two bytes (E8 07).
    /// </summary>
    private static void Write(UpEconomyMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(UpEconomyMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(UpEconomyMsg), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.gold, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.diamond, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.credit, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Reads the three amounts with ReadUInt32, matching the writer, so values above int.MaxValue
    /// are not read as negative.
    /// </summary>
    private static UpEconomyMsg Read(UpEconomyMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new UpEconomyMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.gold = reader.ReadUInt32();
                    break;
                case 2:
                    msg.diamond = reader.ReadUInt32();
                    break;
                case 3:
                    msg.credit = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new UpEconomyMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes each PItem in items as a length-delimited field 1 sub-message, using the PItem
    /// overload of Write between StartSubItem and EndSubItem.
    /// </summary>
    private static void Write(PackageInfoMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(PackageInfoMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PackageInfoMsg), msg.GetType());
        }
        foreach (PItem item in msg.items)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Appends one PItem per field 1 occurrence, so the order of items follows the data. Passing
    /// default(PItem) means the element reader starts without an existing instance each time.
    /// </summary>
    private static PackageInfoMsg Read(PackageInfoMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new PackageInfoMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    msg.items.Add(Read(default(PItem), reader));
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
            msg = new PackageInfoMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }
}
