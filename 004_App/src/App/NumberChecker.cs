using System.Globalization;

namespace App
{
    internal static class NumberChecker
    {
        /// <summary>
        /// True exactly when double.Parse(text) would succeed: the current culture with the same
        /// number styles. Null and empty text are not numeric.
        /// </summary>
        internal static bool IsNumeric(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value);
        }
    }
}
