/// <summary>
/// Returns the bundle objects that make up the bundle with the given ID.
/// </summary>
public interface IAssetBundleCreator
{
    RalroRoBundleObject[] GetAssetBundleObjects(int bundleID);
}
