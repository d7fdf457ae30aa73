using System.IO;
using System.IO.Compression;
using System.Text;

namespace Tests
{
    // Makes bundle files in the engine stand-in's format: a zip archive whose entries are the
    // assets; the manifest is the entry "AssetBundleManifest" of the bundle "AssetBundles".
    internal static class BundleMaker
    {
        // entries: entry path, then its text, repeated.
        public static void Write(string dir, string bundleName, params string[] entries)
        {
            Directory.CreateDirectory(dir);
            File.Delete(Path.Combine(dir, bundleName));
            using (ZipArchive zip = ZipFile.Open(Path.Combine(dir, bundleName), ZipArchiveMode.Create))
            {
                for (int i = 0; i < entries.Length; i += 2)
                {
                    using (Stream s = zip.CreateEntry(entries[i]).Open())
                    {
                        byte[] b = Encoding.UTF8.GetBytes(entries[i + 1]);
                        s.Write(b, 0, b.Length);
                    }
                }
            }
        }

        // lines: "bundle: dependency dependency ...".
        public static void Manifest(string dir, params string[] lines)
        {
            Write(dir, AppConst.GetMainABManifestName(), "AssetBundleManifest", string.Join("\n", lines));
        }
    }
}
