// Stand-in for the engine UI types that only the Lua wrappers name: EventSystem, the remaining
// handler interfaces, CanvasScaler, GridLayoutGroup and InputField with its SubmitEvent. They
// hold nothing; the wrappers only register them.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
    }

    public interface ICancelHandler : IEventSystemHandler { }
    public interface IDeselectHandler : IEventSystemHandler { }
    public interface IDropHandler : IEventSystemHandler { }
    public interface IInitializePotentialDragHandler : IEventSystemHandler { }
    public interface IMoveHandler : IEventSystemHandler { }
    public interface IScrollHandler : IEventSystemHandler { }
    public interface ISubmitHandler : IEventSystemHandler { }
}

namespace UnityEngine.UI
{
    public class CanvasScaler : UIBehaviour
    {
    }

    public abstract class LayoutGroup : UIBehaviour
    {
    }

    public class GridLayoutGroup : LayoutGroup
    {
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
    }
}
