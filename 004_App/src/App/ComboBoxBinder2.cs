using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Fills the brand lists: the placeholder entry first, then the brand codes of the formula
    /// database.
    /// </summary>
    internal static class ComboBoxBinder2
    {
        /// <summary>
        /// The brand filter of the formula search.
        /// </summary>
        internal static void Bind(ref ComboBox comboBox)
        {
            Fill(comboBox);
        }

        /// <summary>
        /// The brand (table name) list of the custom formula header.
        /// </summary>
        internal static void BindTableNames(ref ComboBox comboBox)
        {
            Fill(comboBox);
        }

        private static void Fill(ComboBox comboBox)
        {
            comboBox.DataSource = null;
            comboBox.Items.Clear();
            comboBox.Items.Add(StringTable.Resolve(2122));
            foreach (string name in PageRecord4.GetSortedNames(Program.PrimaryFlags))
            {
                comboBox.Items.Add(name);
            }
            comboBox.SelectedIndex = 0;
        }
    }
}
