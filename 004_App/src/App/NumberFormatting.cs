/*
 * Rounds and formats numbers with a precision chosen at each call by
 * StartupConfig.IsReportEnabledA(): two decimal places when it returns true, one otherwise. String
 * inputs are parsed with Double.TryParse under the current culture. When parsing fails, the string
 * overloads fall back to 0 or to a string-table text.
 */
using System;

namespace App
{
    class NumberFormatting
    {
        #region Decimal

        /// <summary>
        /// The float is widened to double before rounding, so its binary error carries over: 2.675f
        /// widens to just below 2.675 and rounds to 2.67 at two places.
        /// </summary>
        internal static Double RoundValue(float value)
        {
            if (StartupConfig.IsReportEnabledA())
                return Math.Round((Double)value, 2);
            return Math.Round((Double)value, 1);
        }
        internal static Double RoundValue(String value)
        {
            Double parsed = 0;
            if (Double.TryParse(value, out parsed))
                return RoundValue(parsed);
            return 0;
        }
        internal static Double RoundValue(double value)
        {
            if (StartupConfig.IsReportEnabledA())
                return Math.Round(value, 2);
            return Math.Round(value, 1);
        }
        internal static String FormatValue(String value)
        {
            Double parsed = 0;
            if (Double.TryParse(value, out parsed))
                return FormatValue(parsed);
            return StringTable.Resolve(3018);
        }
        internal static String FormatValue(double value)
        {
            if (StartupConfig.IsReportEnabledA())
            {
                return value.ToString(StringTable.Resolve(10492));
            }
            else {
                return value.ToString(StringTable.Resolve(3271));

            }
        }
        /// <summary>
        /// Returns the same table entries that FormatValue(double) uses, so callers that format
        /// values themselves stay in step with it.
        /// </summary>
        internal static String GetNumberFormat()
        {
            {
                if (StartupConfig.IsReportEnabledA())
                {
                    return StringTable.Resolve(10492);
                }
                else
                {
                    return StringTable.Resolve(3271);
                }
            }
        }
        #endregion Decimal
    }
}
