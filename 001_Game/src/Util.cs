/// <summary>
/// Helpers for the loaders and Lua.
/// </summary>
public class Util
{
    /// <summary>
    /// The URL that WWW loads a bundle from: the bundle under AppConst.AssetBundleDir.
    /// </summary>
    public static string AssetsPath(string bundleName)
    {
        return AppConst.AssetBundleDir.TrimEnd('/', '\\') + "/" + bundleName;
    }
}
