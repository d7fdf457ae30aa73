// Stand-in for UnityEngine.Mesh and CombineInstance: no vertices; a mesh is its submeshes, and
// CombineMeshes gathers the submeshes it is given.
namespace UnityEngine
{
    public struct CombineInstance
    {
        public Mesh mesh;
        public int subMeshIndex;
    }

    public class Mesh : Object
    {
        public int subMeshCount = 1;

        // One submesh per instance, or a single one when merged.
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            subMeshCount = mergeSubMeshes ? 1 : combine.Length;
        }
    }
}
