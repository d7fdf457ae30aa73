using UnityEngine;
using UnityEngine.UI;

namespace Game.UI
{
    /// <summary>
    /// 001_Game's part of KToggle; the toggle itself is in 002_Game/src/Game/UI/KToggle.cs. This
    /// part makes the toggle a state child of its parent: a state set here goes to its own state
    /// children, as its pointer events do.
    /// </summary>
    public partial class KToggle : IStateChangeable
    {
        public string State
        {
            get { return _currentState; }
            set { SetState(value); }
        }
    }
}
