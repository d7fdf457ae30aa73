/*
 * Named concrete UnityEvent subclasses for zero to four arguments, usable as field types.
 */
using UnityEngine.Events;

namespace Game.UI
{
	public class KComponentEvent : UnityEvent
	{
	}
	public class KComponentEvent<T> : UnityEvent<T>
	{
	}
	public class KComponentEvent<T0, T1> : UnityEvent<T0, T1>
	{
	}
	public class KComponentEvent<T0, T1, T2> : UnityEvent<T0, T1, T2>
	{
	}
	public class KComponentEvent<T0, T1, T2, T3> : UnityEvent<T0, T1, T2, T3>
	{
	}
}
