using UnityEngine;

/// <summary>
/// One skin part of a DressPlayer suit: the component it fills, the bones its mesh is bound to
/// and the loaded asset holding the mesh.
/// </summary>
public class DressData
{
    public string componentName;
    public string[] boneNames;
    public GameObject srcAsset;
}
