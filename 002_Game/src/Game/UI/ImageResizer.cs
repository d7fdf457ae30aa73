using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Game.UI
{
    public class ImageResizer : UIBehaviour
    {
        private RectTransform _transform;
        private Vector2 _originalSize;
        private float _scaleX = 1f;
        private float _scaleY = 1f;

        /// <summary>
        /// Size is captured once here. Resize scales this base, so calls never compound: base
        /// 100x40 with Resize(2, 0.5) gives 200x20.
        /// </summary>
        protected override void Awake()
        {
            _transform = this.GetComponent<RectTransform>();
            _originalSize = new Vector2(_transform.sizeDelta.x, _transform.sizeDelta.y);
            // Scales stored by a Resize before Awake are applied now.
            Resize(_scaleX, _scaleY);
        }

        public void Resize(float scaleX, float scaleY)
        {
            _scaleX = scaleX;
            _scaleY = scaleY;
            // Before Awake, the scales are only stored; Awake applies them.
            if (_transform != null)
            {
                _transform.sizeDelta = new Vector2(_originalSize.x*_scaleX, _originalSize.y*_scaleY);
            }
        }
    }
}
