/*
 * Saves and loads typed objects by file name, converts them to and from bytes, and exposes a byte
 * version number.
 */
using UnityEngine;
using System;

public interface ISerializer
{
    bool TryLoad(Type t, ref object returnType, string fileName);
    void Save(Type t, object o, string fileName);

    //Serialize
    byte VersionNumber { get; }

    bool IsSerializable(Type t);

    byte[] SerializeObject(object o);
    object DeserializeObject(Type t, byte[] b);
}
