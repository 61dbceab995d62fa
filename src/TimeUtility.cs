using System;

/// <summary>
/// Time conversions for server timestamps.
/// </summary>
public static class TimeUtility
{
    /// <summary>
    /// Unix seconds to local time.
    /// </summary>
    public static DateTime ConvertIntDateTime(double seconds)
    {
        return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime();
    }
}
