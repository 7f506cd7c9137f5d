using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using SoulProtocol;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    private static void Write(PataInfoRsp msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(PataInfoRsp))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PataInfoRsp), msg.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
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
        ProtoWriter.WriteBoolean(msg.ytdGot, writer);
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt32(msg.challengeLevel, writer);
        ProtoWriter.AppendExtensionData(msg, writer);
    }

    private static PataInfoRsp Read(PataInfoRsp msg, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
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
                default:
                    reader.AppendExtensionData(msg);
                    break;
            }
        }
        if (msg == null)
        {
            msg = new PataInfoRsp();
            ProtoReader.NoteObject(msg, reader);
        }
        return msg;
    }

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
}
