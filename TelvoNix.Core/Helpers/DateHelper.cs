using System;
using System.Globalization;

namespace TelvoNix.Core.Helpers
{
    /// <summary>
    /// Unix time conversions and the date and time strings that are sent and shown.
    /// </summary>
    public static class DateHelper
    {
        public static long DateTimeToUnix(DateTime dateTime)
        {
            return new DateTimeOffset(dateTime).ToUnixTimeSeconds();
        }

        public static string CurrentDateToString(string format)
        {
            return DateTime.Now.ToString(format, CultureInfo.InvariantCulture);
        }

        public static string CurrentTimeToString(string format)
        {
            return DateTime.Now.ToString(format, CultureInfo.InvariantCulture);
        }

        public static string UnixTimeToLocalDateTimeFormatString(long unixTime, string format)
        {
            return UnixTimeToLocal(unixTime).ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Formats the local time of day, a TimeSpan, so the format takes TimeSpan specifiers.
        /// </summary>
        public static string UnixTimeToLocalTimeFormatString(long unixTime, string format)
        {
            return UnixTimeToLocal(unixTime).TimeOfDay.ToString(format, CultureInfo.InvariantCulture);
        }

        private static DateTime UnixTimeToLocal(long unixTime)
        {
            return DateTimeOffset.FromUnixTimeSeconds(unixTime).LocalDateTime;
        }
    }
}
