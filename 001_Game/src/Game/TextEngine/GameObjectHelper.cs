using UnityEngine;

namespace Game.TextEngine
{
    public static class GameObjectHelper
    {
        /// <summary>
        /// Gives the object a RectTransform of the given size whose pivot is its top-left corner,
        /// placed with that corner at position in its parent's space.
        /// </summary>
        public static RectTransform AddTopLeftRectTransform(GameObject go, Vector2 position, Vector2 size)
        {
            RectTransform rt = go.AddComponent<RectTransform>();
            rt.pivot = new Vector2(0f, 1f);
            rt.sizeDelta = size;
            rt.localPosition = position;
            return rt;
        }
    }
}
