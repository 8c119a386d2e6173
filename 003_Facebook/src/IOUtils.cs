/*
 * Converts between whole seconds since the Unix epoch and DateTime, returning local time when
 * reading and normalizing to UTC when writing.
 */
using System;

public static class IOUtils
{
    private static readonly DateTime UTCBaseTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public static DateTime ConvertJavaSecondToDateTime(int javaSecond)
    {
        long utcTicks = javaSecond * TimeSpan.TicksPerSecond;
        utcTicks += UTCBaseTime.Ticks;
        return new DateTime(utcTicks, DateTimeKind.Utc).ToLocalTime();
    }

    public static int ConvertDateTimeToJavaSecond(DateTime dt)
    {
        long utcTicks = dt.ToUniversalTime().Ticks;
        utcTicks -= UTCBaseTime.Ticks;
        // Integer division drops sub-second ticks, so 1.9 seconds becomes 1.
        int javaSecond = (int)(utcTicks/TimeSpan.TicksPerSecond);
        return javaSecond;
    }
}
