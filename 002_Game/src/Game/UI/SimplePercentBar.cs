/*
 * Shows a clamped 0 to 1 value as the horizontal scale of a StateImage on the same object.
 */
using UnityEngine.EventSystems;

namespace Game.UI
{
    public class SimplePercentBar : UIBehaviour, IPercentBar
    {
        private float _value=0;
        private StateImage _bar;
        public int Percent
        {
            set { Value = value * 0.01f; }
            // Truncates toward zero rather than rounding.
            get { return (int) (_value*100f); }
        }

        public float Value
        {
            set
            {
                // Out-of-range input is clamped, so 1.5 becomes 1 and Percent 150 reads back as
                // 100.
                _value = System.Math.Max(0, System.Math.Min(1f, value));
                _bar.ScaleX = _value;
            }
            get { return _value; }
        }

        // Found on Awake, so Percent and Value can be set right after instantiation.
        protected override void Awake()
        {
            _bar = GetComponent<StateImage>();
        }

        protected void Update()
        {
        }
    }
}
