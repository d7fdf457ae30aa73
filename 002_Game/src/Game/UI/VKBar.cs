/*
 * Declares an internal class that has no members.
 */
namespace Game.UI
{
    internal class VKBar
    {
    }
}
