namespace App
{
    /// <summary>
    /// Column names of the colour-difference chart tables, and the number format of their values.
    /// </summary>
    internal static class Statics
    {
        internal const string CODE = "code";
        internal const string NUMBER = "number";
        internal const string DECIMAL_NUMBER = "decimal_number";
        internal const string COLOR_NUMBER = "color_number";
        internal const string COLOR_TONE = "color_tone";
        internal const string COLOR_SERIAL = "color_serial";
        internal const string COLOR = "color";
        internal const string L = "l";
        internal const string A = "a";
        internal const string B = "b";
        internal const string DELTA_L = "delta_l";
        internal const string DELTA_A = "delta_a";
        internal const string DELTA_B = "delta_b";
        internal const string DELTA_C = "delta_c";
        internal const string DELTA_H = "delta_h";
        internal const string DELTA_E = "delta_e";
        internal const string GPI = "gpi";
        internal const string ISSELECTED = "isselected";
        internal const string OPENED = "opened";
        internal const string LABDATA = "labdata";
        internal const string FORM_PIC = "form_pic";
        /// <summary>
        /// One decimal place, e.g. 1.25 shows as "1.3".
        /// </summary>
        internal const string FORMAT_FIRSTONE = "0.0";
    }
}
