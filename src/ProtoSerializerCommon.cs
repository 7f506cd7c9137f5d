/*
 * Reads and writes the shared message types ErrorMsg, NotifyMsg, GetItemInfo and GetItemMsg as
 * part of the ProtoSerializer type model. Each Write rejects derived types, then emits each field
 * as a numbered header followed by its value, skipping defaults wherever the code checks for them.
 * It finishes by appending any unknown fields kept from an earlier read. Each Read loops over
 * field headers until the current message ends, creates the object on the first field, and keeps
 * unknown fields as extension data. If no fields were present, it creates an empty object.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using SoulProtocol;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    private static void Write(ErrorMsg msg, ProtoWriter writer)
    {
        // Only the exact type is written; a derived instance throws.
        if (msg.GetType() != typeof(ErrorMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ErrorMsg), msg.GetType());
        }
        string errorStr = msg.errorStr;
        // Null and empty strings are both left out of the output.
        if (errorStr != null && errorStr != "")
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(errorStr, writer);
        }
        // Zero is left out, because it matches the protobuf default.
        if (msg.errorNo != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(msg.errorNo, writer);
        }
        // Writes back the unknown fields captured by an earlier Read, so a round trip keeps them.
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// A non-null msg is filled in place, so fields absent from the data keep their previous
    /// values.
    /// </summary>
    private static ErrorMsg Read(ErrorMsg msg, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the message or sub-message, which ends the loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new ErrorMsg();
                // NoteObject registers the new object with the reader for its reference tracking.
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.errorStr = reader.ReadString();
                    break;
                case 2:
                    msg.errorNo = reader.ReadInt32();
                    break;
                default:
                    // Unknown fields are stored as extension data instead of being dropped.
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        // A message with no fields still yields a new instance, so Read never returns null.
        if (msg == null)
        {
            msg = new ErrorMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    private static void Write(NotifyMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(NotifyMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(NotifyMsg), msg.GetType());
        }
        string text = msg.msg;
        // Unlike errorStr, an empty string is still written here; only null is skipped.
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    private static NotifyMsg Read(NotifyMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new NotifyMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            // Field 1 is the only known field; every other field goes to extension data.
            if (field == 1)
            {
                msg.msg = reader.ReadString();
            }
            else
            {
                reader.AppendExtensionData(msg);
            }
        }
        if (msg == null)
        {
            msg = new NotifyMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    private static void Write(GetItemInfo info, ProtoWriter writer)
    {
        if (info.GetType() != typeof(GetItemInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GetItemInfo), info.GetType());
        }
        // Both fields are always written, even when they are zero.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(info.itemid, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(info.itemnum, writer);
        ProtoWriter.AppendExtensionData(info, writer);
    }

    private static GetItemInfo Read(GetItemInfo info, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (info == null)
            {
                info = new GetItemInfo();
                ProtoReader.NoteObject(info, reader);
            }
            switch (field)
            {
                case 1:
                    info.itemid = reader.ReadUInt32();
                    break;
                case 2:
                    info.itemnum = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(info);
                    break;
            }
        }
        if (info == null)
        {
            info = new GetItemInfo();
            ProtoReader.NoteObject(info, reader);
        }
        return info;
    }

    private static void Write(GetItemMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(GetItemMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GetItemMsg), msg.GetType());
        }
        // Fields 1 to 8 are each written only when nonzero.
        WriteOptional(1, msg.gold, writer);
        WriteOptional(2, msg.diamond, writer);
        WriteOptional(3, msg.exp, writer);
        WriteOptional(4, msg.ep, writer);
        WriteOptional(5, msg.credit, writer);
        WriteOptional(6, msg.starsoul, writer);
        WriteOptional(7, msg.commonticket, writer);
        WriteOptional(8, msg.mindticket, writer);
        List<GetItemInfo> items = msg.items;
        if (items != null)
        {
            foreach (GetItemInfo item in items)
            {
                // Each item is its own length-delimited field 9 entry; StartSubItem and EndSubItem
                // wrap its bytes with the length prefix.
                ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Writes a uint as a varint field only when it is nonzero, so gold 0 is skipped and gold 150
    /// is written as field 1.
    /// </summary>
    private static void WriteOptional(int field, uint value, ProtoWriter writer)
    {
        if (value != 0)
        {
            ProtoWriter.WriteFieldHeader(field, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(value, writer);
        }
    }

    private static GetItemMsg Read(GetItemMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new GetItemMsg();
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
                    msg.exp = reader.ReadUInt32();
                    break;
                case 4:
                    msg.ep = reader.ReadUInt32();
                    break;
                case 5:
                    msg.credit = reader.ReadUInt32();
                    break;
                case 6:
                    msg.starsoul = reader.ReadUInt32();
                    break;
                case 7:
                    msg.commonticket = reader.ReadUInt32();
                    break;
                case 8:
                    msg.mindticket = reader.ReadUInt32();
                    break;
                case 9:
                {
                    // Items are added to the existing list, which Read never creates, so msg.items
                    // must already be non-null.
                    List<GetItemInfo> items = msg.items;
                    // The field number is saved so that consecutive entries of the repeated field
                    // are read together in this loop.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // default(GetItemInfo) is null, so the nested Read builds a new item.
                        items.Add(Read(default(GetItemInfo), reader));
                        ProtoReader.EndSubItem(token, reader);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new GetItemMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }
}
