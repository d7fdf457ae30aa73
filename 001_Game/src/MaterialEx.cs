using UnityEngine;

/// <summary>
/// Material helpers for the scripts.
/// </summary>
public class MaterialEx
{
    /// <summary>
    /// The renderer's own materials (copies of the shared ones), as an array the scripts can index.
    /// </summary>
    public static System.Array GetMaterials(Renderer renderer)
    {
        return renderer.materials;
    }
}
