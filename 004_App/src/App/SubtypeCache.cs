using System.Collections.Generic;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The subtype codes of CodeTables.AllCodes and the names they are shown under in the current
    /// language. Records store the code; lists and grids show the name.
    /// </summary>
    internal static class SubtypeCache
    {
        private static Dictionary<string, string> nameByCode = new Dictionary<string, string>();
        private static Dictionary<string, string> codeByName = new Dictionary<string, string>();

        /// <summary>
        /// Rebuilds both directions from the loaded translations, so it must run after
        /// Localizer.LoadStrings. A code without a translation is shown as itself; when two codes
        /// share a name, the name maps back to the first of them.
        /// </summary>
        internal static void Initialize()
        {
            Dictionary<string, string> names = new Dictionary<string, string>();
            Dictionary<string, string> codes = new Dictionary<string, string>();
            foreach (string code in CodeTables.AllCodes)
            {
                if (names.ContainsKey(code))
                {
                    continue;
                }
                string name = Localizer.LookupTranslation(code, true);
                names.Add(code, name);
                if (!codes.ContainsKey(name))
                {
                    codes.Add(name, code);
                }
            }
            nameByCode = names;
            codeByName = codes;
        }

        /// <summary>
        /// Lists the "any" entry (StringTable 2122, which the dialogs read as no choice) and then
        /// every subtype name, and selects the first entry.
        /// </summary>
        internal static void FillComboBox(ref ComboBox comboBox)
        {
            comboBox.Items.Clear();
            comboBox.Items.Add(StringTable.Resolve(2122));
            foreach (string name in nameByCode.Values)
            {
                comboBox.Items.Add(name);
            }
            comboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// With toName set a stored code becomes its shown name, otherwise a shown name becomes its
        /// code. Text that is neither, such as a free lot number, passes through unchanged.
        /// </summary>
        internal static string Transform(string text, bool toName)
        {
            Dictionary<string, string> map = toName ? nameByCode : codeByName;
            string result;
            if (map.TryGetValue(text, out result))
            {
                return result;
            }
            return text;
        }
    }
}
