// Stand-in for BuglyAgent, the crash-reporting service: the settings are logged and kept.
using UnityEngine;

public static class BuglyAgent
{
    public static string AppId;
    public static bool ExceptionHandlerEnabled;
    public static bool DebugMode;

    public static void InitWithAppId(string appId)
    {
        AppId = appId;
        Debug.Log("BuglyAgent.InitWithAppId " + appId);
    }

    public static void EnableExceptionHandler()
    {
        ExceptionHandlerEnabled = true;
        Debug.Log("BuglyAgent.EnableExceptionHandler");
    }

    public static void ConfigDebugMode(bool enable)
    {
        DebugMode = enable;
        Debug.Log("BuglyAgent.ConfigDebugMode " + enable);
    }
}
