// Stand-in for BuglyAgent, the crash-reporting service: the settings are logged.
using UnityEngine;

public static class BuglyAgent
{
    public static void InitWithAppId(string appId)
    {
        Debug.Log("BuglyAgent.InitWithAppId " + appId);
    }

    public static void EnableExceptionHandler()
    {
        Debug.Log("BuglyAgent.EnableExceptionHandler");
    }

    public static void ConfigDebugMode(bool enable)
    {
        Debug.Log("BuglyAgent.ConfigDebugMode " + enable);
    }
}
