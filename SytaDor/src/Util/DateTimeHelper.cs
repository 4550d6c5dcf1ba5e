using System;

namespace SytaDor.Util
{
    public static class DateTimeHelper
    {
        private static readonly DateTime JAVA_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Milliseconds since 1970-01-01 UTC, as local time.
        /// </summary>
        public static DateTime JavaTimeToDateTime(long javaTimeMs)
        {
            return JAVA_EPOCH.AddMilliseconds(javaTimeMs).ToLocalTime();
        }

        /// <summary>
        /// A time as milliseconds since 1970-01-01 UTC.
        /// </summary>
        public static long DateTimeToJavaTime(DateTime dateTime)
        {
            return (long)(dateTime.ToUniversalTime() - JAVA_EPOCH).TotalMilliseconds;
        }

        /// <summary>
        /// A span as hours, minutes and seconds, e.g. "01:02:03".
        /// </summary>
        public static string GetElapsedTimeString(TimeSpan span)
        {
            return string.Format("{0:00}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds);
        }
    }
}
