/*
 * Holds stateless helpers that act on a DataGridView. They hide and show columns, set column
 * sizing and sorting, apply read-only and selection limits, and copy data between a grid and a
 * DataTable. LoadDataTable fills an unbound grid from a table as text. ToDataTable builds a new
 * string-typed table from a grid's cells, so values pass between the two only as strings.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace App
{
    static class GridHelper
    {
        public static DataTable GetDataTable(ref DataGridView grid)
        {
            // The cast throws InvalidCastException when the grid is bound to anything other than a
            // DataTable, and yields null when DataSource is null.
            return (DataTable)grid.DataSource;
        }

        internal static void HideAllColumns(ref DataGridView grid)
        {
            foreach (DataGridViewColumn column in grid.Columns)
            {
                column.Visible = false;
            }
        }

        internal static void ShowColumns(ref DataGridView grid, params string[] columnNames)
        {
            foreach (string columnName in columnNames)
            {
                // Names with no matching column are skipped rather than failing.
                if (grid.Columns.Contains(columnName))
                {
                    grid.Columns[columnName].Visible = true;
                }
            }
        }

        internal static void DisableColumnSorting(DataGridView grid)
        {
            foreach (DataGridViewColumn column in grid.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        internal static void HideColumns(ref DataGridView grid, string[] columnNames)
        {
            foreach (string name in columnNames)
            {
                // The name indexer returns null for an unknown column, and this check relies on
                // that.
                if (grid.Columns[name] != null)
                    grid.Columns[name].Visible = false;
            }
        }

        internal static int GetSelectedRowIndex(DataGridView grid)
        {
            if (grid.SelectedRows.Count == 0)
            {
                return -1;
            }

            // The result is parsed from a named cell of the first selected row, not taken from the
            // row's position. int.Parse throws if that cell is empty or not an integer, and -1
            // means only that nothing is selected.
            return int.Parse(grid.SelectedRows[0].Cells[StringTable.Resolve(2175)].Value.ToString());
        }

        internal static void FillColumnWidths(DataGridView grid)
        {
            // In Fill mode, visible columns share the grid's width in proportion to their
            // FillWeight.
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        internal static void ResetColumnWidths(DataGridView grid)
        {
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
        }

        internal static void HideEveryColumn(ref DataGridView grid)
        {
            foreach (DataGridViewColumn column in grid.Columns)
            {
                column.Visible = false;
            }
        }

        internal static void ShowOnlyColumns(DataGridView grid, params string[] columnNames)
        {
            foreach (DataGridViewColumn column in grid.Columns)
            {
                // Each column name is lowercased before the check, so the given names must be
                // lower case to match; a column named "Total" is hidden unless "total" is passed.
                // Matching columns keep their current visibility and are not made visible.
                if (!columnNames.Contains(column.Name.ToLower()))
                {
                    column.Visible = false;
                }
            }
        }

        internal static void LockSelection(DataGridView grid)
        {
            try
            {
                if (!DesktopKeyFiles.HasFirstKeyFile())
                {
                    grid.MultiSelect = false;
                    grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
                }
            }
            catch (Exception)
            {
                Console.Write("");
            }
        }

        internal static void LoadDataTable(DataGridView grid, DataTable dataTable)
        {
            // rowIndex tracks the row just added, which assumes the grid starts with no data rows.
            // Rows.Add throws on a grid that has a DataSource, so the grid must be unbound. Each
            // column is added as a text column whose name and header are the DataColumn name.
            int rowIndex = 0;
            foreach (DataColumn dataColumn in dataTable.Columns)
            {
                var columnIndex = grid.Columns.Add(dataColumn.ColumnName, dataColumn.ColumnName);
            }
            rowIndex = 0;
            foreach (DataRow row in dataTable.Rows)
            {
                grid.Rows.Add();
                foreach (DataColumn dataColumn in dataTable.Columns)
                {
                    // Values are stored as strings, so DBNull becomes an empty string and a double
                    // 3.5 becomes its current-culture text.
                    grid.Rows[rowIndex].Cells[dataColumn.ColumnName].Value = row[dataColumn.ColumnName].ToString();
                }
                rowIndex++;
            }
        }

        public static DataTable ToDataTable(DataGridView grid)
        {
            DataTable dataTable = new DataTable();
            foreach (DataGridViewColumn column in grid.Columns)
            {
                // Adding a column by name alone makes it a string column. Every grid column is
                // copied in collection order, hidden ones included.
                var dataColumn = dataTable.Columns.Add(column.Name);
            }
            // If the grid allows adding rows, its empty new row is skipped; empty cells become
            // empty strings.
            foreach (DataGridViewRow gridRow in grid.Rows)
            {
                if (gridRow.IsNewRow)
                    continue;
                DataRow row = dataTable.NewRow();
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    row[column.Name] = Convert.ToString(gridRow.Cells[column.Name].Value);
                }
                dataTable.Rows.Add(row);
            }
            return dataTable;
        }

        public static void MakeColumnsReadOnly(ref DataGridView grid)
        {
            foreach (DataGridViewColumn column in grid.Columns)
            {
                column.ReadOnly = true;
            }
        }
    }
}
