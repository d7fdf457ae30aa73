/*
 * Callback receiving an owner object and the stored selected index.
 */
namespace Game.UI
{
    public delegate void OnUnSelectedIndexChanged(object obj, int index);
}
