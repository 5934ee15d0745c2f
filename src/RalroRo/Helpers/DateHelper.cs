using System;
using System.Globalization;

namespace RalroRo.Helpers
{
    public static class DateHelper
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// The present moment as seconds since 1970-01-01 UTC.
        /// </summary>
        public static string GetRealTime()
        {
            return ((long)(DateTime.UtcNow - Epoch).TotalSeconds).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The present moment in UTC as "yyyyMMddHHmmss", the 14 characters of a saved TimeStamp;
        /// later moments sort after earlier ones.
        /// </summary>
        public static string GetTimeStamp()
        {
            return DateTime.UtcNow.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }
    }
}
