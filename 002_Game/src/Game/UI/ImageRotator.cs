/*
 * Lets a UI element rotate about its centre. Awake moves the pivot to the middle and offsets the
 * anchored position by half the size right and down, which keeps a rect with a top-left pivot in
 * place; setting angleZ then applies a Z rotation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Game.UI
{
    public class ImageRotator:UIBehaviour
    {
        private RectTransform _rect;
        private float _angleZ;

        protected override void Awake()
        {
            _rect = this.GetComponent<RectTransform>();
            Vector2 pos = _rect.anchoredPosition;
            _rect.anchoredPosition = new Vector2(pos.x + _rect.sizeDelta.x*0.5f, pos.y - _rect.sizeDelta.y*0.5f);
            _rect.pivot = new Vector2(0.5f, 0.5f);
        }

        public float angleZ
        {
            get { return _angleZ; }
            set
            {
                // C# % keeps the sign, so 370 gives 10 and -30 stays -30.
                _angleZ = value%360;
                RotateZ(_angleZ);
            }
        }

        public float foo;

        void RotateZ(float angle)
        {
            _rect.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }
    }
}
