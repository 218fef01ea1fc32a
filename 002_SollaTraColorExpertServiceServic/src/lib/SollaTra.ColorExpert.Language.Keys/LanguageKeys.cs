// The language keys of the older pages and the texts they look up. Each key's value is its own name; the language
// files map it to text.
using SollaTra.Common.Language;

namespace SollaTra.ColorExpert.Language.Keys
{
    /// <summary>
    /// The values are the keys. Changing one needs the same change in every language file, while
    /// renaming a field alone does not.
    /// </summary>
    public static class CELanguageKeys
    {
        public const string POSITIONNAME1_5 = "POSITIONNAME1_5";
        public const string POSITIONNAME1_6 = "POSITIONNAME1_6";
        public const string POSITIONNAME2_5 = "POSITIONNAME2_5";
        public const string POSITIONNAME2_6 = "POSITIONNAME2_6";
        public const string POSITIONNAME3_5 = "POSITIONNAME3_5";
        public const string POSITIONNAME3_6 = "POSITIONNAME3_6";
        public const string POSITIONNAME4_5 = "POSITIONNAME4_5";
        public const string POSITIONNAME4_6 = "POSITIONNAME4_6";
        public const string POSITIONNAME5_5 = "POSITIONNAME5_5";
        public const string POSITIONNAME5_6 = "POSITIONNAME5_6";
        public const string POSITIONNAME6_6 = "POSITIONNAME6_6";
        public const string SINGLESAMPLEDELCONFIRMED_TITLE1 = "SINGLESAMPLEDELCONFIRMED_TITLE1";
        public const string S_CENTER = "S_CENTER";
    }

    public static class LabelKeys
    {
        public const string CEDCPSETTING_WINDOWTEXT = "CEDCPSETTING_WINDOWTEXT";
        /// <summary>
        /// Keep these values exactly as spelled, lower-case l included, because the lookup uses
        /// them as written.
        /// </summary>
        public const string POSSETTING_LITTlELT1 = "POSSETTING_LITTlELT1";
        public const string POSSETTING_LITTlELT2 = "POSSETTING_LITTlELT2";
    }

    public static class MessageKeys
    {
        public const string ME_4100 = "ME_4100";
        public const string ME_4101 = "ME_4101";
        public const string ME_4104 = "ME_4104";
        public const string ME_4106 = "ME_4106";
    }

    public static class MessageConst
    {
        /// <summary>The caption of the message boxes.</summary>
        public static string APPLICATION_TITLE => LanguageTranslate.Translate(nameof(APPLICATION_TITLE));
    }

    /// <summary>What of a control a translated label sets.</summary>
    public enum LabelSettype
    {
        Content
    }

    public static class LanguageConverter
    {
        /// <summary>
        /// All three methods do the same lookup, so which one a caller picks does not change the
        /// text.
        /// </summary>
        public static string GetRegularLabelValue(string key)
        {
            return LanguageTranslate.Translate(key);
        }

        public static string GetButtonValue(string key)
        {
            return LanguageTranslate.Translate(key);
        }

        public static string GetMessageBoxValue(string key)
        {
            return LanguageTranslate.Translate(key);
        }
    }
}
