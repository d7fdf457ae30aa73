// Stand-in for UnityEngine.Canvas and RenderMode: a canvas keeps what is set on it (nothing is drawn).
namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
        public bool overrideSorting;
    }
}
