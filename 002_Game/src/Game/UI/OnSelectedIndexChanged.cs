/*
 * Callback receiving an owner object and the new selected index.
 */
namespace Game.UI
{
    public delegate void OnSelectedIndexChanged(object obj, int index);
}
