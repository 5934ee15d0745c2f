// The manifest's FlatBuffers tables, written by hand in the form of the code that the FlatBuffers compiler
// makes, with the members that the manifest's writers and readers call.

namespace FlatBufferClasses
{

using global::System;
using global::System.Collections.Generic;
using global::Google.FlatBuffers;

public struct RalroRoBundleManifest : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static RalroRoBundleManifest GetRootAsRalroRoBundleManifest(ByteBuffer _bb) { return GetRootAsRalroRoBundleManifest(_bb, new RalroRoBundleManifest()); }
  /// <summary>
  /// Reads the int stored at the buffer's current position as the root table's distance from that
  /// position. For example, position 0 holding 12 puts the table at byte 12.
  /// </summary>
  public static RalroRoBundleManifest GetRootAsRalroRoBundleManifest(ByteBuffer _bb, RalroRoBundleManifest obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public RalroRoBundleManifest __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  /// <summary>
  /// Field slot 4 is the first field, written by AddEntriesKeys. Each element is a 4-byte offset,
  /// so j steps by 4, and j must be below EntriesKeysLength. Returns null when the field was not
  /// written.
  /// </summary>
  public string EntriesKeys(int j) { int o = __p.__offset(4); return o != 0 ? __p.__string(__p.__vector(o) + j * 4) : null; }
  /// <summary>
  /// Zero when the keys field is absent, so a loop up to this length reads nothing.
  /// </summary>
  public int EntriesKeysLength { get { int o = __p.__offset(4); return o != 0 ? __p.__vector_len(o) : 0; } }
  /// <summary>
  /// Slot 6 is the second field. __indirect follows the stored offset to the entry's own table.
  /// </summary>
  public FlatBufferClasses.RalroRoBundleManifestEntry? EntriesValues(int j) { int o = __p.__offset(6); return o != 0 ? (FlatBufferClasses.RalroRoBundleManifestEntry?)(new FlatBufferClasses.RalroRoBundleManifestEntry()).__assign(__p.__indirect(__p.__vector(o) + j * 4), __p.bb) : null; }

  public static Offset<FlatBufferClasses.RalroRoBundleManifest> CreateRalroRoBundleManifest(FlatBufferBuilder builder,
      VectorOffset EntriesKeysOffset = default(VectorOffset),
      VectorOffset EntriesValuesOffset = default(VectorOffset)) {
    // Two field slots. Each Add call names its slot, so the order of the calls below does not
    // change the layout.
    builder.StartTable(2);
    RalroRoBundleManifest.AddEntriesValues(builder, EntriesValuesOffset);
    RalroRoBundleManifest.AddEntriesKeys(builder, EntriesKeysOffset);
    return RalroRoBundleManifest.EndRalroRoBundleManifest(builder);
  }

  /// <summary>
  /// With a default of 0, an empty VectorOffset is not written, and the reader then sees the field
  /// as absent.
  /// </summary>
  public static void AddEntriesKeys(FlatBufferBuilder builder, VectorOffset entriesKeysOffset) { builder.AddOffset(0, entriesKeysOffset.Value, 0); }
  /// <summary>
  /// The builder grows downward, so adding from the last element keeps data[0] at index 0.
  /// </summary>
  public static VectorOffset CreateEntriesKeysVector(FlatBufferBuilder builder, StringOffset[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static void AddEntriesValues(FlatBufferBuilder builder, VectorOffset entriesValuesOffset) { builder.AddOffset(1, entriesValuesOffset.Value, 0); }
  public static VectorOffset CreateEntriesValuesVector(FlatBufferBuilder builder, Offset<FlatBufferClasses.RalroRoBundleManifestEntry>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static Offset<FlatBufferClasses.RalroRoBundleManifest> EndRalroRoBundleManifest(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<FlatBufferClasses.RalroRoBundleManifest>(o);
  }
  /// <summary>
  /// Writes the root offset that GetRootAsRalroRoBundleManifest reads back.
  /// </summary>
  public static void FinishRalroRoBundleManifestBuffer(FlatBufferBuilder builder, Offset<FlatBufferClasses.RalroRoBundleManifest> offset) { builder.Finish(offset.Value); }
}


}
