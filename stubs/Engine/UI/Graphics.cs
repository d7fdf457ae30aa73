// Stand-in for the engine UI's graphics: Graphic, MaskableGraphic, Image, RawImage, Mask,
// GraphicRaycaster and the canvas interfaces. Nothing is drawn; the values are kept.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum FontStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldAndItalic = 3,
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }
}

namespace UnityEngine.UI
{
    public enum CanvasUpdate
    {
        /// <summary>
        /// Only PreRender exists here; the engine's CanvasUpdate also has the layout stages and
        /// LatePreRender, with PreRender keeping its value 3.
        /// </summary>
        PreRender = 3,
    }

    public interface ICanvasElement
    {
        void Rebuild(CanvasUpdate executing);
        Transform transform { get; }
        void LayoutComplete();
        void GraphicUpdateComplete();
        bool IsDestroyed();
    }

    public interface IMaskable
    {
        void RecalculateMasking();
    }

    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour, ICanvasElement
    {
        private static Material s_defaultMaterial;

        private Color m_Color = Color.white;
        private Material m_Material;

        // Shared by every graphic without a material of its own, as in the engine.
        private static Material defaultGraphicMaterial
        {
            get
            {
                if (s_defaultMaterial == null)
                {
                    s_defaultMaterial = new Material("Default UI Material");
                }
                return s_defaultMaterial;
            }
        }

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public virtual Material material
        {
            get { return m_Material != null ? m_Material : defaultGraphicMaterial; }
            set { m_Material = value; }
        }

        public RectTransform rectTransform
        {
            get { return GetComponent<RectTransform>(); }
        }

        public virtual void Rebuild(CanvasUpdate update) { }
        public virtual void LayoutComplete() { }
        public virtual void GraphicUpdateComplete() { }

        // Whether the screen point falls on the graphic's rectangle.
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            RectTransform rt = rectTransform;
            if (rt == null || !isActiveAndEnabled)
            {
                return false;
            }
            Vector2 p;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, sp, eventCamera, out p);
            Rect r = rt.rect;
            if (p.x < r.x || p.y < r.y || p.x > r.x + r.width || p.y > r.y + r.height)
            {
                return false;
            }
            // Only this object's filters are asked; the engine's Graphic.Raycast also walks up the
            // parents and asks their filters, such as a CanvasGroup's.
            foreach (ICanvasRaycastFilter filter in GetComponents<ICanvasRaycastFilter>())
            {
                if (!filter.IsRaycastLocationValid(sp, eventCamera))
                {
                    return false;
                }
            }
            return true;
        }
    }

    public abstract class MaskableGraphic : Graphic, IMaskable
    {
        public virtual void RecalculateMasking() { }
    }

    public class Image : MaskableGraphic, ICanvasRaycastFilter
    {
        private float m_FillAmount = 1f;

        public Sprite sprite;

        // Kept within 0..1.
        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
        }

        public virtual bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
        {
            // Always true: the engine's Image tests the sprite's alpha against
            // alphaHitTestMinimumThreshold and passes every point only at the default threshold of
            // 0.
            return true;
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;
    }

    /// <summary>
    /// Unlike the engine's Mask, it neither clips its children nor implements ICanvasRaycastFilter.
    /// </summary>
    public class Mask : UIBehaviour
    {
    }

    public class GraphicRaycaster : BaseRaycaster
    {
        public enum BlockingObjects
        {
            None = 0,
        }

        public bool ignoreReversedGraphics = true;
        public BlockingObjects blockingObjects = BlockingObjects.None;

        public int sortOrderPriority { get { return int.MinValue; } }
        public int renderOrderPriority { get { return int.MinValue; } }

        // No camera: the canvas is drawn over the screen.
        public Camera eventCamera { get { return null; } }

        // The graphics below this object hit at the pointer's position, the last in the tree
        // (drawn on top) first.
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            List<Graphic> hits = new List<Graphic>();
            foreach (Graphic g in GetComponentsInChildren<Graphic>())
            {
                if (g.Raycast(eventData.position, eventCamera))
                {
                    hits.Add(g);
                }
            }
            hits.Reverse();
            foreach (Graphic g in hits)
            {
                resultAppendList.Add(new RaycastResult { gameObject = g.gameObject });
            }
        }
    }
}
