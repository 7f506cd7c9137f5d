/*
 * Explicit protobuf-net read and write routines for three SoulProtocol messages, kept in a partial
 * TypeModel so the serializer can call them directly. Each Write rejects subclasses and emits the
 * known fields with their field numbers and wire types. It then replays any unknown fields kept on
 * the message. Each Read loops over field headers until the reader returns zero, creating the
 * target on the first field if none was passed in. Unrecognized fields are stored as extension
 * data, so they are written back unchanged.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using SoulProtocol;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    private static void Write(CreateNameReq msg, ProtoWriter writer)
    {
        // An exact type match is required; a derived type would carry fields this routine cannot
        // write, so it throws instead.
        if (msg.GetType() != typeof(CreateNameReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CreateNameReq), msg.GetType());
        }
        // career is written even when zero, so field 1 is always present on the wire.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.career, writer);
        // Fields that Read stored as extension data are appended last, so a round trip loses
        // nothing.
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    private static CreateNameReq Read(CreateNameReq msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The instance is created lazily and registered with NoteObject at once, so reference
            // tracking sees it before any field is assigned.
            if (msg == null)
            {
                msg = new CreateNameReq();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.career = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        // Empty input ends the loop immediately; a fresh default instance is still returned rather
        // than null.
        if (msg == null)
        {
            msg = new CreateNameReq();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    private static void Write(CreateNameMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(CreateNameMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CreateNameMsg), msg.GetType());
        }
        // A null name is skipped entirely, so field 1 is absent rather than sent as an empty
        // string.
        if (msg.name != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(msg.name, writer);
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    private static CreateNameMsg Read(CreateNameMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new CreateNameMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.name = reader.ReadString();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new CreateNameMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    private static void Write(ReNameReq msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(ReNameReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ReNameReq), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.roleId, writer);
        // roleId always goes out as field 1, but name is written only when it is not null.
        if (msg.name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(msg.name, writer);
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    private static ReNameReq Read(ReNameReq msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new ReNameReq();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.roleId = reader.ReadUInt32();
                    break;
                case 2:
                    msg.name = reader.ReadString();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new ReNameReq();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }
}
