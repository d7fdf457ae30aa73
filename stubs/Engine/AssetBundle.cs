// Stand-in for UnityEngine.AssetBundle, AssetBundleRequest and AssetBundleManifest.
// A bundle file is a zip archive whose entries are its assets (see AssetFile in Assets.cs for how
// an entry becomes an asset). The manifest is the text entry "AssetBundleManifest" of the main
// bundle: one line per bundle, "name: dependency dependency ...", '#' starts a comment; a bundle
// name "base.variant" is a variant of "base". Asset requests are done on the call that makes them.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        // Entry path in lower case -> its bytes, in archive order.
        private List<KeyValuePair<string, byte[]>> m_entries = new List<KeyValuePair<string, byte[]>>();
        private Dictionary<string, Object> m_loaded = new Dictionary<string, Object>();

        // Null when the bytes are not a zip archive.
        internal static AssetBundle FromBytes(byte[] bytes)
        {
            AssetBundle bundle = new AssetBundle();
            try
            {
                using (ZipArchive zip = new ZipArchive(new MemoryStream(bytes), ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        if (entry.FullName.EndsWith("/"))
                        {
                            continue;
                        }
                        MemoryStream data = new MemoryStream();
                        using (Stream s = entry.Open())
                        {
                            s.CopyTo(data);
                        }
                        bundle.m_entries.Add(new KeyValuePair<string, byte[]>(entry.FullName.ToLowerInvariant(), data.ToArray()));
                    }
                }
            }
            catch (InvalidDataException)
            {
                return null;
            }
            return bundle;
        }

        public string[] GetAllAssetNames()
        {
            List<string> names = new List<string>();
            foreach (KeyValuePair<string, byte[]> e in m_entries)
            {
                names.Add(e.Key);
            }
            return names.ToArray();
        }

        // name: the entry path, its file name, or its file name without extension (any case).
        // A missing asset gives a done request with no asset.
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            string n = name.ToLowerInvariant();
            foreach (KeyValuePair<string, byte[]> e in m_entries)
            {
                string file = Path.GetFileName(e.Key);
                if (e.Key != n && file != n && Path.GetFileNameWithoutExtension(file) != n)
                {
                    continue;
                }
                string key = e.Key + "|" + type.FullName;
                Object asset;
                if (!m_loaded.TryGetValue(key, out asset))
                {
                    asset = AssetFile.Make(file, e.Value, type);
                    if ((object)asset == null)
                    {
                        continue;
                    }
                    m_loaded[key] = asset;
                }
                return new AssetBundleRequest(asset);
            }
            return new AssetBundleRequest(null);
        }

        // Drops the bundle's data; with true the assets loaded from it are destroyed as well.
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (Object asset in m_loaded.Values)
                {
                    DestroyImmediate(asset);
                }
            }
            m_loaded.Clear();
            m_entries.Clear();
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        private Object m_asset;

        internal AssetBundleRequest(Object asset)
        {
            m_asset = asset;
        }

        public Object asset
        {
            get { return m_asset; }
        }
    }

    public class AssetBundleManifest : Object
    {
        // Bundle name -> its direct dependencies, in file order.
        private List<KeyValuePair<string, string[]>> m_bundles = new List<KeyValuePair<string, string[]>>();

        internal AssetBundleManifest(string text)
        {
            foreach (string raw in text.Split('\n'))
            {
                string line = raw;
                int hash = line.IndexOf('#');
                if (hash >= 0)
                {
                    line = line.Substring(0, hash);
                }
                int colon = line.IndexOf(':');
                string bundle = (colon < 0 ? line : line.Substring(0, colon)).Trim();
                if (bundle.Length == 0)
                {
                    continue;
                }
                string deps = colon < 0 ? "" : line.Substring(colon + 1);
                m_bundles.Add(new KeyValuePair<string, string[]>(bundle, deps.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries)));
            }
        }

        // Direct and indirect dependencies, each once, nearest first; a new array on every call.
        public string[] GetAllDependencies(string assetBundleName)
        {
            List<string> all = new List<string>();
            for (int i = -1; i < all.Count; i++)
            {
                foreach (string dep in Direct(i < 0 ? assetBundleName : all[i]))
                {
                    if (dep != assetBundleName && !all.Contains(dep))
                    {
                        all.Add(dep);
                    }
                }
            }
            return all.ToArray();
        }

        // Bundles named "base.variant".
        public string[] GetAllAssetBundlesWithVariant()
        {
            List<string> names = new List<string>();
            foreach (KeyValuePair<string, string[]> b in m_bundles)
            {
                if (b.Key.Contains("."))
                {
                    names.Add(b.Key);
                }
            }
            return names.ToArray();
        }

        private string[] Direct(string bundle)
        {
            foreach (KeyValuePair<string, string[]> b in m_bundles)
            {
                if (b.Key == bundle)
                {
                    return b.Value;
                }
            }
            return new string[0];
        }
    }
}
