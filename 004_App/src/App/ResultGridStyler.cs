/*
 * Hides every column of a result grid, switches it to fill sizing, then shows five columns named
 * via StringTable again, each with header text from Localizer.
 */
using System.Windows.Forms;

namespace App
{
    class ResultGridStyler
    {
        internal static void ApplyColumnLayout(ref DataGridView grid)
        {
            // Hiding must come first, so that the Visible assignments below decide which columns
            // stay shown.
            GridHelper.HideEveryColumn(ref grid);

            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            grid.Columns[StringTable.Resolve(72826)].Visible = true;
            grid.Columns[StringTable.Resolve(72826)].HeaderText = Localizer.Translate(StringTable.Resolve(154673), false);

            grid.Columns[StringTable.Resolve(72861)].Visible = true;
            grid.Columns[StringTable.Resolve(72861)].HeaderText = Localizer.Translate(StringTable.Resolve(155082), false);

            grid.Columns[StringTable.Resolve(31202)].Visible = true;
            // This column's own name is the lookup key, unlike the other columns, whose header
            // keys differ from their names.
            grid.Columns[StringTable.Resolve(31202)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(31202), false);

            grid.Columns[StringTable.Resolve(72890)].Visible = true;
            grid.Columns[StringTable.Resolve(72890)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(155111), false);

            grid.Columns[StringTable.Resolve(72915)].Visible = true;
            grid.Columns[StringTable.Resolve(72915)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(155136), false);
        }
    }
}
