using UnityEngine;

/// <summary>
/// The light maps of a level, far and near, loaded from a bundle by ResourceManager.LoadAssetLightMap.
/// </summary>
public class LightMapAsset : ScriptableObject
{
    public Texture2D[] lightMapFar;
    public Texture2D[] lightMapNear;
}
