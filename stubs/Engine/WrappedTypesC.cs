// Stand-in for the engine types that only the game's Lua wrappers name (TrackedReferenceWrap,
// ISerializationCallbackReceiverWrap): the types alone, nothing of them is called.
namespace UnityEngine
{
    public abstract class TrackedReference
    {
    }

    public interface ISerializationCallbackReceiver
    {
    }
}
