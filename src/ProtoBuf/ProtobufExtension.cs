/*
 * Extension methods that run a protobuf-net TypeModel over in-memory byte arrays, plus the
 * ProtoSupportNull marker attribute for fields and properties.
 */
using System.IO;


using ProtoBuf;
using ProtoBuf.Meta;
using RalroRo.Helpers;
using System;



namespace ProtoBuf
{
    [System.AttributeUsage(System.AttributeTargets.Field | AttributeTargets.Property)]
    public class ProtoSupportNull : UnityEngine.PropertyAttribute { }
}


public static class ProtobufExtension
{


    public static byte[] SerializeProtoObject(this ProtoBuf.Meta.TypeModel serializer, System.Object obj)
    {
        using (var stream = new MemoryStream())
        {

            // With a null model nothing is written, and an empty array is returned.
            if (serializer != null)
                serializer.Serialize(stream, obj);
            return stream.ToArray();
        }
    }

    public static T DeserializeProtoObject<T>(this ProtoBuf.Meta.TypeModel serializer, byte[] bytes)
    {
        using (var stream = new MemoryStream(bytes))
        {
            // Passing null as the existing value makes the model build a new instance of the
            // requested type.
            return (T)serializer.Deserialize(stream, null, typeof(T));
        }
    }

    public static System.Object DeserializeProtoObject(this ProtoBuf.Meta.TypeModel serializer, System.Type t, byte[] bytes)
    {
        using (var stream = new MemoryStream(bytes))
        {
            return serializer.Deserialize(stream, null, t);
        }
    }
}
