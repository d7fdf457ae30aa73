/*
 * On Start, applies order either to a Canvas on this object, added if missing and set to override
 * sorting so it sorts apart from its parent canvas, or, when isUI is false, to every Renderer on
 * this object and its children.
 */
using UnityEngine;

public class UGUIDepth : MonoBehaviour
{

    public int order = 0;
    public bool isUI = false;
    // Use this for initialization
    void Start()
    {
        if (isUI)
        {
            Canvas canvas = gameObject.GetComponent<Canvas>();
            if (canvas == null)
                canvas = gameObject.AddComponent<Canvas>();
            canvas.overrideSorting = true;
            canvas.sortingOrder = order;
        }
        else
        {
            Renderer[] rs = gameObject.GetComponentsInChildren<Renderer>();

            if (rs != null)
            {
                for (int i = 0; i < rs.Length; ++i)
                {
                    rs[i].sortingOrder = order;
                }
            }
        }
    }
}
