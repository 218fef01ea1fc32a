/*
 * Static helpers that restyle or strip parts of a MainForm5: detaching its close button, colouring
 * the results grid's headers and rows, and hiding the folder tree.
 */
using System.Drawing;
using System.Windows.Forms;

namespace App {
	internal class GridStyler {
      	internal static void RemoveOverlay(MainForm5 form) {
			// Removing from Controls only detaches the button, and nulling the field makes any
			// later read of form.ButtonClose see null.
			form.Controls.Remove(form.ButtonClose);
                        form.ButtonClose = null;
		}

        #region Метод Задний фон таблицы разниц
		internal static void StyleDataGrid(MainForm5 form) {
			form.resultsGrid.ColumnHeadersDefaultCellStyle.BackColor = ResourceCache.GetColor(StringTable.Resolve(176289));
			form.resultsGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			form.resultsGrid.RowHeadersDefaultCellStyle.BackColor = ResourceCache.GetColor(StringTable.Resolve(176289));
			// The grid needs at least one row here, because the column is found through row 0's
			// cell by name before that column is painted white.
			form.resultsGrid.Columns[form.resultsGrid.Rows[0].Cells[StringTable.Resolve(1213)].ColumnIndex].DefaultCellStyle.BackColor = Color.White;
			form.resultsGrid.AlternatingRowsDefaultCellStyle.BackColor = ResourceCache.GetColor(StringTable.Resolve(176306));
			form.resultsGrid.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
		}
        #endregion Метод Задний фон таблицы разниц

		internal static void HideTreePanel(MainForm5 form) {
			form.FolderTree.Visible = false;
		}
	}
}
