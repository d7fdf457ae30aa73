using System;

public static class TimeSpanUtils
{
    private static readonly DateTime _time1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Seconds since 1970-01-01 UTC. Local and Unspecified times are taken as local;
    /// times outside the uint range are clamped.
    /// </summary>
    public static uint ConvertDateTimeToUInt(DateTime time)
    {
        double seconds = (time.ToUniversalTime() - _time1970).TotalSeconds;
        if (seconds <= 0)
        {
            return 0;
        }
        if (seconds >= uint.MaxValue)
        {
            return uint.MaxValue;
        }
        return (uint)seconds;
    }
}
