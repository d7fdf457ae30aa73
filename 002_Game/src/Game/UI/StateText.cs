/*
 * Text states with the default localScale scaling of the shown child.
 */
using UnityEngine.UI;

namespace Game.UI
{
	public class StateText : StateChangeable<Text>
	{
	}
}
