/*
 * Contract for objects notified when a runtime atlas texture changes.
 */
using UnityEngine;
public interface IRuntimeAtlasChanged  {

	void OnTextureChanged() ;
}
