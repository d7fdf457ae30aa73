using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the render-texture camera and shows what it renders on a raw image.
/// </summary>
public class RtCamera : MonoBehaviour
{
    public RawImage rawImage;

    public void UpdateRTCamera()
    {
        rawImage.texture = GetComponent<Camera>().targetTexture;
    }
}
