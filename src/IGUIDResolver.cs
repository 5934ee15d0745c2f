using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// The ResolvingStrategy interface to allow exchanging of the resolver.
/// </summary>
public interface IGUIDResolver
{

    Sprite ResolveSpriteGUID(EditorFileReference reference);

    /// <summary>
    /// Object here is UnityEngine.Object, because System is not imported in this file.
    /// </summary>
    T ResolveGUID<T>(EditorFileReference reference) where T : Object;

    /// <summary>
    /// Returns a List, so callers can change the collection they get back.
    /// </summary>
    List<RalroRoBaseRef> GetAllObject { get; }

    /// <summary>
    /// Removes the GUID via an interface. 
    /// </summary>
    /// <param name="reference">The GUID to be removed.</param>
    void RemoveGUID(EditorFileReference reference);

    /// <summary>
    /// Call to save the referencing mechanism to disk
    /// </summary>
    void Save();
}
