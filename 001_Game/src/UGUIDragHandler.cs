using UnityEngine;

/// <summary>
/// Named only by LuaBinder: scripts reach the component through UGUIDragHandlerWrap.
/// </summary>
public class UGUIDragHandler : MonoBehaviour
{
}
