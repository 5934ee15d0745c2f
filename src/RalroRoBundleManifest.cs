/*
 * Turns a bundle manifest held as parallel Keys and Values arrays into a FlatBuffers buffer. Save
 * builds the leaf data first: the key strings and one table per entry. It then builds the two
 * vectors and the root table, and finishes the buffer, leaving the result in the caller's builder.
 * Entries and sprite entries each have a static Create that writes one table and returns its
 * offset.
 */
using System;
using UnityEngine;

using Google.FlatBuffers;

[Serializable]
public class RalroRoBundleManifest
{
    /// <summary>
    /// Keys[i] pairs with Values[i]; Save writes them as two separate vectors in the same order.
    /// </summary>
    public string[] Keys;
    public RalroRoBundleManifestEntry[] Values;

    public FlatBufferClasses.RalroRoBundleManifest? manifest = null;

    public void Save( FlatBufferBuilder builder )
    {
        // FlatBuffers forbids creating strings or tables while another table is open, so every
        // child object is made before any vector or the root.
        StringOffset[] keys = new StringOffset[Keys.Length];

        for( int i = 0 ; i < Keys.Length ; i++ )
        {
            keys[i] = builder.CreateString( Keys[i] );
        }

        var values = new Offset<FlatBufferClasses.RalroRoBundleManifestEntry>[Values.Length];

        for( int i = 0 ; i < Values.Length ; i++ )
        {
            values[i] = RalroRoBundleManifestEntry.Create( builder, Values[i] );
        }

        VectorOffset keysVector   = FlatBufferClasses.RalroRoBundleManifest.CreateEntriesKeysVector( builder, keys );
        VectorOffset valuesVector = FlatBufferClasses.RalroRoBundleManifest.CreateEntriesValuesVector( builder, values );

        // This local is the table offset and shadows the manifest field, which Save leaves unset.
        var manifest = FlatBufferClasses.RalroRoBundleManifest.CreateRalroRoBundleManifest( builder, keysVector, valuesVector );

        FlatBufferClasses.RalroRoBundleManifest.FinishRalroRoBundleManifestBuffer( builder, manifest );
    }
}

[Serializable]
public class RalroRoBundleManifestEntry
{
    public FlatBufferClasses.RalroRoBundleLoadType       LoadTypeInternal;
    public FlatBufferClasses.TextureLoadType          TextureLoadTypeInternal;
    public string                   Path;
    public RalroRoBundleManifestSpriteEntry Sprite;

    public FlatBufferClasses.RalroRoBundleLoadType LoadType
    {
        get { return LoadTypeInternal; }
        set { LoadTypeInternal = value; }
    }

    public static Offset<FlatBufferClasses.RalroRoBundleManifestEntry> Create( FlatBufferBuilder builder, RalroRoBundleManifestEntry entry )
    {
        // Arguments run left to right, so the path string and optional sprite table exist before
        // the entry table starts; the default offset used for a null Sprite leaves that field out.
        return FlatBufferClasses.RalroRoBundleManifestEntry.CreateRalroRoBundleManifestEntry( builder, entry.LoadTypeInternal, builder.CreateString( entry.Path ), entry.Sprite != null ? RalroRoBundleManifestSpriteEntry.Create( builder, entry.Sprite ) : default(Offset<FlatBufferClasses.RalroRoBundleManifestSpriteEntry>), entry.TextureLoadTypeInternal );
    }
}

[Serializable]
public class RalroRoBundleManifestSpriteEntry
{
    public Rect         rect;
    public Vector2      pivot;
    public float        pixelsPerUnit;
    public uint         extrude;
    public int          meshTypeInternal;
    public Vector4      border;

    public RalroRoBundleManifestSpriteEntry() { }
    /// <summary>
    /// Unity gives the pivot in pixels within rect and the border as left, bottom, right, top.
    /// </summary>
    public RalroRoBundleManifestSpriteEntry( Sprite sprite )
    {
        rect          = sprite.rect;
        pivot         = sprite.pivot;
        pixelsPerUnit = sprite.pixelsPerUnit;
        border        = sprite.border;
    }

    /// <summary>
    /// Create writes the int form; casting back yields whatever number is stored, whether or not
    /// SpriteMeshType names it.
    /// </summary>
    public SpriteMeshType meshType
    {
        get { return (SpriteMeshType)this.meshTypeInternal; }
        set { this.meshTypeInternal = (int)value; }
    }

    public static Offset<FlatBufferClasses.RalroRoBundleManifestSpriteEntry> Create( FlatBufferBuilder builder, RalroRoBundleManifestSpriteEntry entry )
    {
        // Rect, pivot and border are written inline between Start and End, as FlatBuffers does for
        // struct fields, unlike strings and tables, which must come before Start.
        FlatBufferClasses.RalroRoBundleManifestSpriteEntry.StartRalroRoBundleManifestSpriteEntry( builder );
        FlatBufferClasses.RalroRoBundleManifestSpriteEntry.AddRect( builder, FlatBufferClasses.Rect.CreateRect( builder, entry.rect.x, entry.rect.y, entry.rect.width, entry.rect.height ) );
        FlatBufferClasses.RalroRoBundleManifestSpriteEntry.AddPivot( builder, FlatBufferClasses.Vector2.CreateVector2( builder, entry.pivot.x, entry.pivot.y ) );
        FlatBufferClasses.RalroRoBundleManifestSpriteEntry.AddPixelsPerUnit( builder, entry.pixelsPerUnit );
        FlatBufferClasses.RalroRoBundleManifestSpriteEntry.AddExtrude( builder, entry.extrude );
        FlatBufferClasses.RalroRoBundleManifestSpriteEntry.AddMeshTypeInternal( builder, entry.meshTypeInternal );
        FlatBufferClasses.RalroRoBundleManifestSpriteEntry.AddBorder( builder, FlatBufferClasses.Vector4.CreateVector4( builder, entry.border.x, entry.border.y, entry.border.z, entry.border.w ) );

        return FlatBufferClasses.RalroRoBundleManifestSpriteEntry.EndRalroRoBundleManifestSpriteEntry( builder );
    }
}
