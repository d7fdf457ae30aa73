using System;
using UnityEngine.Events;

/// <summary>
/// A click on a link of a text; the argument is the link's target.
/// </summary>
[Serializable]
public class HrefClickEvent : UnityEvent<string>
{
}
