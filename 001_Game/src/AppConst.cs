using System;
using System.IO;

/// <summary>
/// The game's settings, read here only: each from its environment variable if set,
/// else a default that works from a clean checkout.
/// </summary>
public class AppConst
{
    /// <summary>
    /// DES key of the message header: 8 ASCII characters (GAME_DES_KEY); the server uses the same.
    /// </summary>
    public static string DesKey = FromEnv("GAME_DES_KEY", "Gm8Dk2Lq");

    /// <summary>
    /// Folder or loopback http URL of the asset bundles (GAME_BUNDLE_DIR); default "AssetBundles"
    /// beside the binaries.
    /// </summary>
    public static string AssetBundleDir = FromEnv("GAME_BUNDLE_DIR", Path.Combine(AppContext.BaseDirectory, "AssetBundles"));

    /// <summary>
    /// The bundle holding the AssetBundleManifest; it is named after the folder the bundles are
    /// built into.
    /// </summary>
    public static string GetMainABManifestName()
    {
        return "AssetBundles";
    }

    // The variable's value, or fallback when unset or empty.
    private static string FromEnv(string name, string fallback)
    {
        string v = Environment.GetEnvironmentVariable(name);
        return string.IsNullOrEmpty(v) ? fallback : v;
    }
}
