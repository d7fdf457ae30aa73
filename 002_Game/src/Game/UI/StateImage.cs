/*
 * Image states: scaling goes to the first ImageResizer found under this object, if there is one.
 */
using UnityEngine.UI;

namespace Game.UI
{
	public class StateImage : StateChangeable<Image>
	{
		protected override void UpdateScale()
		{
			ImageResizer resizer = GetComponentInChildren<ImageResizer>();
			if (resizer != null)
			{
				resizer.Resize(_scaleX, _scaleY);
			}
		}
	}
}
