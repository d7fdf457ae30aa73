// Stand-in for UnityEngine.RectTransform and RectTransformUtility. The anchors sit on the
// parent's pivot, so anchoredPosition is the local position's x and y; rect follows sizeDelta
// and pivot. A new size lays the object's Text out again.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        private Vector2 m_sizeDelta = new Vector2(100f, 100f);
        private Vector2 m_pivot = new Vector2(0.5f, 0.5f);

        public Vector2 sizeDelta
        {
            get { return m_sizeDelta; }
            set
            {
                if (m_sizeDelta != value)
                {
                    m_sizeDelta = value;
                    foreach (UI.Text text in GetComponents<UI.Text>())
                    {
                        text.SetVerticesDirty();
                    }
                }
            }
        }

        public Vector2 pivot
        {
            get { return m_pivot; }
            set { m_pivot = value; }
        }

        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        // In local space, relative to the pivot.
        public Rect rect
        {
            get { return new Rect(-m_pivot.x * m_sizeDelta.x, -m_pivot.y * m_sizeDelta.y, m_sizeDelta.x, m_sizeDelta.y); }
        }
    }

    public static class RectTransformUtility
    {
        // Screen space is world space here (no camera is used): the point is taken into the
        // rectangle's local space through its place in the tree.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 v = Quaternion.Inverse(rect.rotation) * ((Vector3)screenPoint - rect.position);
            Vector3 s = rect.lossyScale;
            localPoint = new Vector2(s.x == 0f ? 0f : v.x / s.x, s.y == 0f ? 0f : v.y / s.y);
            return true;
        }
    }
}
