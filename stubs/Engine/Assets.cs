// Stand-in for the engine's asset types: textures, sprites, materials, text, audio, fonts,
// animator controllers and scriptable objects. No pixels or sound: an asset is its name and the
// values set on it; missing art is a blank placeholder of this kind. AssetFile reads an asset from
// a file of a bundle or of the Resources folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public byte[] bytes = new byte[0];

        public string text
        {
            get { return System.Text.Encoding.UTF8.GetString(bytes); }
        }
    }

    public class AudioClip : Object
    {
    }

    public class Font : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class ScriptableObject : Object
    {
    }

    public struct Matrix4x4
    {
        private float[] m;

        public float this[int row, int column]
        {
            get { return m == null ? 0f : m[row * 4 + column]; }
            set
            {
                if (m == null)
                {
                    m = new float[16];
                }
                m[row * 4 + column] = value;
            }
        }
    }

    // A material keeps the values set on it by name, its tags and its render queue.
    public class Material : Object
    {
        public int renderQueue = 2000;

        private Dictionary<string, object> m_values = new Dictionary<string, object>();
        private Dictionary<string, string> m_tags = new Dictionary<string, string>();

        public Material(string name)
        {
            this.name = name;
        }

        public Material(Material source)
        {
            name = source.name;
            renderQueue = source.renderQueue;
            m_values = new Dictionary<string, object>(source.m_values);
            m_tags = new Dictionary<string, string>(source.m_tags);
        }

        public void SetFloat(string name, float value) { m_values[name] = value; }
        public float GetFloat(string name) { return Get<float>(name); }
        public void SetColor(string name, Color value) { m_values[name] = value; }
        public Color GetColor(string name) { return Get<Color>(name); }
        public void SetMatrix(string name, Matrix4x4 value) { m_values[name] = value; }
        public Matrix4x4 GetMatrix(string name) { return Get<Matrix4x4>(name); }
        public void SetTextureScale(string name, Vector2 value) { m_values[name + "_ST.scale"] = value; }
        public Vector2 GetTextureScale(string name) { return Get<Vector2>(name + "_ST.scale"); }
        public void SetTextureOffset(string name, Vector2 value) { m_values[name + "_ST.offset"] = value; }
        public Vector2 GetTextureOffset(string name) { return Get<Vector2>(name + "_ST.offset"); }

        public void SetOverrideTag(string tag, string value) { m_tags[tag] = value; }

        public string GetTag(string tag, bool searchFallbacks, string defaultValue = "")
        {
            string value;
            return m_tags.TryGetValue(tag, out value) ? value : defaultValue;
        }

        private T Get<T>(string name)
        {
            object value;
            return m_values.TryGetValue(name, out value) ? (T)value : default(T);
        }
    }

    // A file as an asset, by its extension; named after the file without extension:
    //   .prefab             GameObject tree: the root is the file, each text line names a child,
    //                       two spaces of indent per level below it; '#' lines are comments; a
    //                       "+Type word ..." line adds a component to the object it is indented
    //                       under (see AddComponent)
    //   .png .jpg .tga      blank Texture2D, or a Sprite of it when a Sprite is asked for
    //   .mat                Material
    //   .mp3 .ogg .wav      AudioClip
    //   .ttf .otf           Font
    //   .controller         RuntimeAnimatorController
    //   .asset              ScriptableObject: first line its class name, then "field: value" lines,
    //                       each setting a string field or adding an element to a string[] or
    //                       Texture2D[] field (a blank texture of that name)
    //   AssetBundleManifest the manifest (text, see AssetBundle.cs)
    //   anything else       TextAsset of the bytes (.txt, .bytes, ...)
    // Null when the asset is not of the type asked for.
    internal static class AssetFile
    {
        internal static Object Make(string fileName, byte[] bytes, Type type)
        {
            string name = Path.GetFileNameWithoutExtension(fileName);
            Object asset;
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".prefab":
                    asset = Prefab(name, Text(bytes));
                    break;
                case ".png":
                case ".jpg":
                case ".tga":
                    asset = type == typeof(Sprite) ? (Object)new Sprite() : new Texture2D();
                    break;
                case ".mat":
                    asset = new Material(name);
                    break;
                case ".mp3":
                case ".ogg":
                case ".wav":
                    asset = new AudioClip();
                    break;
                case ".ttf":
                case ".otf":
                    asset = new Font();
                    break;
                case ".controller":
                    asset = new RuntimeAnimatorController();
                    break;
                case ".asset":
                    asset = Scriptable(Text(bytes));
                    break;
                default:
                    if (string.Equals(fileName, "AssetBundleManifest", StringComparison.OrdinalIgnoreCase))
                    {
                        asset = new AssetBundleManifest(Text(bytes));
                    }
                    else
                    {
                        asset = new TextAsset { bytes = bytes };
                    }
                    break;
            }
            if (asset == null || !type.IsInstanceOfType(asset))
            {
                if (asset is GameObject)
                {
                    Object.DestroyImmediate(asset);
                }
                return null;
            }
            asset.name = name;
            return asset;
        }

        private static string Text(byte[] bytes)
        {
            return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
        }

        private static GameObject Prefab(string name, string text)
        {
            List<GameObject> line = new List<GameObject> { new GameObject(name) { m_asset = true } };
            foreach (string raw in text.Split('\n'))
            {
                string child = raw.Trim();
                if (child.Length == 0 || child.StartsWith("#"))
                {
                    continue;
                }
                int depth = Math.Min((raw.Length - raw.TrimStart(' ').Length) / 2, line.Count - 1);
                if (child.StartsWith("+"))
                {
                    AddComponent(line[depth], child.Substring(1).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                    continue;
                }
                GameObject go = new GameObject(child);
                go.transform.SetParent(line[depth].transform, false);
                line.RemoveRange(depth + 1, line.Count - depth - 1);
                line.Add(go);
            }
            return line[0];
        }

        // "+Type word ...": a component of the engine or the game; a renderer's words name its
        // materials, and a skinned one (or a mesh filter) gets a mesh of one submesh per material.
        private static void AddComponent(GameObject go, string[] words)
        {
            Type type = null;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = type ?? a.GetType(words[0]) ?? a.GetType("UnityEngine." + words[0]);
            }
            if (type == null || !typeof(Component).IsAssignableFrom(type))
            {
                Debug.LogError("Prefab component not found: " + words[0]);
                return;
            }
            Component c = go.AddComponent(type);
            Material[] materials = new Material[words.Length - 1];
            for (int i = 0; i < materials.Length; i++)
            {
                materials[i] = new Material(words[i + 1]);
            }
            Mesh mesh = new Mesh { name = go.name, subMeshCount = Math.Max(1, materials.Length) };
            if (c is Renderer)
            {
                ((Renderer)c).sharedMaterials = materials;
            }
            if (c is SkinnedMeshRenderer)
            {
                ((SkinnedMeshRenderer)c).sharedMesh = mesh;
            }
            if (c is MeshFilter)
            {
                ((MeshFilter)c).sharedMesh = mesh;
            }
        }

        private static Object Scriptable(string text)
        {
            string[] lines = text.Split('\n');
            Type type = null;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = type ?? a.GetType(lines[0].Trim());
            }
            if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type))
            {
                return null;
            }
            Object asset = (Object)Activator.CreateInstance(type);
            for (int i = 1; i < lines.Length; i++)
            {
                int colon = lines[i].IndexOf(':');
                FieldInfo f = colon < 0 ? null : type.GetField(lines[i].Substring(0, colon).Trim());
                if (f == null)
                {
                    continue;
                }
                string value = lines[i].Substring(colon + 1).Trim();
                if (f.FieldType == typeof(string))
                {
                    f.SetValue(asset, value);
                }
                else if (f.FieldType == typeof(string[]))
                {
                    f.SetValue(asset, Append((string[])f.GetValue(asset), value));
                }
                else if (f.FieldType == typeof(Texture2D[]))
                {
                    f.SetValue(asset, Append((Texture2D[])f.GetValue(asset), new Texture2D { name = value }));
                }
            }
            return asset;
        }

        private static T[] Append<T>(T[] array, T item)
        {
            List<T> list = new List<T>(array ?? new T[0]);
            list.Add(item);
            return list.ToArray();
        }
    }
}
