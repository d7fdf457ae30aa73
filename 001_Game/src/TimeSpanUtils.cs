/*
 * Converts a DateTime into a whole count of Unix-epoch seconds held in a uint.
 */
using System;

public static class TimeSpanUtils
{
    private static readonly DateTime _time1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    // Seconds since 1970-01-01 UTC.
    public static uint ConvertDateTimeToUInt(DateTime time)
    {
        // Local times are shifted to UTC first, and the cast drops fractions, so 90.7 seconds past
        // the epoch gives 90.
        return (uint)(time.ToUniversalTime() - _time1970).TotalSeconds;
    }
}
