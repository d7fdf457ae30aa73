/*
 * Shows a 0 to 1 fill by sliding the first child horizontally across this rect's width.
 */
using UnityEngine;

namespace Game.UI
{
    public class MaskPercentBar : KContainer, IPercentBar
    {
        private float _value = 0;

        public int Percent
        {
            set { Value = value * 0.01f; }
            // Truncates, so a Value of 0.999 reads as 99.
            get { return (int) (_value * 100f); }
        }

        public float Value
        {
            set
            {
                // Compared before clamping, so an unchanged raw value returns early.
                if (value == _value)
                {
                    return;
                }

                _value = System.Math.Max(0, System.Math.Min(1f, value));
                RectTransform rect = GetComponent<RectTransform>();
                float parentWidth = rect.sizeDelta.x;
                // Maps 1 to x 0 and 0 to minus the full width: at width 200, 0.25 gives -150.
                float x = _value*parentWidth - parentWidth;

                RectTransform maskRect = this.transform.GetChild(0).gameObject.GetComponent<RectTransform>();
                Vector2 pos = maskRect.anchoredPosition;
                maskRect.anchoredPosition = new Vector2(x, pos.y);
            }
            get { return _value; }
        }
    }
}
