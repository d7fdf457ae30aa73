/*
 * Image whose raycast hit test defers to its PolygonCollider2D: a screen point is accepted only
 * when a 2D physics ray from the event camera first hits that collider.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImagePlus:Image
{
    PolygonCollider2D collider;
    RectTransform rt;

    void Awake()
    {
        collider =  this.GetComponent<PolygonCollider2D>();
    }

    public override bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        return ContainsPoint(sp,eventCamera); // Collider
    }

    // Check if the screen position "p" hits this game object's Collider.
    bool ContainsPoint(Vector2 p,Camera camera)
    {
        bool isContain = false;
        Ray ray= camera.ScreenPointToRay(p);
        // Only the first hit within 1000 units counts, so another collider in front blocks the
        // hit.
        RaycastHit2D hitInfo=Physics2D.Raycast(ray.origin, ray.direction, 1000);

        if (hitInfo && hitInfo.collider==collider)
            isContain = true;
        return isContain;
    }
}
