using System;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Small helpers shared by the combo boxes of the edit dialogs.
    /// </summary>
    internal static class ComboBoxHelper
    {
        /// <summary>
        /// Selects the first item whose shown text equals value, ignoring case when ignoreCase is
        /// true. With no match the current selection is left as it is.
        /// </summary>
        internal static void SelectItem(ref ComboBox comboBox, string value, bool ignoreCase)
        {
            StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                if (string.Equals(comboBox.GetItemText(comboBox.Items[i]), value, comparison))
                {
                    comboBox.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// KeyPress handler: typed letters reach the combo box in upper case.
        /// </summary>
        internal static void ConvertKeyToUpper(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = char.ToUpper(e.KeyChar);
        }
    }
}
