// The manifest's FlatBuffers tables, written by hand in the form of the code that the FlatBuffers compiler
// makes, with the members that the manifest's writers and readers call.

namespace FlatBufferClasses
{

using global::System;
using global::System.Collections.Generic;
using global::Google.FlatBuffers;

/// <summary>
/// A read-only view of one manifest entry table inside a ByteBuffer; it holds only the buffer and
/// the table's position, so every property reads the bytes afresh.
/// </summary>
public struct RalroRoBundleManifestEntry : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  /// <summary>
  /// Points this view at the table at _i and returns it; as the struct is copied on return, the
  /// caller should keep the returned value.
  /// </summary>
  public RalroRoBundleManifestEntry __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  /// <summary>
  /// __offset(4) looks up the vtable slot of field 0 (slots start at byte 4, two bytes each); 0
  /// means the field was not written, and Default is returned.
  /// </summary>
  public FlatBufferClasses.RalroRoBundleLoadType LoadType { get { int o = __p.__offset(4); return o != 0 ? (FlatBufferClasses.RalroRoBundleLoadType)__p.bb.GetInt(o + __p.bb_pos) : FlatBufferClasses.RalroRoBundleLoadType.Default; } }
  public string Path { get { int o = __p.__offset(6); return o != 0 ? __p.__string(o + __p.bb_pos) : null; } }
  /// <summary>
  /// A nested table is stored as an offset, so __indirect follows it to the sprite table; an absent
  /// field gives null.
  /// </summary>
  public FlatBufferClasses.RalroRoBundleManifestSpriteEntry? Sprite { get { int o = __p.__offset(8); return o != 0 ? (FlatBufferClasses.RalroRoBundleManifestSpriteEntry?)(new FlatBufferClasses.RalroRoBundleManifestSpriteEntry()).__assign(__p.__indirect(o + __p.bb_pos), __p.bb) : null; } }
  public FlatBufferClasses.TextureLoadType TextureLoadType { get { int o = __p.__offset(10); return o != 0 ? (FlatBufferClasses.TextureLoadType)__p.bb.GetInt(o + __p.bb_pos) : FlatBufferClasses.TextureLoadType.Default; } }

  public static Offset<FlatBufferClasses.RalroRoBundleManifestEntry> CreateRalroRoBundleManifestEntry(FlatBufferBuilder builder,
      FlatBufferClasses.RalroRoBundleLoadType LoadType = FlatBufferClasses.RalroRoBundleLoadType.Default,
      StringOffset PathOffset = default(StringOffset),
      Offset<FlatBufferClasses.RalroRoBundleManifestSpriteEntry> SpriteOffset = default(Offset<FlatBufferClasses.RalroRoBundleManifestSpriteEntry>),
      FlatBufferClasses.TextureLoadType TextureLoadType = FlatBufferClasses.TextureLoadType.Default) {
    // The path string and the sprite table must be built before this call, since the builder
    // cannot begin one object while a table is open.
    builder.StartTable(4);
    RalroRoBundleManifestEntry.AddTextureLoadType(builder, TextureLoadType);
    RalroRoBundleManifestEntry.AddSprite(builder, SpriteOffset);
    RalroRoBundleManifestEntry.AddPath(builder, PathOffset);
    RalroRoBundleManifestEntry.AddLoadType(builder, LoadType);
    return RalroRoBundleManifestEntry.EndRalroRoBundleManifestEntry(builder);
  }

  /// <summary>
  /// A value equal to the default 0 is not written, so Default reads back through the absent-field
  /// branch of LoadType with the same result.
  /// </summary>
  public static void AddLoadType(FlatBufferBuilder builder, FlatBufferClasses.RalroRoBundleLoadType loadType) { builder.AddInt(0, (int)loadType, 0); }
  public static void AddPath(FlatBufferBuilder builder, StringOffset pathOffset) { builder.AddOffset(1, pathOffset.Value, 0); }
  public static void AddSprite(FlatBufferBuilder builder, Offset<FlatBufferClasses.RalroRoBundleManifestSpriteEntry> spriteOffset) { builder.AddOffset(2, spriteOffset.Value, 0); }
  public static void AddTextureLoadType(FlatBufferBuilder builder, FlatBufferClasses.TextureLoadType textureLoadType) { builder.AddInt(3, (int)textureLoadType, 0); }
  public static Offset<FlatBufferClasses.RalroRoBundleManifestEntry> EndRalroRoBundleManifestEntry(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<FlatBufferClasses.RalroRoBundleManifestEntry>(o);
  }
}


}
