// Stand-in for UnityEngine.SystemInfo: the facts of the phone the stand-in plays.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceModel { get { return "StandIn Phone"; } }
        public static string deviceUniqueIdentifier { get { return "00000000000000000000000000000000"; } }
        public static string operatingSystem { get { return "Android OS 10 / API-29"; } }
        public static int systemMemorySize { get { return 4096; } }
    }
}
