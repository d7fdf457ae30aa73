// Stand-in for UnityEngine.Renderer, SkinnedMeshRenderer, MeshRenderer and MeshFilter: the
// materials an object is drawn with (and the mesh and bones of a skinned one). Reading
// material(s) gives this renderer its own copies of the shared materials, as the engine does.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }

        private Material[] m_materials = new Material[0];
        private bool m_instanced;

        public Material[] sharedMaterials
        {
            get { return (Material[])m_materials.Clone(); }
            set
            {
                m_materials = value == null ? new Material[0] : (Material[])value.Clone();
                m_instanced = false;
            }
        }

        public Material[] materials
        {
            get
            {
                if (!m_instanced)
                {
                    Material[] copies = new Material[m_materials.Length];
                    for (int i = 0; i < copies.Length; i++)
                    {
                        copies[i] = m_materials[i] == null ? null : new Material(m_materials[i]) { name = m_materials[i].name + " (Instance)" };
                    }
                    m_materials = copies;
                    m_instanced = true;
                }
                return (Material[])m_materials.Clone();
            }
            set
            {
                sharedMaterials = value;
                m_instanced = true;
            }
        }

        public Material material
        {
            get
            {
                Material[] all = materials;
                return all.Length > 0 ? all[0] : null;
            }
            set { materials = WithFirst(materials, value); }
        }

        // The list with its first material replaced (the one-material setters change only that).
        private static Material[] WithFirst(Material[] list, Material first)
        {
            Material[] r = list.Length > 0 ? (Material[])list.Clone() : new Material[1];
            r[0] = first;
            return r;
        }
    }
}

namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones = new Transform[0];
        public Mesh sharedMesh;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
    }
}
