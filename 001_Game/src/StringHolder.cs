using UnityEngine;

/// <summary>
/// A list of strings kept as an asset (e.g. the bone names of a skin for DressPlayer).
/// </summary>
public class StringHolder : ScriptableObject
{
    public string[] content;
}
