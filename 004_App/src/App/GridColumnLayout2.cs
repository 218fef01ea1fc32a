/*
 * Lays out a DataGridView in fill mode. It first hides every column, then shows a fixed set of
 * named columns, giving each header text from Localizer, a minimum width, a proportional fill
 * weight and a display position. The three layouts build on one another. ConfigureColumnsCompact
 * stands alone. ConfigureColumnsFormatted adds number formatting and, when the open detail form
 * asks for confirmation, two more columns. ConfigureColumnsExtended runs the formatted layout and
 * then adds one further column. Column names come from StringTable.Resolve, and the first column's
 * name comes from AppState.DefaultPage, so the grid must already hold columns with those names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App
{
    static class GridColumnLayout2
    {
        /// <summary>
        /// Shows four columns whose fill weights sum to 100, so each weight reads as a share of the
        /// width left once minimum widths are met. When skipMinimumWidth is true, the second column
        /// keeps its current minimum width instead of being raised to 130.
        /// </summary>
        internal static void ConfigureColumnsCompact(ref DataGridView grid, bool skipMinimumWidth = false)
        {
            // Hiding everything first means any column not named below stays hidden, whatever
            // columns the data source created.
            GridHelper.HideEveryColumn(ref grid);

            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            #region Show Hide Columns

            // Falls back to the StringTable.Resolve(1325) column when the grid has no column named
            // AppState.DefaultPage, so this layout also works for grids that lack it.
            string firstColumn = StringTable.Resolve(1325);
            if (grid.Columns.Contains(AppState.DefaultPage))
            {
                firstColumn = AppState.DefaultPage;
            }
            grid.Columns[firstColumn].Visible = true;
            grid.Columns[firstColumn].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(22578), false);
            grid.Columns[firstColumn].MinimumWidth = 50;
            grid.Columns[firstColumn].FillWeight = 10;
            grid.Columns[firstColumn].DisplayIndex = 0;

            grid.Columns[StringTable.Resolve(2140)].Visible = true;
            grid.Columns[StringTable.Resolve(2140)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(9048), false);
            grid.Columns[StringTable.Resolve(2140)].FillWeight = 66;
            if (!skipMinimumWidth)
                grid.Columns[StringTable.Resolve(2140)].MinimumWidth = 130;
            grid.Columns[StringTable.Resolve(2140)].DisplayIndex = 1;

            grid.Columns[StringTable.Resolve(1213)].Visible = true;
            grid.Columns[StringTable.Resolve(1213)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(3952), false);
            grid.Columns[StringTable.Resolve(1213)].MinimumWidth = 60;
            grid.Columns[StringTable.Resolve(1213)].FillWeight = 10;
            grid.Columns[StringTable.Resolve(1213)].DisplayIndex = 2;
            grid.Columns[StringTable.Resolve(1213)].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            grid.Columns[StringTable.Resolve(3232)].Visible = true;
            grid.Columns[StringTable.Resolve(3232)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(144365), false);
            grid.Columns[StringTable.Resolve(3232)].MinimumWidth = 90;
            grid.Columns[StringTable.Resolve(3232)].FillWeight = 14;
            grid.Columns[StringTable.Resolve(3232)].DisplayIndex = 3;
            grid.Columns[StringTable.Resolve(3232)].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            #endregion Show Hide Columns
        }
        /// <summary>
        /// Shows the same four base columns as the compact layout, but the two right-aligned amount
        /// columns get the format from NumberFormatting.GetNumberFormat. The second column's weight
        /// drops to 62, so the weights sum to 95. The extended flag only suppresses the two
        /// confirmation columns added at the end.
        /// </summary>
        internal static void ConfigureColumnsFormatted(ref DataGridView grid, bool skipMinimumWidth, bool extended)
        {
            GridHelper.HideEveryColumn(ref grid);

            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            #region Show Hide Columns

            // Unlike the compact layout there is no fallback here: AppState.DefaultPage must name
            // a column of the grid.
            grid.Columns[AppState.DefaultPage].Visible = true;
            grid.Columns[AppState.DefaultPage].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(22578), false);
            grid.Columns[AppState.DefaultPage].MinimumWidth = 50;
            grid.Columns[AppState.DefaultPage].FillWeight = 10;
            grid.Columns[AppState.DefaultPage].DisplayIndex = 0;

            grid.Columns[StringTable.Resolve(2140)].Visible = true;
            grid.Columns[StringTable.Resolve(2140)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(9048), false);
            grid.Columns[StringTable.Resolve(2140)].FillWeight = 62;
            if (!skipMinimumWidth)
                grid.Columns[StringTable.Resolve(2140)].MinimumWidth = 130;
            grid.Columns[StringTable.Resolve(2140)].DisplayIndex = 1;

            grid.Columns[StringTable.Resolve(1213)].Visible = true;
            grid.Columns[StringTable.Resolve(1213)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(3952), false);
            grid.Columns[StringTable.Resolve(1213)].MinimumWidth = 60;
            grid.Columns[StringTable.Resolve(1213)].FillWeight = 10;
            grid.Columns[StringTable.Resolve(1213)].DisplayIndex = 2;
            grid.Columns[StringTable.Resolve(1213)].DefaultCellStyle.Format = NumberFormatting.GetNumberFormat();
            grid.Columns[StringTable.Resolve(1213)].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            grid.Columns[StringTable.Resolve(3232)].Visible = true;
            grid.Columns[StringTable.Resolve(3232)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(144365), false);
            grid.Columns[StringTable.Resolve(3232)].MinimumWidth = 70;
            grid.Columns[StringTable.Resolve(3232)].FillWeight = 13;
            grid.Columns[StringTable.Resolve(3232)].DisplayIndex = 3;
            grid.Columns[StringTable.Resolve(3232)].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[StringTable.Resolve(3232)].DefaultCellStyle.Format = NumberFormatting.GetNumberFormat();

            List<string> amountColumns = new List<string>() { StringTable.Resolve(1213), StringTable.Resolve(3232) };

            // With no detail form open the extra columns are skipped; when a form is open, only
            // its ConfirmBeforeUpdate setting enables them.
            if (WindowManager.detailForm != null)
            {
                if (WindowManager.detailForm.ConfirmBeforeUpdate)
                {
                    if (!extended)
                    {
                        // Shrinks the second column to make room. The visible weights become 10,
                        // 30, 12, 15, 12 and 14 (total 93), so the second column gets 30/93, about
                        // a third of the fill width, instead of 62/95.
                        grid.Columns[StringTable.Resolve(2140)].FillWeight = 30;
                        grid.Columns[StringTable.Resolve(1213)].FillWeight = 12;
                        grid.Columns[StringTable.Resolve(3232)].FillWeight = 15;

                        grid.Columns[StringTable.Resolve(9661)].Visible = true;
                        grid.Columns[StringTable.Resolve(9661)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(144394), false);
                        grid.Columns[StringTable.Resolve(9661)].FillWeight = 12;
                        grid.Columns[StringTable.Resolve(9661)].MinimumWidth = 60;
                        // Display indexes 10 and 11 put these two columns after the base columns
                        // at 0 to 3 and after index 4, which the extended layout uses.
                        grid.Columns[StringTable.Resolve(9661)].DisplayIndex = 10;
                        grid.Columns[StringTable.Resolve(9661)].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        grid.Columns[StringTable.Resolve(9661)].DefaultCellStyle.Format = NumberFormatting.GetNumberFormat();

                        grid.Columns[StringTable.Resolve(9670)].Visible = true;
                        grid.Columns[StringTable.Resolve(9670)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(144431), false);
                        grid.Columns[StringTable.Resolve(9670)].FillWeight = 14;
                        grid.Columns[StringTable.Resolve(9670)].DisplayIndex = 11;
                        grid.Columns[StringTable.Resolve(9670)].MinimumWidth = 60;
                        grid.Columns[StringTable.Resolve(9670)].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        grid.Columns[StringTable.Resolve(9670)].DefaultCellStyle.Format = NumberFormatting.GetNumberFormat();

                        amountColumns.Add(StringTable.Resolve(9661));
                        amountColumns.Add(StringTable.Resolve(9670));
                    }
                }
            }

            #endregion Show Hide Columns
        }

        /// <summary>
        /// Builds the formatted layout with extended set, which keeps the confirmation columns
        /// hidden, then shows one more column at display index 4. Its weight of 13 brings the total
        /// to 108, so the second column's 62 is about 57 percent of the fill width. The second
        /// column's minimum width is always set to 130 here, because skipMinimumWidth is passed as
        /// false.
        /// </summary>
        internal static void ConfigureColumnsExtended(ref DataGridView grid)
        {
            ConfigureColumnsFormatted(ref grid, false, true);

            grid.Columns[StringTable.Resolve(65352)].Visible = true;
            grid.Columns[StringTable.Resolve(65352)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(144470), false);
            grid.Columns[StringTable.Resolve(65352)].FillWeight = 13;
            grid.Columns[StringTable.Resolve(65352)].MinimumWidth = 70;
            grid.Columns[StringTable.Resolve(65352)].DisplayIndex = 4;
        }
    }
}
