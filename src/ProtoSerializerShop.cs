/*
 * Encode and decode routines for the message types ShopGetReq through VipUpdateMsg.Reward, written
 * as further overloads on the shared ProtoSerializer partial class and following the same pattern
 * as its other pairs. Each Write rejects subclasses, writes fields in ascending number order,
 * always emits numeric and boolean fields, skips only null strings, and then appends retained
 * unknown fields. Each Read consumes field headers until none remain, creating the object on the
 * first field, or at the end if nothing arrived. ShopGetMsg carries a repeated, length-delimited
 * list of ShopGetMsg.PShopItem, so its routines call the PShopItem pair inside sub-item tokens.
 * VipUpdateMsg.Reward has no known fields and round-trips purely as extension data.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using SoulProtocol;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// shop_id goes through WriteUInt32, so values up to 4294967295 fit and never take the ten-byte
    /// form a negative WriteInt32 value would. Example: shop_id 300 encodes as 08 AC 02, because
    /// 300 needs two seven-bit varint groups.
    /// </summary>
    private static void Write(ShopGetReq msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(ShopGetReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ShopGetReq), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // The same value written with WriteUInt32 here must be read back with ReadUInt32, as the
        // Read below does. Mixing signed and unsigned readers changes how values above 2147483647
        // are interpreted.
        ProtoWriter.WriteUInt32(msg.shop_id, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Same lazy-create loop as the other Read overloads. A zero-length input returns a new
    /// ShopGetReq with no field assigned by this method.
    /// </summary>
    private static ShopGetReq Read(ShopGetReq msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // Creation waits until a header has been read, so NoteObject registers the instance
            // before any member is set and only when the input is non-empty.
            if (msg == null)
            {
                msg = new ShopGetReq();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.shop_id = reader.ReadUInt32();
                    break;
                default:
                    // Unknown field numbers are preserved on msg rather than skipped, so a later
                    // Write carries them forward.
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new ShopGetReq();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// shop_id is written first, then each element of items as a separate field 2 record with its
    /// own length prefix. An empty items collection adds no bytes for field 2.
    /// </summary>
    private static void Write(ShopGetMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(ShopGetMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ShopGetMsg), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.shop_id, writer);
        foreach (ShopGetMsg.PShopItem item in msg.items)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            // The token returned here ties this entry's reserved length prefix to the EndSubItem
            // call two lines below. Skipping EndSubItem would leave the prefix unfilled and the
            // output unreadable.
            SubItemToken token = ProtoWriter.StartSubItem(item, writer);
            // Resolves to the ShopGetMsg.PShopItem overload. Entries are written in the
            // collection's enumeration order, which Read restores by appending.
            Write(item, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    private static ShopGetMsg Read(ShopGetMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new ShopGetMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.shop_id = reader.ReadUInt32();
                    break;
                case 2:
                {
                    // StartSubItem confines the nested Read to this entry's bytes, so its header
                    // loop ends at the entry boundary instead of consuming the rest of ShopGetMsg.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // default passes null, so the nested Read always creates a new PShopItem.
                    // Adding to items means a reused ShopGetMsg accumulates entries across reads.
                    msg.items.Add(Read(default(ShopGetMsg.PShopItem), reader));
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
            msg = new ShopGetMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// All fifteen fields are always written. discount and priceNum use WireType.Fixed32 with
    /// WriteSingle, which takes exactly four bytes whatever the value. Example: discount 0.5 adds
    /// header 1D then 00 00 00 3F, the little-endian IEEE single.
    /// </summary>
    private static void Write(ShopGetMsg.PShopItem msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(ShopGetMsg.PShopItem))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ShopGetMsg.PShopItem), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.id, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.index, writer);
        // The header's wire type and the writer must agree. Fixed32 declares a four-byte payload,
        // and WriteSingle is what writes four bytes.
        ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
        ProtoWriter.WriteSingle(msg.discount, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.itemId, writer);
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.itemType, writer);
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.onceEx, writer);
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.onceNum, writer);
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.limit, writer);
        ProtoWriter.WriteFieldHeader(9, WireType.Fixed32, writer);
        ProtoWriter.WriteSingle(msg.priceNum, writer);
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.priceType, writer);
        ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.tag, writer);
        ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.vip, writer);
        ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.nextVip, writer);
        ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.nextLimit, writer);
        // Field 15 is the last number whose header fits in one byte: 15 shifted left three bits
        // gives 120, or 0x78. A field 16 would need a two-byte header.
        ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.resetDay, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Field numbers map one-to-one with the Write above. Members missing from the input keep the
    /// values msg already held, and unknown numbers become extension data.
    /// </summary>
    private static ShopGetMsg.PShopItem Read(ShopGetMsg.PShopItem msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new ShopGetMsg.PShopItem();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.id = reader.ReadUInt32();
                    break;
                case 2:
                    msg.index = reader.ReadUInt32();
                    break;
                case 3:
                    // ReadSingle pairs with the Fixed32 header written for field 3. Field 9,
                    // priceNum, is read the same way.
                    msg.discount = reader.ReadSingle();
                    break;
                case 4:
                    msg.itemId = reader.ReadUInt32();
                    break;
                case 5:
                    msg.itemType = reader.ReadInt32();
                    break;
                case 6:
                    msg.onceEx = reader.ReadInt32();
                    break;
                case 7:
                    msg.onceNum = reader.ReadInt32();
                    break;
                case 8:
                    msg.limit = reader.ReadInt32();
                    break;
                case 9:
                    msg.priceNum = reader.ReadSingle();
                    break;
                case 10:
                    // priceType and tag are unsigned on both sides, matching WriteUInt32 in the
                    // Write above.
                    msg.priceType = reader.ReadUInt32();
                    break;
                case 11:
                    msg.tag = reader.ReadUInt32();
                    break;
                case 12:
                    msg.vip = reader.ReadInt32();
                    break;
                case 13:
                    msg.nextVip = reader.ReadInt32();
                    break;
                case 14:
                    msg.nextLimit = reader.ReadInt32();
                    break;
                case 15:
                    msg.resetDay = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new ShopGetMsg.PShopItem();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// id and num are both written as unsigned varints and always present. Example: id 1 and num 2
    /// encode as 08 01 10 02.
    /// </summary>
    private static void Write(ShopBuyReq msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(ShopBuyReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ShopBuyReq), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.id, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.num, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Reads id and num in whatever order they arrive. A repeated field number overwrites the
    /// earlier value.
    /// </summary>
    private static ShopBuyReq Read(ShopBuyReq msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new ShopBuyReq();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.id = reader.ReadUInt32();
                    break;
                case 2:
                    msg.num = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new ShopBuyReq();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// ret is signed. Example: ret -1 encodes as 08 followed by nine FF bytes and a final 01, ten
    /// value bytes in all.
    /// </summary>
    private static void Write(ShopBuyMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(ShopBuyMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ShopBuyMsg), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.ret, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// An input that carries only unknown fields still produces a ShopBuyMsg, with those fields
    /// kept as extension data and ret left unassigned by this method.
    /// </summary>
    private static ShopBuyMsg Read(ShopBuyMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new ShopBuyMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.ret = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new ShopBuyMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// A signed ret is followed by three unsigned counters, cost, times and gold, and all four are
    /// always written.
    /// </summary>
    private static void Write(BuyGoldMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(BuyGoldMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(BuyGoldMsg), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.ret, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.cost, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.times, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.gold, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Each case uses the reader matching the writer above: ReadInt32 for ret and ReadUInt32 for
    /// the three counters.
    /// </summary>
    private static BuyGoldMsg Read(BuyGoldMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new BuyGoldMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.ret = reader.ReadInt32();
                    break;
                case 2:
                    msg.cost = reader.ReadUInt32();
                    break;
                case 3:
                    msg.times = reader.ReadUInt32();
                    break;
                case 4:
                    msg.gold = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new BuyGoldMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// The four unsigned fields are always written. deviceId and uid are written only when
    /// non-null, so on the wire a null string looks the same as a field that was never set.
    /// </summary>
    private static void Write(ShopOrderIdReq msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(ShopOrderIdReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ShopOrderIdReq), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.roleId, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.serverId, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.goodsId, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.goodsNum, writer);
        // An empty deviceId is not skipped. It is written as header 2A followed by a zero length
        // byte.
        if (msg.deviceId != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(msg.deviceId, writer);
        }
        if (msg.uid != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            ProtoWriter.WriteString(msg.uid, writer);
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    private static ShopOrderIdReq Read(ShopOrderIdReq msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new ShopOrderIdReq();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.roleId = reader.ReadUInt32();
                    break;
                case 2:
                    msg.serverId = reader.ReadUInt32();
                    break;
                case 3:
                    msg.goodsId = reader.ReadUInt32();
                    break;
                case 4:
                    msg.goodsNum = reader.ReadUInt32();
                    break;
                case 5:
                    // When field 5 or 6 is absent, the string keeps the value msg held before the
                    // read, or the initial value of a newly created instance.
                    msg.deviceId = reader.ReadString();
                    break;
                case 6:
                    msg.uid = reader.ReadString();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new ShopOrderIdReq();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// ret is always present, while orderId appears on the wire only when non-null.
    /// </summary>
    private static void Write(ShopOrderIdMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(ShopOrderIdMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ShopOrderIdMsg), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.ret, writer);
        if (msg.orderId != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(msg.orderId, writer);
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Field 2 is read as a length-prefixed string. If the input omits it, orderId is not touched
    /// by this method.
    /// </summary>
    private static ShopOrderIdMsg Read(ShopOrderIdMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new ShopOrderIdMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.ret = reader.ReadInt32();
                    break;
                case 2:
                    msg.orderId = reader.ReadString();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new ShopOrderIdMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Four ints and two booleans are written in field order 1 to 6, with no skipping of zero or
    /// false values. A default-valued RspSigninInfo therefore encodes as twelve bytes.
    /// </summary>
    private static void Write(RspSigninInfo msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(RspSigninInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RspSigninInfo), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.cycle, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.day, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.next_refresh, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(msg.is_show, writer);
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(msg.is_got, writer);
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.compensation_day, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Booleans at fields 4 and 5 use ReadBoolean, and the four ints use ReadInt32, mirroring the
    /// writer.
    /// </summary>
    private static RspSigninInfo Read(RspSigninInfo msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new RspSigninInfo();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.cycle = reader.ReadInt32();
                    break;
                case 2:
                    msg.day = reader.ReadInt32();
                    break;
                case 3:
                    msg.next_refresh = reader.ReadInt32();
                    break;
                case 4:
                    msg.is_show = reader.ReadBoolean();
                    break;
                case 5:
                    msg.is_got = reader.ReadBoolean();
                    break;
                case 6:
                    msg.compensation_day = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new RspSigninInfo();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Single signed field. day 0 still writes 08 00, and a negative day takes ten value bytes.
    /// </summary>
    private static void Write(ReqSignin msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(ReqSignin))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ReqSignin), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.day, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// An empty input returns a new ReqSignin rather than null.
    /// </summary>
    private static ReqSignin Read(ReqSignin msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new ReqSignin();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.day = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new ReqSignin();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// Single signed field. Example: type 1 encodes as 08 01.
    /// </summary>
    private static void Write(ReqCompensation msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(ReqCompensation))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ReqCompensation), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.type, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Follows the same header loop as the other Read overloads. Anything other than field 1 is
    /// retained as extension data.
    /// </summary>
    private static ReqCompensation Read(ReqCompensation msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new ReqCompensation();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.type = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new ReqCompensation();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// vipLv and vipRealLv are unsigned while exp and total are signed, and canTaste is a 0 or 1
    /// varint. All five fields are always written.
    /// </summary>
    private static void Write(VipUpdateMsg msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(VipUpdateMsg))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(VipUpdateMsg), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.vipLv, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(msg.vipRealLv, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.exp, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.total, writer);
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(msg.canTaste, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    /// <summary>
    /// Each case pairs with the writer in the Write above: ReadUInt32 for the two levels, ReadInt32
    /// for exp and total, and ReadBoolean for canTaste.
    /// </summary>
    private static VipUpdateMsg Read(VipUpdateMsg msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (msg == null)
            {
                msg = new VipUpdateMsg();
                ProtoReader.NoteObject(msg, reader);
            }
            switch (field)
            {
                case 1:
                    msg.vipLv = reader.ReadUInt32();
                    break;
                case 2:
                    msg.vipRealLv = reader.ReadUInt32();
                    break;
                case 3:
                    msg.exp = reader.ReadInt32();
                    break;
                case 4:
                    msg.total = reader.ReadInt32();
                    break;
                case 5:
                    msg.canTaste = reader.ReadBoolean();
                    break;
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new VipUpdateMsg();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

    /// <summary>
    /// The type has no known members, so its encoding consists only of retained extension data
    /// written by AppendExtensionData.
    /// </summary>
    private static void Write(VipUpdateMsg.Reward msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(VipUpdateMsg.Reward))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(VipUpdateMsg.Reward), msg.GetType());
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    private static VipUpdateMsg.Reward Read(VipUpdateMsg.Reward msg, ProtoReader reader)
    {
        // No field variable is kept, because every header, whatever its number, goes to
        // AppendExtensionData.
        while (reader.ReadFieldHeader() > 0)
        {
            if (msg == null)
            {
                msg = new VipUpdateMsg.Reward();
                ProtoReader.NoteObject(msg, reader);
            }
            // AppendExtensionData consumes the field's payload as well as storing it. That is what
            // lets the loop advance to the next header.
            reader.AppendExtensionData(msg);
        }
        // With no headers at all, an empty Reward is still created and registered, so the result
        // is never null.
        if (msg == null)
        {
            msg = new VipUpdateMsg.Reward();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }
}
