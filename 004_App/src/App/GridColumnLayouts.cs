/*
 * Sets up a DataGridView for a given view by hiding every column, showing a chosen set of columns
 * by name, and then setting their localized headers, widths and display order. Column names come
 * from StringTable.Resolve by numeric key, and header text comes from Localizer.LookupTranslation.
 * Hiding must happen before ShowColumns so that only the listed columns stay visible, whatever a
 * previous layout left shown. ApplyColumnsWithRowValues also rewrites cell data. The two
 * ApplyDateColumns overloads differ in which columns they show and in how many lookups they guard
 * with Contains.
 */
using System.Windows.Forms;

namespace App
{
    internal static class GridColumnLayouts
    {
        /// <summary>
        /// Shows eight columns, gives all eight a header and five of them a width, and fixes their
        /// order. Every named column must already exist, because the indexer is used without a
        /// Contains check. Setting DisplayIndex to 14 needs at least 15 columns in the grid, since
        /// WinForms only accepts a DisplayIndex from 0 to Columns.Count - 1.
        /// </summary>
        internal static void ApplyPageColumns(ref DataGridView dgv)
        {
            GridHelper.HideEveryColumn(ref dgv);
            GridHelper.ShowColumns(ref dgv, new string[] { StringTable.Resolve(1249), StringTable.Resolve(1308), StringTable.Resolve(1258), StringTable.Resolve(1334), StringTable.Resolve(16987), StringTable.Resolve(1290), StringTable.Resolve(51326), StringTable.Resolve(1299) });
            dgv.Columns[StringTable.Resolve(1249)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(143887), false);
            dgv.Columns[StringTable.Resolve(1249)].Width = 100;
            dgv.Columns[StringTable.Resolve(1308)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(143944), false);
            dgv.Columns[StringTable.Resolve(1308)].Width = 200;
            dgv.Columns[StringTable.Resolve(1334)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(143999), false);
            dgv.Columns[StringTable.Resolve(1334)].Width = 150;
            dgv.Columns[StringTable.Resolve(1258)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(144046), false);
            dgv.Columns[StringTable.Resolve(1258)].Width = 80;
            dgv.Columns[StringTable.Resolve(1290)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(144093), false);
            dgv.Columns[StringTable.Resolve(1290)].Width = 80;
            // The columns keyed 51326, 1299 and 16987 get headers but no width here, so they keep
            // the width they already had.
            dgv.Columns[StringTable.Resolve(51326)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(144134), false);
            dgv.Columns[StringTable.Resolve(1299)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(144175), false);
            dgv.Columns[StringTable.Resolve(16987)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(144216), false);
            // Hidden columns still hold display positions, so the gap between 2 and 10 is taken up
            // by hidden ones. The visible columns appear side by side as 1249, 51326, 1308, 1299,
            // 16987, 1290, 1258, 1334.
            dgv.Columns[StringTable.Resolve(1249)].DisplayIndex = 0;
            dgv.Columns[StringTable.Resolve(51326)].DisplayIndex = 1;
            dgv.Columns[StringTable.Resolve(1308)].DisplayIndex = 2;
            dgv.Columns[StringTable.Resolve(1299)].DisplayIndex = 10;
            dgv.Columns[StringTable.Resolve(16987)].DisplayIndex = 11;
            dgv.Columns[StringTable.Resolve(1290)].DisplayIndex = 12;
            dgv.Columns[StringTable.Resolve(1258)].DisplayIndex = 13;
            dgv.Columns[StringTable.Resolve(1334)].DisplayIndex = 14;
        }

        /// <summary>
        /// Shows four columns and labels and sizes them, except the one keyed 65315, which keeps
        /// its existing header and width. It then replaces each row's value in the 3490 column with
        /// the result of TypeNameMapper.NormalizeCode. Calling it again feeds already-normalized
        /// text back through NormalizeCode.
        /// </summary>
        internal static void ApplyColumnsWithRowValues(ref DataGridView dgv)
        {
            dgv.AllowUserToResizeRows = false;
            GridHelper.HideEveryColumn(ref dgv);
            GridHelper.ShowColumns(ref dgv, new string[] { StringTable.Resolve(3490), StringTable.Resolve(3463), StringTable.Resolve(65315), StringTable.Resolve(35371) });
            dgv.Columns[StringTable.Resolve(3490)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(9126), false);
            dgv.Columns[StringTable.Resolve(3463)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(144259), false);
            dgv.Columns[StringTable.Resolve(35371)].Width = 150;
            dgv.Columns[StringTable.Resolve(3463)].Width = 130;
            dgv.Columns[StringTable.Resolve(35371)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(22432), false);
            // Each row's cell under the 3490 column must hold a non-null value, because ToString
            // is called on it directly.
            foreach (DataGridViewRow row in dgv.Rows)
            {
                row.Cells[StringTable.Resolve(3490)].Value = TypeNameMapper.NormalizeCode(row.Cells[StringTable.Resolve(3490)].Value.ToString());
            }
        }

        /// <summary>
        /// Each lookup here is guarded by Contains, so on a grid that lacks a column that step is
        /// simply skipped. The 2175 column is passed to ShowColumns and then set to Visible = false
        /// right after, so it ends up hidden.
        /// </summary>
        internal static void ApplyDateColumns(DataGridView dgv)
        {
            dgv.AllowUserToResizeRows = false;
            GridHelper.HideEveryColumn(ref dgv);
            GridHelper.ShowColumns(ref dgv, new string[] { StringTable.Resolve(1213), AppState.DefaultPage, StringTable.Resolve(2140), StringTable.Resolve(2175) });
            if (dgv.Columns.Contains(StringTable.Resolve(1213)))
            {
                dgv.Columns[StringTable.Resolve(1213)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(3952), false);
            }
            if (dgv.Columns.Contains(StringTable.Resolve(2175)))
            {
                dgv.Columns[StringTable.Resolve(2175)].Visible = false;
            }
            if (dgv.Columns.Contains(AppState.DefaultPage))
            {
                dgv.Columns[AppState.DefaultPage].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(22578), false);
                // DisplayIndex 0 puts this column first, ahead of the other visible columns.
                dgv.Columns[AppState.DefaultPage].DisplayIndex = 0;
            }
            if (dgv.Columns.Contains(StringTable.Resolve(3232)))
            {
                dgv.Columns[StringTable.Resolve(3232)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(144292), false);
            }
            if (dgv.Columns.Contains(StringTable.Resolve(2140)))
            {
                // The translation key is the same resolved string as the column name.
                dgv.Columns[StringTable.Resolve(2140)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(2140), false);
            }
            if (dgv.Columns.Contains(StringTable.Resolve(2140)))
            {
                dgv.Columns[StringTable.Resolve(2140)].Width = 200;
            }
        }

        /// <summary>
        /// Differs from the by-value overload: it does not show 2175, and it sets the cell format
        /// of 1213 from key 3225. Only 1213 is checked with Contains. Inside that block
        /// DefaultPage, 3232 and 2140 are indexed without checks, so they must exist whenever 1213
        /// does. If 1213 is missing, only the hide and show steps take effect.
        /// </summary>
        internal static void ApplyDateColumns(ref DataGridView dgv)
        {
            dgv.AllowUserToResizeRows = false;
            GridHelper.HideEveryColumn(ref dgv);
            GridHelper.ShowColumns(ref dgv, new string[] { StringTable.Resolve(1213), AppState.DefaultPage, StringTable.Resolve(2140) });
            if (dgv.Columns.Contains(StringTable.Resolve(1213)))
            {
                dgv.Columns[StringTable.Resolve(1213)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(3952), false);
                dgv.Columns[StringTable.Resolve(1213)].DefaultCellStyle.Format = StringTable.Resolve(3225);
                dgv.Columns[AppState.DefaultPage].DisplayIndex = 0;
                dgv.Columns[AppState.DefaultPage].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(22578), false);
                dgv.Columns[StringTable.Resolve(3232)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(144292), false);
                dgv.Columns[StringTable.Resolve(2140)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(2140), false);
                if (dgv.Columns.Contains(StringTable.Resolve(2140)))
                {
                    dgv.Columns[StringTable.Resolve(2140)].Width = 200;
                }
            }
        }

        /// <summary>
        /// If the 128607 column is absent, the grid is left with every column hidden.
        /// </summary>
        internal static void ApplyOptionalColumn(ref DataGridView dgv)
        {
            dgv.AllowUserToResizeRows = false;
            GridHelper.HideEveryColumn(ref dgv);
            if (dgv.Columns.Contains(StringTable.Resolve(128607)))
            {
                GridHelper.ShowColumns(ref dgv, new string[] { StringTable.Resolve(128607) });
                dgv.Columns[StringTable.Resolve(128607)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(144309), false);
                dgv.Columns[StringTable.Resolve(128607)].Width = 200;
            }
        }
    }
}
