// Stand-in for UnityEngine.UIVertex: a mesh vertex of the UI (its position only).
namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
    }
}
