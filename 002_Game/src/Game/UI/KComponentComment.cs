/*
 * Component holding only a public string, editable on a GameObject.
 */
using UnityEngine.EventSystems;

namespace Game.UI
{
    public class KComponentComment : UIBehaviour
    {
        public string comment;
    }
}
