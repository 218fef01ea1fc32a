/*
 * Restricts a DataGridView to two columns, named via StringTable and sized to fill the grid: the
 * first gets an empty, read-only header and the second a translated header.
 */
using System.Windows.Forms;

namespace App
{
    class DataGridInitializer
    {
        internal static void ConfigureColumns(DataGridView grid)
        {
            grid.AutoGenerateColumns = false;

            GridHelper.FillColumnWidths(grid);

            GridHelper.ShowOnlyColumns(grid,
                new[] { StringTable.Resolve(9460), StringTable.Resolve(155165) });

            // The Contains checks leave the grid unchanged when a column is absent, rather than
            // indexing a missing name.
            if (grid.Columns.Contains(StringTable.Resolve(9460)))
            {
                grid.Columns[StringTable.Resolve(9460)].HeaderText = "";
                grid.Columns[StringTable.Resolve(9460)].ReadOnly = true;
            }

            if (grid.Columns.Contains(StringTable.Resolve(155165)))
                grid.Columns[StringTable.Resolve(155165)].HeaderText = Localizer.TranslateWithFallback(StringTable.Resolve(155202), true);
        }
    }
}
