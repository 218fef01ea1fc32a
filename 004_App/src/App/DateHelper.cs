using System;
using System.Globalization;

namespace App
{
    /// <summary>
    /// Unix-time conversions and the date texts the program stores and shows. Stored times are
    /// seconds since 1970-01-01 UTC; shown times are local.
    /// </summary>
    internal static class DateHelper
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Compact stamps written by FormatNow, tried before any culture-dependent parse.
        /// </summary>
        private static readonly string[] StampFormats = { "yyyyMMddHHmmss", "yyyyMMddHHmm", "yyyyMMdd" };

        internal static DateTime FromUnixTime(double seconds)
        {
            return Epoch.AddSeconds(seconds).ToLocalTime();
        }

        /// <summary>
        /// Whole seconds, e.g. "1700000000".
        /// </summary>
        internal static string ToUnixTimeString(DateTime time)
        {
            return ((long)(time.ToUniversalTime() - Epoch).TotalSeconds).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Seconds with their fraction, so two calls a few milliseconds apart differ.
        /// </summary>
        internal static double GetUnixTimestamp()
        {
            return (DateTime.UtcNow - Epoch).TotalMilliseconds / 1000.0;
        }

        internal static string GetUnixTimestampString()
        {
            return ToUnixTimeString(DateTime.UtcNow);
        }

        /// <summary>
        /// The current time as a stamp that is safe in file names, e.g. "20240131235959".
        /// </summary>
        internal static string FormatNow()
        {
            return DateTime.Now.ToString(StampFormats[0], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The current time for log lines, e.g. "2024-01-31 23:59:59".
        /// </summary>
        internal static string GetNowString()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A stored Unix time becomes a local date and time; text that is not a number is returned
        /// as it is.
        /// </summary>
        internal static string FormatTimestamp(string seconds)
        {
            double value;
            if (double.TryParse(seconds, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return FromUnixTime(value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return seconds;
        }

        /// <summary>
        /// Shows any date text that ParseFlexibleDate reads as "yyyy-MM-dd HH:mm:ss"; other text
        /// comes back unchanged.
        /// </summary>
        internal static string NormalizeDateString(string text)
        {
            DateTime value = ParseFlexibleDate(text);
            if (value == DateTime.MinValue)
            {
                return text;
            }
            return value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads a compact stamp ("yyyyMMddHHmmss", "yyyyMMddHHmm", "yyyyMMdd"), then a Unix time in
        /// seconds, then a date in the current or the invariant culture. Text that is none of these
        /// gives DateTime.MinValue.
        /// </summary>
        internal static DateTime ParseFlexibleDate(string text)
        {
            text = text.Trim();
            DateTime value;
            if (DateTime.TryParseExact(text, StampFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                return value;
            }
            double seconds;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                return FromUnixTime(seconds);
            }
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out value)
                || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                return value;
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Joins the first and last page number of a range, e.g. "0001" and "0012" give
        /// "0001-0012"; SplitRangeParts reads it back.
        /// </summary>
        internal static string CombineTimeCodes(string start, string end)
        {
            return start + "-" + end;
        }

        /// <summary>
        /// Always returns two parts: text without a separator gives the text and "".
        /// </summary>
        internal static string[] SplitRangeParts(string range)
        {
            int index = range.IndexOf('-');
            if (index < 0)
            {
                return new string[] { range, "" };
            }
            return new string[] { range.Substring(0, index), range.Substring(index + 1) };
        }
    }
}
