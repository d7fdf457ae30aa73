using UnityEngine;

/// <summary>
/// Named only by LuaBinder: scripts reach the component through UGUIClickHandlerWrap.
/// </summary>
public class UGUIClickHandler : MonoBehaviour
{
}
