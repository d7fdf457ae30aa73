using UnityEngine;

/// <summary>
/// Named only by LuaBinder: scripts reach the component through UGUIPointerHandlerWrap. Nothing in
/// the game calls a member of it, so it has none.
/// </summary>
public class UGUIPointerHandler : MonoBehaviour
{
}
