using UnityEngine;
using UnityEngine.UI;

namespace Game.UI
{
    /// <summary>
    /// 001_Game's part of KToggleGroup; the group, its listener lists and the delegates
    /// OnSelectedIndexChanged and OnUnSelectedIndexChanged are in 002_Game/src/Game/UI.
    /// </summary>
    [RequireComponent(typeof(ToggleGroup))]
    public partial class KToggleGroup
    {
    }
}
