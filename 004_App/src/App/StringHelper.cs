using System.Globalization;
using System.Text;

namespace App
{
    internal static class StringHelper
    {
        private const string Letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// Only the first character changes, e.g. "english" gives "English"; empty text (an
        /// untranslated caption) is returned as it is.
        /// </summary>
        internal static string CapitalizeFirstLetter(string text)
        {
            if (text == "")
            {
                return text;
            }
            return char.ToUpper(text[0], CultureInfo.CurrentCulture) + text.Substring(1);
        }

        /// <summary>
        /// Every word starts upper case and goes on lower case, e.g. "COLOUR tools" gives
        /// "Colour Tools".
        /// </summary>
        internal static string ToTitleCase(string text)
        {
            TextInfo textInfo = CultureInfo.CurrentCulture.TextInfo;
            return textInfo.ToTitleCase(text.ToLower(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Upper-case letters A to Z, drawn from the program's shared generator.
        /// </summary>
        internal static string GenerateRandomLetters(int count)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                builder.Append(Letters[NumberUtils2.NextRandomInt(0, Letters.Length - 1)]);
            }
            return builder.ToString();
        }
    }
}
