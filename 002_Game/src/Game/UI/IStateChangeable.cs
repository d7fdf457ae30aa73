/*
 * Contract for components exposing a readable and writable string State.
 */
namespace Game.UI
{
    public interface IStateChangeable
    {
        string State { set; get; }
    }
}
