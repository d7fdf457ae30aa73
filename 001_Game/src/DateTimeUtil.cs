/*
 * Measures milliseconds from the stored epoch to the local clock reading DateTime.Now.
 */
using UnityEngine;
using System;

public class DateTimeUtil
{
    protected static DateTime _time1970 = new DateTime(1970,1,1,0,0,0);
    public static double now_millisecond()
    {
        return (DateTime.Now - _time1970).TotalMilliseconds;
    }
}
