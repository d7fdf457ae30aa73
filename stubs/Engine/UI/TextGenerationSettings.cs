// Stand-in for UnityEngine.TextGenerationSettings and TextGenerator with a plain glyph layout: each
// character is a square quad fontSize wide (vertices top-left, top-right, bottom-right,
// bottom-left), placed left to right from the top-left corner of the extents; a line steps down
// fontSize and wraps at the extents' width or at '\n' (which keeps an empty quad).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public FontStyle fontStyle;
        public Vector2 generationExtents;
        public Vector2 pivot;
    }

    public class TextGenerator
    {
        private readonly List<UIVertex> m_Verts = new List<UIVertex>();

        public IList<UIVertex> verts
        {
            get { return m_Verts; }
        }

        // Positions are relative to the pivot of the extents.
        public bool Populate(string str, TextGenerationSettings settings)
        {
            m_Verts.Clear();
            float size = settings.fontSize;
            float left = -settings.pivot.x * settings.generationExtents.x;
            float right = left + settings.generationExtents.x;
            float x = left;
            float y = (1f - settings.pivot.y) * settings.generationExtents.y;
            foreach (char c in str)
            {
                if (c == '\n')
                {
                    AddQuad(x, y, 0f);
                    x = left;
                    y -= size;
                    continue;
                }
                if (x + size > right && x > left)
                {
                    x = left;
                    y -= size;
                }
                AddQuad(x, y, size);
                x += size;
            }
            return true;
        }

        // The longest line, unwrapped.
        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            int longest = 0;
            foreach (string line in str.Split('\n'))
            {
                longest = System.Math.Max(longest, line.Length);
            }
            return longest * settings.fontSize;
        }

        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            return str.Split('\n').Length * settings.fontSize;
        }

        private void AddQuad(float x, float y, float size)
        {
            m_Verts.Add(new UIVertex { position = new Vector3(x, y) });
            m_Verts.Add(new UIVertex { position = new Vector3(x + size, y) });
            m_Verts.Add(new UIVertex { position = new Vector3(x + size, y - size) });
            m_Verts.Add(new UIVertex { position = new Vector3(x, y - size) });
        }
    }
}
