// Stand-in for UnityEngine.UI.VertexHelper: the vertex list a graphic's mesh is filled with.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        private readonly List<UIVertex> m_Verts = new List<UIVertex>();

        public int currentVertCount
        {
            get { return m_Verts.Count; }
        }

        public void Clear()
        {
            m_Verts.Clear();
        }

        /// <summary>
        /// Stores only the vertices; Unity also adds the quad's two triangles.
        /// </summary>
        public void AddUIVertexQuad(UIVertex[] verts)
        {
            m_Verts.AddRange(verts);
        }

        public void PopulateUIVertex(ref UIVertex vertex, int i)
        {
            vertex = m_Verts[i];
        }
    }
}
