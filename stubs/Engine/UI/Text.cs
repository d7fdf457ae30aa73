// Stand-in for UnityEngine.UI.Text with a plain glyph layout (TextGenerator): every character is
// a glyph quad, tags included. Setting the text or the font marks the vertices dirty; the canvas
// update after the frame's LateUpdate rebuilds a dirty text: OnPopulateMesh fills the mesh, then
// its vertex list, four vertices a character, goes to OnFillVBO, as the engine version the game
// was written for does.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        private static readonly TextGenerator s_Generator = new TextGenerator();
        private static readonly VertexHelper s_VertexHelper = new VertexHelper();

        private FontData m_FontData = new FontData { fontSize = 14 };
        protected string m_Text = "";
        private bool m_VertsDirty;

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                value = value ?? "";
                if (m_Text != value)
                {
                    m_Text = value;
                    SetVerticesDirty();
                }
            }
        }

        public Font font
        {
            get { return m_FontData.font; }
            set { m_FontData.font = value; SetVerticesDirty(); }
        }

        public int fontSize
        {
            get { return m_FontData.fontSize; }
            set { m_FontData.fontSize = value; SetVerticesDirty(); }
        }

        public FontStyle fontStyle
        {
            get { return m_FontData.fontStyle; }
            set { m_FontData.fontStyle = value; SetVerticesDirty(); }
        }

        public virtual void SetVerticesDirty()
        {
            m_VertsDirty = true;
        }

        public override void Rebuild(CanvasUpdate update)
        {
            if (update != CanvasUpdate.PreRender || !m_VertsDirty)
            {
                return;
            }
            m_VertsDirty = false;
            OnPopulateMesh(s_VertexHelper);
            List<UIVertex> vbo = new List<UIVertex>();
            UIVertex v = new UIVertex();
            for (int i = 0; i < s_VertexHelper.currentVertCount; i++)
            {
                s_VertexHelper.PopulateUIVertex(ref v, i);
                vbo.Add(v);
            }
            OnFillVBO(vbo);
        }

        // Stands in for the canvas update that follows LateUpdate.
        private void LateUpdate()
        {
            Rebuild(CanvasUpdate.PreRender);
        }

        // The glyphs of m_Text laid out in the rectangle, from its top-left corner.
        protected virtual void OnPopulateMesh(VertexHelper toFill)
        {
            toFill.Clear();
            RectTransform rt = rectTransform;
            TextGenerationSettings settings = new TextGenerationSettings
            {
                font = font,
                fontSize = fontSize,
                fontStyle = fontStyle,
                color = color,
                generationExtents = rt != null ? rt.sizeDelta : Vector2.zero,
                pivot = rt != null ? rt.pivot : Vector2.zero,
            };
            s_Generator.Populate(m_Text, settings);
            IList<UIVertex> verts = s_Generator.verts;
            UIVertex[] quad = new UIVertex[4];
            for (int i = 0; i < verts.Count; i++)
            {
                quad[i & 3] = verts[i];
                if ((i & 3) == 3)
                {
                    toFill.AddUIVertexQuad(quad);
                }
            }
        }

        protected virtual void OnFillVBO(List<UIVertex> vbo)
        {
        }
    }
}
