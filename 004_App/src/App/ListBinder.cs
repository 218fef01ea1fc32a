using App;
using System.Data;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Static class containing helper methods to bind data into combo boxes and list boxes.
    /// </summary>
    internal static class ListBinder
    {
        /// <summary>
        /// Binds data to a combo box
        /// </summary>
        /// <param name="table">The data table as a source of data</param>
        /// <param name="comboBox">The combo box to bind data to</param>
        /// <param name="displayColumn">The column to use as display values</param>
        /// <param name="valueColumn">The column to use as values</param>
        internal static void BindComboBox(System.Data.DataTable table, ref System.Windows.Forms.ComboBox comboBox, string displayColumn, string valueColumn)
        {
            comboBox.DataSource = table.DefaultView;
            comboBox.DisplayMember = displayColumn;
            comboBox.ValueMember = valueColumn;
        }

        /// <summary>
        /// Binds data to a list box
        /// </summary>
        /// <param name="table">The data table as a source of data</param>
        /// <param name="listBox">The list box to bind data to</param>
        /// <param name="displayColumn">The column to use as display values</param>
        /// <param name="valueColumn">The column to use as values</param>
        internal static void BindListBox(System.Data.DataTable table, ref System.Windows.Forms.ListBox listBox, string displayColumn, string valueColumn)
        {
            listBox.DataSource = table.DefaultView;
            listBox.DisplayMember = displayColumn;
            listBox.ValueMember = valueColumn;
        }

        /// <summary>
        /// Unbinds data from a list box
        /// </summary>
        /// <param name="listBox">The list box to unbind data from</param>
        internal static void ClearListBinding(ref System.Windows.Forms.ListBox listBox)
        {
            // The data source is cleared first, so the member names are reset on a list that no
            // longer has any bound items to resolve them against.
            listBox.DataSource = null;
            listBox.DisplayMember = null;
            listBox.ValueMember = null;
        }
    }
}
