/*
 * Subclass of KScrollbar whose direction is always set top-to-bottom.
 */
using UnityEngine;

namespace Game.UI
{
    public class KVScrollbar : KScrollbar
    {
        protected override void SetDirection()
        {
            direction = Direction.TopToBottom;
        }
    }
}
