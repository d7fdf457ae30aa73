/*
 * UnityEvent carrying an int; AddListener just forwards to the base.
 */
using UnityEngine.Events;

namespace Game.UI
{
	public class PageChangedEvent : UnityEvent<int>
	{
		public new void AddListener(UnityAction<int> call)
		{
			base.AddListener(call);
		}
	}
}
