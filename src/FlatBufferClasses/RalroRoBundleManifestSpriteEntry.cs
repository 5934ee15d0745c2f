// The manifest's FlatBuffers tables, written by hand in the form of the code that the FlatBuffers compiler
// makes, with the members that the manifest's writers and readers call.

namespace FlatBufferClasses
{

using global::System;
using global::System.Collections.Generic;
using global::Google.FlatBuffers;

/// <summary>
/// A view of the sprite data of an entry; callers build it with Start, the Add methods and End, as
/// there is no single create method.
/// </summary>
public struct RalroRoBundleManifestSpriteEntry : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public RalroRoBundleManifestSpriteEntry __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  /// <summary>
  /// Rect, Pivot and Border are inline structs, so the view points at o + bb_pos directly, with no
  /// __indirect as for a table.
  /// </summary>
  public FlatBufferClasses.Rect? Rect { get { int o = __p.__offset(4); return o != 0 ? (FlatBufferClasses.Rect?)(new FlatBufferClasses.Rect()).__assign(o + __p.bb_pos, __p.bb) : null; } }
  public FlatBufferClasses.Vector2? Pivot { get { int o = __p.__offset(6); return o != 0 ? (FlatBufferClasses.Vector2?)(new FlatBufferClasses.Vector2()).__assign(o + __p.bb_pos, __p.bb) : null; } }
  /// <summary>
  /// An absent field reads as 0, the same value AddPixelsPerUnit leaves out, so 0 and not set
  /// cannot be told apart.
  /// </summary>
  public float PixelsPerUnit { get { int o = __p.__offset(8); return o != 0 ? __p.bb.GetFloat(o + __p.bb_pos) : (float)0.0f; } }
  public uint Extrude { get { int o = __p.__offset(10); return o != 0 ? __p.bb.GetUint(o + __p.bb_pos) : (uint)0; } }
  public int MeshTypeInternal { get { int o = __p.__offset(12); return o != 0 ? __p.bb.GetInt(o + __p.bb_pos) : (int)0; } }
  public FlatBufferClasses.Vector4? Border { get { int o = __p.__offset(14); return o != 0 ? (FlatBufferClasses.Vector4?)(new FlatBufferClasses.Vector4()).__assign(o + __p.bb_pos, __p.bb) : null; } }

  /// <summary>
  /// Six slots, one per field; slot n is vtable offset 4 + 2n as read by the properties above, so
  /// slot 0 is 4 (Rect) and slot 5 is 14 (Border).
  /// </summary>
  public static void StartRalroRoBundleManifestSpriteEntry(FlatBufferBuilder builder) { builder.StartTable(6); }
  /// <summary>
  /// A struct is written inline into the open table, so CreateRect must be the call just before
  /// this one; its offset has to match the builder's current position.
  /// </summary>
  public static void AddRect(FlatBufferBuilder builder, Offset<FlatBufferClasses.Rect> rectOffset) { builder.AddStruct(0, rectOffset.Value, 0); }
  public static void AddPivot(FlatBufferBuilder builder, Offset<FlatBufferClasses.Vector2> pivotOffset) { builder.AddStruct(1, pivotOffset.Value, 0); }
  public static void AddPixelsPerUnit(FlatBufferBuilder builder, float pixelsPerUnit) { builder.AddFloat(2, pixelsPerUnit, 0.0f); }
  public static void AddExtrude(FlatBufferBuilder builder, uint extrude) { builder.AddUint(3, extrude, 0); }
  public static void AddMeshTypeInternal(FlatBufferBuilder builder, int meshTypeInternal) { builder.AddInt(4, meshTypeInternal, 0); }
  public static void AddBorder(FlatBufferBuilder builder, Offset<FlatBufferClasses.Vector4> borderOffset) { builder.AddStruct(5, borderOffset.Value, 0); }
  /// <summary>
  /// Writes the vtable and returns the table's offset, which is passed to AddSprite of the entry.
  /// </summary>
  public static Offset<FlatBufferClasses.RalroRoBundleManifestSpriteEntry> EndRalroRoBundleManifestSpriteEntry(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<FlatBufferClasses.RalroRoBundleManifestSpriteEntry>(o);
  }
}


}
