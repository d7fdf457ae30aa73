/*
 * Callback type taking one object argument and returning nothing.
 */
namespace Game.UI
{
    public delegate void OnClickButtonCallBack(object obj);
}
