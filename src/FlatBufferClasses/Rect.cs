// The manifest's FlatBuffers tables, written by hand in the form of the code that the FlatBuffers compiler
// makes, with the members that the manifest's writers and readers call.

namespace FlatBufferClasses
{

using global::System;
using global::System.Collections.Generic;
using global::Google.FlatBuffers;

public struct Rect : IFlatbufferObject
{
  private Struct __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Struct(_i, _bb); }
  public Rect __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public float X { get { return __p.bb.GetFloat(__p.bb_pos + 0); } }
  public float Y { get { return __p.bb.GetFloat(__p.bb_pos + 4); } }
  public float Width { get { return __p.bb.GetFloat(__p.bb_pos + 8); } }
  public float Height { get { return __p.bb.GetFloat(__p.bb_pos + 12); } }

  /// <summary>The value as the engine's type (the project's helper beside the generated accessors).</summary>
  public global::UnityEngine.Rect vector { get { return new global::UnityEngine.Rect(X, Y, Width, Height); } }

  public static Offset<FlatBufferClasses.Rect> CreateRect(FlatBufferBuilder builder, float X, float Y, float Width, float Height) {
    builder.Prep(4, 16);
    builder.PutFloat(Height);
    builder.PutFloat(Width);
    builder.PutFloat(Y);
    builder.PutFloat(X);
    return new Offset<FlatBufferClasses.Rect>(builder.Offset);
  }
}


}
