/*
 * Converts the skill, rune and wing messages of SoulProtocol to and from the protobuf wire format,
 * with one static Write and one Read overload per message type. The static type of the first
 * argument picks the overload. Each Write first requires the object to be exactly the declared
 * type. It then emits the known fields in ascending field-number order and finally writes back any
 * unknown fields kept from an earlier read. Each Read loops over field headers until the current
 * message or sub-item ends, creates its target lazily and sends unrecognised fields to extension
 * data. Nested messages are framed by StartSubItem/EndSubItem pairs around a call to the inner
 * type's own overload.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using SoulProtocol;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Carries no known fields, so the only output is whatever unknown fields were kept on the
    /// object when it was read.
    /// </summary>
    private static void Write(RoleSkillInfoReq msg, ProtoWriter writer)
    {
        // This is an exact type comparison, not an is-check, so an instance of a derived class is
        // rejected rather than written with only the base members.
        if (msg.GetType() != typeof(RoleSkillInfoReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RoleSkillInfoReq), msg.GetType());
        }
        // Writes back fields that were not recognised when this object was read, so a message
        // passed through unchanged keeps them.
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Every field number that arrives is unknown here, so each one goes straight into extension
    /// data.
    /// </summary>
    private static RoleSkillInfoReq Read(RoleSkillInfoReq msg, ProtoReader reader)
    {
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop; an empty body skips the loop entirely.
        while (reader.ReadFieldHeader() > 0)
        {
            // Created only when a field actually arrives, so a caller-supplied instance is filled
            // in place and a null one is allocated on demand.
            if (msg == null)
            {
                msg = new RoleSkillInfoReq();
                // The new object is registered with the reader immediately after creation, before
                // any field value is stored on it.
                ProtoReader.NoteObject(msg, reader);
            }
            reader.AppendExtensionData(msg);
        }
        // Covers an empty body: with no field headers the loop never ran, and this branch makes
        // the method return a new empty request instead of null.
        if (msg == null)
        {
            msg = new RoleSkillInfoReq();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Emits skillId, stageId and level as varint fields 1 to 3, always, even when a value is zero.
    /// For example, skillId 300 becomes tag byte 0x08 ((1 &lt;&lt; 3) | 0), followed by the varint
    /// bytes 0xAC 0x02.
    /// </summary>
    private static void Write(RoleActiveSkillInfo msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(RoleActiveSkillInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RoleActiveSkillInfo), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.skillId, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.stageId, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.level, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Fields may arrive in any order. Each known number overwrites its property, so if a field
    /// repeats, the last value wins.
    /// </summary>
    private static RoleActiveSkillInfo Read(RoleActiveSkillInfo msg, ProtoReader reader)
    {
        int field;
        // The assignment inside the condition keeps the field number for the switch below, and a
        // result of 0 stops the loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new RoleActiveSkillInfo();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.skillId = reader.ReadUInt32();
                    break;
                case 2:
                    msg.stageId = reader.ReadUInt32();
                    break;
                case 3:
                    msg.level = reader.ReadUInt32();
                    break;
                // Unknown numbers are kept rather than dropped, so a later Write of the same
                // object emits them again after the known fields.
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        // Reached only when the body held no fields at all; it returns an instance whose three
        // values keep their constructed defaults.
        if (msg == null)
        {
            msg = new RoleActiveSkillInfo();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes id and level as unsigned varint fields 1 and 2, then any kept unknown fields.
    /// </summary>
    private static void Write(RoleCellSkillInfo msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(RoleCellSkillInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RoleCellSkillInfo), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.id, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.level, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Same lazy-creation pattern as the other readers; only fields 1 and 2 are mapped to
    /// properties, and everything else goes to extension data.
    /// </summary>
    private static RoleCellSkillInfo Read(RoleCellSkillInfo msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new RoleCellSkillInfo();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.id = reader.ReadUInt32();
                    break;
                case 2:
                    msg.level = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new RoleCellSkillInfo();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes slot and skillId as fields 1 and 2. RoleSkillEquipReq below uses the same known-field
    /// layout, so a body written by either can be read by the other.
    /// </summary>
    private static void Write(RoleSkillEquip msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(RoleSkillEquip))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RoleSkillEquip), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.slot, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.skillId, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Reads slot and skillId; the last occurrence of each wins.
    /// </summary>
    private static RoleSkillEquip Read(RoleSkillEquip msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new RoleSkillEquip();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.slot = reader.ReadUInt32();
                    break;
                case 2:
                    msg.skillId = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new RoleSkillEquip();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes the three repeated lists unpacked, so each element gets its own tag and a
    /// length-prefixed sub-message. exLv sits between the first and second list as field 2. A list
    /// with no elements emits nothing for its field number.
    /// </summary>
    private static void Write(RoleSkillInfoRsp msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(RoleSkillInfoRsp))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RoleSkillInfoRsp), msg.GetType());
        }
        // The tag for field 1 with the length-delimited wire type is (1 << 3) | 2 = 0x0A. The same
        // rule gives 0x1A for cells (field 3) and 0x22 for equips (field 4).
        foreach (RoleActiveSkillInfo item in msg.actives)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // StartSubItem opens a length-delimited region and the inner Write fills it.
            // EndSubItem with the same token then settles its length, so these three calls must
            // stay paired and in this order.
            SubItemToken token = ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // exLv is written unconditionally, so a value of zero still costs a tag byte and one value
        // byte.
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.exLv, writer);
        foreach (RoleCellSkillInfo item in msg.cells)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        foreach (RoleSkillEquip item in msg.equips)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Each occurrence of field 1, 3 or 4 adds one element, so list order follows wire order and
    /// repeated entries stay separate; exLv takes the last value seen. The lists are appended to,
    /// so an instance passed in keeps any entries it already had.
    /// </summary>
    private static RoleSkillInfoRsp Read(RoleSkillInfoRsp msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new RoleSkillInfoRsp();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                {
                    // Limits the reader to the sub-message's length, so the inner Read sees the
                    // end of that length as its own end of message.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // default(RoleActiveSkillInfo) is a typed null. It selects the matching Read
                    // overload and makes it allocate a fresh element for each occurrence.
                    msg.actives.Add(Read(default(RoleActiveSkillInfo), reader));
                    // Closes the sub-item opened above with its token, so the loop continues with
                    // the outer message's next field.
                    ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 2:
                    msg.exLv = reader.ReadUInt32();
                    break;
                case 3:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Same framing as field 1, with a fresh RoleCellSkillInfo appended per
                    // occurrence.
                    msg.cells.Add(Read(default(RoleCellSkillInfo), reader));
                    ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 4:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Same framing again, appending one RoleSkillEquip per occurrence of field 4.
                    msg.equips.Add(Read(default(RoleSkillEquip), reader));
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
            msg = new RoleSkillInfoRsp();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes all five values as unsigned varint fields 1 to 5. RoleSkillUpgradeRsp uses the same
    /// numbers 1 to 4 for the same names, so the layouts differ only by spirit at field 5.
    /// </summary>
    private static void Write(RoleSkillUpgradeReq msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(RoleSkillUpgradeReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RoleSkillUpgradeReq), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.type, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.skillId, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.stageId, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.level, writer);
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.spirit, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Maps fields 1 to 5 onto type, skillId, stageId, level and spirit; repeated numbers overwrite
    /// earlier values.
    /// </summary>
    private static RoleSkillUpgradeReq Read(RoleSkillUpgradeReq msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new RoleSkillUpgradeReq();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.type = reader.ReadUInt32();
                    break;
                case 2:
                    msg.skillId = reader.ReadUInt32();
                    break;
                case 3:
                    msg.stageId = reader.ReadUInt32();
                    break;
                case 4:
                    msg.level = reader.ReadUInt32();
                    break;
                case 5:
                    msg.spirit = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new RoleSkillUpgradeReq();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes type, skillId, stageId and level as varint fields 1 to 4, all of them even when zero.
    /// </summary>
    private static void Write(RoleSkillUpgradeRsp msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(RoleSkillUpgradeRsp))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RoleSkillUpgradeRsp), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.type, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.skillId, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.stageId, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.level, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// A field 5 arriving here is not mapped and ends up in extension data, so it is written back
    /// unchanged on the next Write.
    /// </summary>
    private static RoleSkillUpgradeRsp Read(RoleSkillUpgradeRsp msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new RoleSkillUpgradeRsp();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.type = reader.ReadUInt32();
                    break;
                case 2:
                    msg.skillId = reader.ReadUInt32();
                    break;
                case 3:
                    msg.stageId = reader.ReadUInt32();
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
            msg = new RoleSkillUpgradeRsp();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes slot and skillId as varint fields 1 and 2, matching the RoleSkillEquip entries inside
    /// RoleSkillInfoRsp.
    /// </summary>
    private static void Write(RoleSkillEquipReq msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(RoleSkillEquipReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RoleSkillEquipReq), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.slot, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.skillId, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Reads slot and skillId; any other number is kept as extension data.
    /// </summary>
    private static RoleSkillEquipReq Read(RoleSkillEquipReq msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new RoleSkillEquipReq();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.slot = reader.ReadUInt32();
                    break;
                case 2:
                    msg.skillId = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new RoleSkillEquipReq();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Another request with no known fields: the body consists only of kept unknown fields.
    /// </summary>
    private static void Write(RuneListReq msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(RuneListReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RuneListReq), msg.GetType());
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Every arriving field goes to extension data; an empty body still yields a non-null request
    /// through the final check.
    /// </summary>
    private static RuneListReq Read(RuneListReq msg, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            if (msg == null)
            {
                msg = new RuneListReq();
                ProtoReader.NoteObject(msg, reader);
            }
            reader.AppendExtensionData(msg);
        }
        if (msg == null)
        {
            msg = new RuneListReq();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Each rune is written as its own field-1 varint through WriteInt32. In standard protobuf
    /// encoding a negative int32 is sign-extended and takes ten bytes, while small non-negative
    /// values take one or two.
    /// </summary>
    private static void Write(RuneListMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(RuneListMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RuneListMsg), msg.GetType());
        }
        foreach (int value in msg.runes)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value, writer);
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Each field-1 header yields one ReadInt32 appended to runes, so the list keeps wire order and
    /// duplicate values.
    /// </summary>
    private static RuneListMsg Read(RuneListMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new RuneListMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.runes.Add(reader.ReadInt32());
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new RuneListMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Writes seven unsigned varints as fields 1 to 7 in declaration order; all are emitted even
    /// when zero.
    /// </summary>
    private static void Write(WingGetMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(WingGetMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WingGetMsg), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.stage, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.level, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.exp, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.showPro, writer);
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.times, writer);
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.days, writer);
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.select, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Seven scalar fields, each overwritten by its latest occurrence; numbers above 7 go to
    /// extension data.
    /// </summary>
    private static WingGetMsg Read(WingGetMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new WingGetMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.stage = reader.ReadUInt32();
                    break;
                case 2:
                    msg.level = reader.ReadUInt32();
                    break;
                case 3:
                    msg.exp = reader.ReadUInt32();
                    break;
                case 4:
                    msg.showPro = reader.ReadUInt32();
                    break;
                case 5:
                    msg.times = reader.ReadUInt32();
                    break;
                case 6:
                    msg.days = reader.ReadUInt32();
                    break;
                case 7:
                    msg.select = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new WingGetMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// times is written as unsigned but kind goes through WriteInt32, so field 2 must be read with
    /// ReadInt32 to keep a negative value's sign.
    /// </summary>
    private static void Write(WingUpLevelReq msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(WingUpLevelReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WingUpLevelReq), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.times, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.kind, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Reads times as unsigned field 1 and kind as signed field 2, matching the writer above.
    /// </summary>
    private static WingUpLevelReq Read(WingUpLevelReq msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new WingUpLevelReq();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.times = reader.ReadUInt32();
                    break;
                case 2:
                    msg.kind = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new WingUpLevelReq();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Each result is written as its own field-1 varint. wing is optional: unlike the scalar fields
    /// in this file, it is left out entirely when null.
    /// </summary>
    private static void Write(WingUpLevelMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(WingUpLevelMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WingUpLevelMsg), msg.GetType());
        }
        foreach (uint value in msg.results)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(value, writer);
        }
        // A null wing writes no field 2, so on reading the property is left as the target object
        // had it.
        if (msg.wing != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            // Write(msg.wing, writer) goes to the overload for the wing property's type and places
            // that message's fields inside this length-delimited block.
            SubItemToken token = ProtoWriter.StartSubItem(msg.wing, writer);
            Write(msg.wing, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Each field-1 value is appended to results. Field 2 is read into the existing wing, so a
    /// second occurrence fills the same object instead of replacing it.
    /// </summary>
    private static WingUpLevelMsg Read(WingUpLevelMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new WingUpLevelMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.results.Add(reader.ReadUInt32());
                    break;
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Passing msg.wing rather than a typed null lets the inner Read fill the
                    // existing object; if it is still null, that Read creates one.
                    msg.wing = Read(msg.wing, reader);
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
            msg = new WingUpLevelMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Same layout as WingUpLevelReq: times as unsigned field 1, kind as signed field 2.
    /// </summary>
    private static void Write(WingUpStageReq msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(WingUpStageReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WingUpStageReq), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.times, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.kind, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Reads the same two fields as the level request; kind is read signed to match WriteInt32.
    /// </summary>
    private static WingUpStageReq Read(WingUpStageReq msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new WingUpStageReq();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.times = reader.ReadUInt32();
                    break;
                case 2:
                    msg.kind = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new WingUpStageReq();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Matches WingUpLevelMsg field for field: repeated results as field 1 and an optional nested
    /// wing as field 2.
    /// </summary>
    private static void Write(WingUpStageMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(WingUpStageMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WingUpStageMsg), msg.GetType());
        }
        foreach (uint value in msg.results)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(value, writer);
        }
        if (msg.wing != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(msg.wing, writer);
            Write(msg.wing, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Appends results and fills wing in place, the same way as the level-up reader.
    /// </summary>
    private static WingUpStageMsg Read(WingUpStageMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new WingUpStageMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.results.Add(reader.ReadUInt32());
                    break;
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Reuses any wing already present, so repeated field-2 blocks build up one
                    // object.
                    msg.wing = Read(msg.wing, reader);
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
            msg = new WingUpStageMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Sends only the stage number, as unsigned varint field 1.
    /// </summary>
    private static void Write(WingSelectReq msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(WingSelectReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(WingSelectReq), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.stage, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Reads stage from field 1; other numbers are kept as extension data, and an empty body still
    /// returns a new request.
    /// </summary>
    private static WingSelectReq Read(WingSelectReq msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new WingSelectReq();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.stage = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new WingSelectReq();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }
}
