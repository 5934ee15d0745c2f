/*
 * When enabled, it loads each bundle object's texture and sets it on the material property at the
 * same index. On destroy, it unloads the bundle objects.
 */
using UnityEngine;

[AddComponentMenu("External/FastTexture2DLoader")]
public class FastTexture2DLoader : MonoBehaviour {

    public RalroRoBundleObject[] Objects;
    public string[] TextureProperties;
    public Material material;

    public void OnEnable(){
        for (int index = 0; index < Objects.Length; index++) {
            // Each callback keeps its own copy of the index, because the loop variable would
            // otherwise have reached Objects.Length by the time the callbacks run.
            int i = index;
            Objects[index].LoadAssetAsync<Texture2D>(delegate(Texture2D texture) {
                material.SetTexture(TextureProperties[i], texture);
            });
        }
    }

    public void OnDestroy(){
        for (int index = 0; index < Objects.Length; index++) {
            Objects[index].Unload();
        }
    }
}
