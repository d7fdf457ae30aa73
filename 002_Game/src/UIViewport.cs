/*
 * Each LateUpdate, fits this camera's viewport to the screen box between two world transforms as
 * seen through sourceCamera, which defaults to the main camera, and scales the orthographic size
 * with the box height.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof (Camera))]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public float fullSize = 1f;
    public Transform topLeft;
    public Transform bottomRight;

    private Camera mCam;

    void Start()
    {
        mCam = GetComponent<Camera>();
        if (sourceCamera == null)
            sourceCamera = Camera.main;
    }

    void LateUpdate()
    {
        if (topLeft != null && bottomRight != null)
        {
            // Only topLeft's activity decides whether the camera draws; with either transform
            // unassigned, the camera is left untouched.
            if (topLeft.gameObject.activeInHierarchy)
            {
                Vector3 p0 = sourceCamera.WorldToScreenPoint(topLeft.position);
                Vector3 p1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

                // Screen points become normalized viewport values: on a 1000×800 screen, p0
                // (100,600) and p1 (400,200) give x 0.1, y 0.25, width 0.3 and height 0.5, so
                // ortho is 0.5 times fullSize.
                Rect rect = new Rect(
                    p0.x/Screen.width,
                    p1.y/Screen.height,
                    (p1.x - p0.x)/Screen.width,
                    (p0.y - p1.y)/Screen.height);

                float ortho = fullSize*rect.height;

                if (rect != mCam.rect)
                    mCam.rect = rect;
                if (mCam.orthographicSize != ortho)
                    mCam.orthographicSize = ortho;

                mCam.enabled = true;
            }
            else
            {
                mCam.enabled = false;
            }
        }
    }
}
