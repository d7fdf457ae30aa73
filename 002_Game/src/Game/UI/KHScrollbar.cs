/*
 * Scrollbar subclass whose SetDirection hook fixes the direction to left-to-right.
 */
using UnityEngine.UI;

namespace Game.UI
{
	public class KHScrollbar : KScrollbar
	{
		protected override void SetDirection()
		{
			base.direction = Direction.LeftToRight;
		}
	}
}
