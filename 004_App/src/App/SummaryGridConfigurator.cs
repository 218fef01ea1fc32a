/*
 * Sets up a summary DataGridView the same way: fill width, no generated columns and the two
 * GridHelper calls, then five named columns shown in a fixed order with fixed weights and
 * localized headers.
 */
using System.Windows.Forms;

namespace App
{
    internal class SummaryGridConfigurator
    {
        internal static void ConfigureColumns(ref DataGridView grid)
        {
            //部分项不必装配
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.AutoGenerateColumns = false;
            // Runs before the column settings below, so the Visible = true assignments come after
            // whatever this call applies.
            GridHelper.HideEveryColumn(ref grid);
            GridHelper.MakeColumnsReadOnly(ref grid);

            // The five weights 22, 22, 22, 13 and 21 add up to 100, so each is that column's
            // percentage of the width, e.g. this column takes 22%.
            grid.Columns[StringTable.Resolve(1249)].Visible = true;
            grid.Columns[StringTable.Resolve(1249)].FillWeight = 22;
            grid.Columns[StringTable.Resolve(1249)].DisplayIndex = 1;
            // Four of the five headers use a StringTable entry other than the column name; only
            // the fourth column reuses its own name as the header key.
            grid.Columns[StringTable.Resolve(1249)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(19853), false);
            grid.Columns[StringTable.Resolve(16987)].Visible = true;
            grid.Columns[StringTable.Resolve(16987)].FillWeight = 22;
            grid.Columns[StringTable.Resolve(16987)].DisplayIndex = 2;
            grid.Columns[StringTable.Resolve(16987)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(31458), false);
            grid.Columns[StringTable.Resolve(33024)].Visible = true;
            grid.Columns[StringTable.Resolve(33024)].FillWeight = 22;
            grid.Columns[StringTable.Resolve(33024)].DisplayIndex = 3;
            grid.Columns[StringTable.Resolve(33024)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(31393), false);
            grid.Columns[StringTable.Resolve(1290)].Visible = true;
            grid.Columns[StringTable.Resolve(1290)].FillWeight = 13;
            grid.Columns[StringTable.Resolve(1290)].DisplayIndex = 4;
            grid.Columns[StringTable.Resolve(1290)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(1290), false);
            grid.Columns[StringTable.Resolve(54679)].Visible = true;
            grid.Columns[StringTable.Resolve(54679)].FillWeight = 21;
            grid.Columns[StringTable.Resolve(54679)].DisplayIndex = 5;
            grid.Columns[StringTable.Resolve(54679)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(31846), false);
        }
    }
}
