// The manifest's FlatBuffers tables, written by hand in the form of the code that the FlatBuffers compiler
// makes, with the members that the manifest's writers and readers call.

namespace FlatBufferClasses
{

using global::System;
using global::System.Collections.Generic;
using global::Google.FlatBuffers;

public struct Vector4 : IFlatbufferObject
{
  private Struct __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Struct(_i, _bb); }
  public Vector4 __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public float X { get { return __p.bb.GetFloat(__p.bb_pos + 0); } }
  public float Y { get { return __p.bb.GetFloat(__p.bb_pos + 4); } }
  public float Z { get { return __p.bb.GetFloat(__p.bb_pos + 8); } }
  public float W { get { return __p.bb.GetFloat(__p.bb_pos + 12); } }

  /// <summary>The value as the engine's type (the project's helper beside the generated accessors).</summary>
  public global::UnityEngine.Vector4 vector { get { return new global::UnityEngine.Vector4(X, Y, Z, W); } }

  public static Offset<FlatBufferClasses.Vector4> CreateVector4(FlatBufferBuilder builder, float X, float Y, float Z, float W) {
    builder.Prep(4, 16);
    builder.PutFloat(W);
    builder.PutFloat(Z);
    builder.PutFloat(Y);
    builder.PutFloat(X);
    return new Offset<FlatBufferClasses.Vector4>(builder.Offset);
  }
}


}
