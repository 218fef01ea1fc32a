/*
 * Gives a DataGridView a fixed read-only look. It hides all columns, then shows and sizes a few
 * named ones, orders them, centers some cells and sets localized headers. After that it turns off
 * adding, deleting, reordering, resizing and multi-row selection, and sets colors and the header
 * font. It returns the same grid instance it was given.
 */
using System.Windows.Forms;
using System.Drawing;

namespace App
{
    internal static class GridStyles
    {
        /// <summary>
        /// Every column it touches (1213, DefaultPage, 1325, 65558, 2140) must exist, because none
        /// of the lookups are checked with Contains.
        /// </summary>
        internal static DataGridView StyleReadOnlyGrid(ref DataGridView dataGridView, int dgvData)
        {
            dataGridView.ScrollBars = ScrollBars.Vertical;
            dataGridView.BorderStyle = BorderStyle.None;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.ForeColor = Color.Black;
            GridHelper.HideEveryColumn(ref dataGridView);
            DataGridViewColumnCollection DC = dataGridView.Columns;
            dataGridView.ReadOnly = true;
            DC[StringTable.Resolve(1213)].Visible = true;
            DC[StringTable.Resolve(1213)].Width = 100;
            DC[StringTable.Resolve(1213)].DisplayIndex = 3;
            DC[StringTable.Resolve(1213)].HeaderText = "";
            DC[StringTable.Resolve(1213)].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DC[StringTable.Resolve(1213)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(3952), false);
            DC[AppState.DefaultPage].Visible = true;
            DC[StringTable.Resolve(1325)].Width = 100;
            DC[StringTable.Resolve(65558)].Width = 100;
            // Together with the DisplayIndex values above and below, the left-to-right order is
            // 1325, 65558, 2140, 1213.
            DC[StringTable.Resolve(1325)].DisplayIndex = 0;
            DC[StringTable.Resolve(65558)].DisplayIndex = 1;
            DC[StringTable.Resolve(2140)].Visible = true;
            DC[StringTable.Resolve(2140)].Width = 150;
            DC[StringTable.Resolve(2140)].DisplayIndex = 2;
            // Both 1325 and 65558 get the same translated header, from key 8069.
            DC[StringTable.Resolve(1325)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(8069), false);
            DC[StringTable.Resolve(65558)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(8069), false);
            DC[StringTable.Resolve(2140)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(144344), false);
            DC[StringTable.Resolve(1325)].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DC[StringTable.Resolve(65558)].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            GridHelper.LockSelection(dataGridView);
            dataGridView.BackColor = ResourceCache.GetColor(StringTable.Resolve(1041));
            // This later assignment overrides the Vertical setting at the top, so the grid ends
            // with no scroll bars.
            dataGridView.ScrollBars = ScrollBars.None;
            // Keeps the program's default font family but sets the header size to 10 points, the
            // unit Font(FontFamily, float) uses.
            dataGridView.ColumnHeadersDefaultCellStyle.Font = new Font(Program.DefaultFont.FontFamily, 10);
            dataGridView.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(234, 234, 234);
            // With MultiSelect off and FullRowSelect on, at most one whole row can be selected at
            // a time.
            dataGridView.MultiSelect = false;
            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.RowHeadersVisible = false;
            dataGridView.AllowUserToOrderColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.AllowUserToResizeColumns = false;
            return dataGridView;
        }
    }
}
