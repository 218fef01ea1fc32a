/*
 * Sets up two DataGridView layouts by column name. Each method first hides every column through
 * GridHelper.HideEveryColumn, then shows only the columns it wants, giving each a header from
 * Localizer.LookupTranslation of a StringTable key and a fill weight, width or shared cell format.
 * Both end by locking row height and switching columns to Fill mode. Apart from the one checked
 * with Contains, every column named here must already exist on the grid.
 */
using System.Windows.Forms;

namespace App
{
    internal static class GridConfigurator2
    {
        internal static void ConfigureFullGrid(ref DataGridView grid)
        {
            // Fill mode lets the FillWeight values below split the width among visible columns,
            // and hidden columns take no share.
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Stops the grid from building its own columns when a data source is bound, so the
            // columns configured below are the ones that stay.
            grid.AutoGenerateColumns = false;

            // Hiding must come first, or columns left visible by an earlier layout would still
            // show beside the four chosen here.
            GridHelper.HideEveryColumn(ref grid);
            // DisplayIndex 0 puts this column first on screen whatever its place in the
            // collection, while the other three keep their collection order.
            grid.Columns[AppState.DefaultPage].DisplayIndex = 0;
            grid.Columns[AppState.DefaultPage].Visible = true;
            grid.Columns[AppState.DefaultPage].ReadOnly = true;
            grid.Columns[AppState.DefaultPage].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(22578), false);
            // The weights 12, 44, 22 and 22 add up to 100, so 500 pixels of column space splits
            // into about 60, 220, 110 and 110 pixels.
            grid.Columns[AppState.DefaultPage].FillWeight = 12;
            grid.Columns[StringTable.Resolve(2140)].ReadOnly = true;
            grid.Columns[StringTable.Resolve(2140)].Visible = true;
            grid.Columns[StringTable.Resolve(2140)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(30507), false);
            grid.Columns[StringTable.Resolve(2140)].FillWeight = 44;
            // ReadOnly isn't set for this column or the next, so both keep their current edit
            // state, and both use the same format string.
            grid.Columns[StringTable.Resolve(3816)].Visible = true;
            grid.Columns[StringTable.Resolve(3816)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(143426), false);
            grid.Columns[StringTable.Resolve(3816)].FillWeight = 22;
            grid.Columns[StringTable.Resolve(3816)].DefaultCellStyle.Format = StringTable.Resolve(10492);
            grid.Columns[StringTable.Resolve(69651)].Visible = true;
            grid.Columns[StringTable.Resolve(69651)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(143457), false);
            grid.Columns[StringTable.Resolve(69651)].FillWeight = 22;
            grid.Columns[StringTable.Resolve(69651)].DefaultCellStyle.Format = StringTable.Resolve(10492);

            grid.AllowUserToResizeRows = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }
        internal static void ConfigureSummaryGrid(ref DataGridView grid)
        {
            // This method leaves AutoGenerateColumns and every ReadOnly flag as they already are.
            GridHelper.HideEveryColumn(ref grid);

            // The width is set before the grid switches to Fill mode at the end of the method.
            grid.Columns[StringTable.Resolve(3280)].Width = 50;

            grid.Columns[StringTable.Resolve(3280)].Visible = true;
            grid.Columns[StringTable.Resolve(3280)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(143488), false);

            grid.Columns[StringTable.Resolve(64784)].Visible = true;
            grid.Columns[StringTable.Resolve(64784)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(143513), false);

            grid.Columns[StringTable.Resolve(64795)].Visible = true;
            grid.Columns[StringTable.Resolve(64795)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(143576), false);

            grid.Columns[StringTable.Resolve(64806)].Visible = true;
            grid.Columns[StringTable.Resolve(64806)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(143639), false);
            grid.Columns[StringTable.Resolve(64806)].DefaultCellStyle.Format = StringTable.Resolve(10492);

            grid.Columns[StringTable.Resolve(64819)].Visible = true;
            grid.Columns[StringTable.Resolve(64819)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(143702), false);
            grid.Columns[StringTable.Resolve(64819)].DefaultCellStyle.Format = StringTable.Resolve(10492);

            grid.Columns[StringTable.Resolve(64918)].Visible = true;
            grid.Columns[StringTable.Resolve(64918)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(143765), false);
            grid.Columns[StringTable.Resolve(64918)].DefaultCellStyle.Format = StringTable.Resolve(10492);

            grid.Columns[StringTable.Resolve(64939)].Visible = true;
            grid.Columns[StringTable.Resolve(64939)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(143826), false);
            grid.Columns[StringTable.Resolve(64939)].DefaultCellStyle.Format = StringTable.Resolve(10492);

            // This column is optional and is shown only when the grid has it. Count - 1 moves it
            // to the last display position, for example 9 on a ten-column grid, and its header is
            // translated from its own name.
            if (grid.Columns.Contains(StringTable.Resolve(3490)))
            {
                grid.Columns[StringTable.Resolve(3490)].Visible = true;
                grid.Columns[StringTable.Resolve(3490)].DisplayIndex = grid.Columns.Count - 1;
                grid.Columns[StringTable.Resolve(3490)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(3490), false);
            }

            grid.AllowUserToResizeRows = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }
    }
}
