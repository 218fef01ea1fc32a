/*
 * Describes a paint type by code, display label and a factor, and keeps each one in a startup
 * setting named CTSLimits_ plus its code. LoadAll walks KnownCodes, drops codes according to the
 * current user and page state, and builds each remaining definition through Create, which parses
 * the saved setting or else makes a bare definition. Factor returns an explicitly set or parsed
 * value, and otherwise a built-in value looked up by code. ToText and Parse share the !;!
 * separator, so text written by Save can be read back by Create.
 */
using App;
using RallaFen.DAO.MVC;
using System;
using System.Collections.Generic;

namespace App
{
    internal class PaintDefinition
    {
        public string Code = "";
        public string Label = "";
        /// <summary>
        /// double.MinValue marks the factor as unset; while it holds, Factor falls back to the
        /// per-code values below.
        /// </summary>
        private double factor = double.MinValue;
        public const string WbPaint = "WB Paint";
        public const string BcPaint = "BC Paint";
        public const string GvPaint = "GV Paint";
        public const string GvpPaint = "GVP Paint";
        public const string HvPaint = "HV Paint";
        public const string GmPaint = "GM Paint";
        public const string GrPaint = "GR Paint";
        public const string HbPaint = "HB Paint";
        public const string HlPaint = "HL Paint";
        public const string VbPaint = "VB Paint";
        public const string TwoKNotActivated = "2K not activated";
        public const string LfNotActivated = "LF not activated";
        public const string PrimerRts = "Primer RTS";
        public const string ClearRts = "Clear RTS";

        public PaintDefinition()
        {
        }

        /// <summary>
        /// LoadAll only builds definitions for these six codes, so constants such as GV Paint never
        /// come out of it even though Factor has a value for them.
        /// </summary>
        internal static List<string> KnownCodes = new List<string>()
        {
            "WB Paint",
            "BC Paint",
            "2K not activated",
            "LF not activated",
            "Primer RTS",
            "Clear RTS",
        };

        internal double Factor
        {
            get
            {
                // Example: Code "Clear RTS" with no factor set gives 0.18, and "WB Paint" gives
                // 0.08.
                if (factor == double.MinValue)
                {
                    switch (Code)
                    {
                        case "Primer RTS":
                        case "Clear RTS":
                        {
                            return 0.18d;
                        }
                        case "WB Paint":
                        {
                            return 0.08d;
                        }
                        case "GVP Paint":
                        case "GV Paint":
                        case "HV Paint":
                        case "BC Paint":
                        case "GR Paint":
                        case "GM Paint":
                        case "HL Paint":
                        {
                            return 0.11d;
                        }
                        case "2K not activated":
                        {
                            return 0.12d;
                        }
                        case "LF not activated":
                        {
                            return 0.11d;
                        }
                    }

                    // A code missing from the switch still gets 0.11 when it equals the text
                    // StringTable.Resolve returns for this number.
                    if (Code == StringTable.Resolve(215264))
                    {
                        return 0.11d;
                    }
                }
                else
                {
                    return factor;
                }

                // Reached by any code that neither check matches, such as "HB Paint", "VB Paint"
                // or an empty code.
                return 1d;
            }
            // Once any value is set, even one equal to a default, the getter returns it unchanged;
            // setting double.MinValue brings the defaults back.
            set { factor = value; }
        }

        internal static List<PaintDefinition> LoadAll()
        {
            List<PaintDefinition> definitions =
                new List<PaintDefinition>();
            foreach (string code in KnownCodes)
            {
                // Owner and guest users are not offered the two RTS codes.
                if (AppState.IsOwnerUser() ||
                    AppState.IsGuestUser())
                {
                    if (code == "Primer RTS" || code == "Clear RTS")
                        continue;
                }

                // With a locked page present, codes containing GVP are skipped.
                if (!AppState.ContainsLockedPage() || code.IndexOf("GVP") <= -1)
                {
                    // Since && binds tighter than ||, a code passes when the layout is not allowed
                    // or when it contains neither WB nor BC.
                    if (!AppState.IsAllowedLayout() || code.IndexOf("WB") <= -1 && code.IndexOf("BC") <= -1)
                    {
                        PaintDefinition clr = Create(code);
                        // Code and Label are overwritten here, so from a saved setting only the
                        // factor survives; the label always comes from the translation of the
                        // code.
                        clr.Code = code;
                        clr.Label = Localizer.TranslateWithFallback(code, true);
                        definitions.Add(clr);
                    }
                }
            }

            return definitions;
        }

        internal static PaintDefinition Create(string code)
        {
            string setting =
                StartupConfig.GetSetting("CTSLimits_" + code);
            PaintDefinition definition = null;
            // An empty setting means nothing was saved, so the definition holds only its code and
            // Factor uses the per-code defaults.
            if (setting != string.Empty)
            {
                definition = Parse(setting);
            }
            else
            {
                definition = new PaintDefinition();
                definition.Code = code;
            }

            return definition;
        }

        /// <summary>
        /// Writes the ToText form under the same key that Create reads, and returns true whatever
        /// the write does.
        /// </summary>
        internal bool Save()
        {
            StartupConfig.SaveSetting(
                "CTSLimits_" + Code, ToText());
            return true;
        }

        /// <summary>
        /// The raw factor field is written, not the Factor property, so an unset factor is stored
        /// as double.MinValue; for example "WB Paint", "WB" and 0.1 give "WB Paint!;!WB!;!0.1".
        /// </summary>
        internal string ToText()
        {
            return Code + "!;!" + Label + "!;!" +
                   factor.ToString();
        }

        internal static PaintDefinition Parse(string setting)
        {
            // Parts 2 to 5 are each tried as the factor, and the last one that parses wins; with
            // the three-part text ToText writes, reading parts[3] throws, and the empty catch ends
            // parsing with the factor taken from parts[2].
            string[] parts = setting.Split(new string[] {"!;!"}, StringSplitOptions.None);
            PaintDefinition definition =
                new PaintDefinition();
            try
            {
                definition.Code = parts[0];
                definition.Label = parts[1];
                double value;
                if (double.TryParse(parts[2], out value))
                {
                    definition.factor = value;
                }

                if (double.TryParse(parts[3], out value))
                {
                    definition.factor = value;
                }

                if (double.TryParse(parts[4], out value))
                {
                    definition.factor = value;
                }

                if (double.TryParse(parts[5], out value))
                {
                    definition.factor = value;
                }
            }
            catch (Exception)
            {
            }

            return definition;
        }
    }
}
