/*
 * Defines a fixed set of filter modes as a class-based enumeration, registering each instance in a
 * shared dictionary keyed by name in the same way as ExportFormat. Two Parse overloads map either
 * display text or a numeric id back to an instance. GetDisplayName gives each mode a resolved
 * label, and PopulateComboBox fills a combo box with the translated choices.
 */
namespace App {
    internal sealed class FilterMode {
        private readonly string name;
        private readonly int value;

        private FilterMode(int value,
            string name) {
            this.name = name;
            this.value = value;
            // This is the same initialization-order guard as in ExportFormat: the static instances
            // below reach this constructor before the dictionary initializer runs.
            if (instances == null) {
                instances = new System.Collections.Generic.Dictionary<string, FilterMode>();
            }
            instances[name] = this;
        }

        internal static readonly FilterMode Any = new FilterMode(1, StringTable.Resolve(103755));
        internal static readonly FilterMode StartsWith = new FilterMode(2, StringTable.Resolve(103780));
        internal static readonly FilterMode Unspecified = new FilterMode(3, StringTable.Resolve(103801));
        internal static readonly FilterMode EndsWith = new FilterMode(4, StringTable.Resolve(103735));
        internal static readonly FilterMode Regex = new FilterMode(5, StringTable.Resolve(72465));

        private static System.Collections.Generic.Dictionary<string, FilterMode> instances =
            instances ?? new System.Collections.Generic.Dictionary<string, FilterMode>();

        /// <summary>
        /// Any and StartsWith match only the upper-cased translation of their names, so the caller
        /// must upper-case displayed text before passing it in. Text that matches nothing,
        /// including null, gives Unspecified rather than null.
        /// </summary>
        public static FilterMode Parse(string text) {
            if (text == Localizer.LookupTranslation(Any.ToString(), false).ToUpper())
                return Any;
            if (text == Localizer.LookupTranslation(StartsWith.ToString(), false).ToUpper())
                return StartsWith;

            if (text == StringTable.Resolve(103735) ||
                text == EndsWith.ToString())
                return EndsWith;
            if (text == Regex.ToString())
                return Regex;
            return Unspecified;
        }

        /// <summary>
        /// Only ids 1 and 2 are mapped; 3, 4, 5 and any other value all give Unspecified.
        /// </summary>
        public static FilterMode Parse(int id) {
            if (id == 1)
                return Any;
            if (id == 2)
                return StartsWith;
            return Unspecified;
        }

        internal string GetDisplayName() {
            // Any yields an empty label, and Unspecified falls through to the final resolved
            // string.
            if (name.ToString() == Any.ToString())
                return "";
            if (name.ToString() == StartsWith.ToString())
                return StringTable.Resolve(103740);
            if (name.ToString() == EndsWith.ToString())
                return StringTable.Resolve(103745);
            if (name.ToString() == Regex.ToString())
                return StringTable.Resolve(103750);

            return StringTable.Resolve(96947);
        }

        public override string ToString() {
            return name;
        }

        internal static void PopulateComboBox(System.Windows.Forms.ComboBox comboBox) {
            // The blank first item puts the translated Any at index 1 and StartsWith at index 2,
            // which match the ids Parse(int) accepts. StartsWith is left out when
            // AppState.ContainsLockedPage returns true.
            comboBox.Items.Add("");
            comboBox.Items.Add(Localizer.LookupTranslation(Any.ToString(), false));
            if (!AppState.ContainsLockedPage())
                comboBox.Items.Add(Localizer.LookupTranslation(StartsWith.ToString(), false));
        }
    }
}
