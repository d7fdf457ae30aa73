using UnityEngine;

/// <summary>
/// Named only by LuaBinder: scripts reach the component through UGUIPointerHandlerWrap.
/// </summary>
public class UGUIPointerHandler : MonoBehaviour
{
}
