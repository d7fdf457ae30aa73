using UnityEngine;

/// <summary>
/// The platform the game runs on, for the scripts (they get the RuntimePlatform value as a number).
/// </summary>
public class PlatformUtil
{
    public static RuntimePlatform platform
    {
        get { return Application.platform; }
    }
}
