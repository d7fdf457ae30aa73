// Stand-in for UnityEngine.Resources: assets read from the Resources folder (GAME_RESOURCES_DIR,
// else "Resources" beside the binaries). A path names a file there without its extension; the
// file becomes an asset as a bundle entry does (AssetFile in Assets.cs). The same path and type
// give the same object.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

        private static string Folder()
        {
            string dir = Environment.GetEnvironmentVariable("GAME_RESOURCES_DIR");
            return string.IsNullOrEmpty(dir) ? Path.Combine(AppContext.BaseDirectory, "Resources") : dir;
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        // Null when no file of that name makes an asset of the type.
        private static Object Load(string path, Type systemTypeInstance)
        {
            string dir = Path.Combine(Folder(), Path.GetDirectoryName(path) ?? "");
            string name = Path.GetFileName(path);
            if (!Directory.Exists(dir))
            {
                return null;
            }
            foreach (string file in Directory.GetFiles(dir))
            {
                if (!string.Equals(Path.GetFileNameWithoutExtension(file), name, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                string key = file + "|" + systemTypeInstance.FullName;
                Object asset;
                if (!s_loaded.TryGetValue(key, out asset) || asset == null)
                {
                    asset = AssetFile.Make(Path.GetFileName(file), File.ReadAllBytes(file), systemTypeInstance);
                    if ((object)asset == null)
                    {
                        continue;
                    }
                    s_loaded[key] = asset;
                }
                return asset;
            }
            return null;
        }

        // Nothing to free: unused assets go with the garbage collector.
        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }
    }
}
