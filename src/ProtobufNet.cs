/*
 * Static helpers that turn a message into a byte array and back through one shared ProtoSerializer
 * instance.
 */
using System.IO;

public static class ProtobufNet
{
    private static readonly ProtoSerializer serializer = new ProtoSerializer();

    public static byte[] Serialize(object msg)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            serializer.Serialize(stream, msg);
            return stream.ToArray();
        }
    }

    public static T Deserialize<T>(byte[] data)
    {
        using (MemoryStream stream = new MemoryStream(data))
        {
            // Passing null as the existing object makes the serializer build a new T.
            return (T)serializer.Deserialize(stream, null, typeof(T));
        }
    }
}
