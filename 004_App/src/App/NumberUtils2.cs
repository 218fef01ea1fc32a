using System;
using System.Globalization;

namespace App
{
    internal static class NumberUtils2
    {
        /// <summary>
        /// A whole number from min to max, both included, e.g. (0, 2) gives 0, 1 or 2. The draw uses
        /// NumberUtils.RandomBetween, so the program shares one generator.
        /// </summary>
        internal static int NextRandomInt(double min, double max)
        {
            return (int)Math.Min(Math.Floor(NumberUtils.RandomBetween(min, max + 1.0)), max);
        }

        /// <summary>
        /// Reads an integer in the current culture; empty, null or non-integer text gives the
        /// fallback.
        /// </summary>
        internal static int ParseIntOrDefault(string text, int fallback)
        {
            int value;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value))
            {
                return value;
            }
            return fallback;
        }
    }
}
