using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using SoulProtocol;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    private static void Write(HeartBeatReq msg, ProtoWriter writer)
    {
        if (msg.GetType() != typeof(HeartBeatReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(HeartBeatReq), msg.GetType());
        }
        ProtoWriter.AppendExtensionData(msg, writer);
    }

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
}
