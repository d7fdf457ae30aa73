using UnityEngine;
using LuaInterface;

/// <summary>
/// Facts about the phone for the scripts.
/// </summary>
public class PhoneTools
{
    /// <summary>
    /// Calls back at once with the device id, model, operating system and memory size (MB), then
    /// releases the callback.
    /// </summary>
    public static void GetDeviceInfo(LuaFunction callback)
    {
        if (callback == null)
        {
            return;
        }
        callback.Call(SystemInfo.deviceUniqueIdentifier, SystemInfo.deviceModel, SystemInfo.operatingSystem, SystemInfo.systemMemorySize);
        callback.Release();
    }
}
