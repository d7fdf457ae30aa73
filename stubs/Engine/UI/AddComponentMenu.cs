// Stand-in for UnityEngine.AddComponentMenu: the editor's component menu entry; it only marks the
// class.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
