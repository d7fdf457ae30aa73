/*
 * Shows a fraction by scaling the child "bar" horizontally; Value clamps to 0..1, and Percent
 * converts, so setting 50 gives 0.5 and reading 0.999 returns 99.
 */
using System;
using UnityEngine;

namespace Game.UI
{
	public class KProgressBar : KContainer
	{
		private float _value;
		private GameObject _bar;

		protected override void Awake()
		{
			_bar = KComponentUtil.GetChild(this.gameObject, "bar", false);
		}

		public int Percent
		{
			set { this.Value = value / 100f; }
			get { return (int) (_value*100); }
		}

		public float Value
		{
			set
			{
				_value = Math.Max(0, Math.Min(1,value));
				var rectTransform = _bar.GetComponent<RectTransform>();
				var localScale = rectTransform.localScale;
				rectTransform.localScale = new Vector3(_value, localScale.y, localScale.z);
			}
			get { return _value; }
		}

	}
}
