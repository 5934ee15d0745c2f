/*
 * Lets an implementer edit the grouped assets, passed by ref, before bundles are built.
 */
using System.Collections.Generic;

public interface IAssetBundlePrebuilder
{
    void OnAssetbundlePrebuild(ref Dictionary<string, List<RalroRoBundleObject>> preProcessedAssets);
}
