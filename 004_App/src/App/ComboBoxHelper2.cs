/*
 * Static helpers link a ColorComboBox of PageRecord entries to the database and to a DataGridView.
 * GetSelectedRecord decides what counts as a selection, and RenameSelected, DeleteSelected,
 * BindGrid and ShowGridSummary all branch on its result. LoadItems fills the box from
 * PageRecord.LoadAll. BindGrid then fills the grid either for the selected record or, with none
 * selected, from a general query. ShowGridSummary walks the grid rows and sends one concatenated
 * statement built from their cells through Program.PrintFlags.
 */
using System;
using System.Windows.Forms;

namespace App {
	internal class ComboBoxHelper2 {
		public ComboBoxHelper2() { }

		/// <summary>
		/// Returns null when nothing is selected, when the item is null, or when the record's Id2
		/// is zero or negative, so callers treat such records as no selection.
		/// </summary>
		internal static PageRecord GetSelectedRecord(ColorComboBox comboBox) {
			if (comboBox.SelectedIndex > -1) {
				var ListItem = comboBox.GetSelectedItem();
				if (ListItem != null) {
					var MyProduct = (PageRecord)ListItem.Data;
					if (MyProduct != null && MyProduct.Id2 > 0) {
						return MyProduct;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Acts only when text was typed rather than an item picked (SelectedIndex -1). Blank or
		/// whitespace-only text saves nothing. Success is judged by Id2 after Save, not by Save's
		/// return value.
		/// </summary>
		internal static bool AddFromText(ColorComboBox comboBox) {
			if (comboBox.SelectedIndex == -1) {
				var t = comboBox.Text.Trim();
				if (t != "") {
					var p = new PageRecord(Program.PrintFlags){ Title = t};
					var i = p.Save();
					if (p.Id2 > -1)
						return true;
				}
			}
			return false;
		}

		internal static bool RenameSelected(ColorComboBox comboBox, string newTitle) {
			var p = GetSelectedRecord(comboBox);
			if (p != null) {
				p.Title = newTitle;
				var i = p.Save();
				return true;
			}
			return false;
		}

		internal static bool DeleteSelected(ColorComboBox comboBox) {
			var p = GetSelectedRecord(comboBox);
			if (p != null) {
				p.Delete();
				// After the record's own Delete, a second statement keyed by the same Id2 runs on
				// the record's data access object.
				p.DataAccess.ExecuteNonQuery2(StringTable.Resolve(233798) + p.Id2.ToString(),  null);
				return true;
			}
			return false;
		}

		internal static void LoadItems(ColorComboBox comboBox) {
			comboBox.Items.Clear();

			var l = PageRecord.ToListItems(PageRecord.LoadAll(Program.PrintFlags));
			comboBox.LoadItems(l);

			// Requires LoadAll to yield at least one item, since index 0 must exist.
			comboBox.SelectedIndex = 0;
		}

		internal static void BindGrid(DataGridView grid, ColorComboBox comboBox) {
			var l = Program.PrintFlags;
			var p = GetSelectedRecord(comboBox);
			if (p != null) {
				var e = StringTable.Resolve(233897) + p.Id2.ToString() + StringTable.Resolve(234373) + p.Id2.ToString() + StringTable.Resolve(234817);
				var d = l.Query(e,  null);
				grid.DataSource = d;
			}else{
				// With no valid selection, a base query fills the grid. When TableExists finds
				// rows and the user is admin, a second result that has rows is merged into a copy
				// of the first.
				var e = StringTable.Resolve(234886);
				var dt = l.ExecuteQuery(e, null);
				if (TableExists() && AppState.IsAdmin) {
					e = StringTable.Resolve(235032);
					var dt2 = l.ExecuteQuery(e, null);
					if (dt2.Rows.Count > 0) {
						var dt3 = dt.Copy();
						dt3.Merge(dt2);
						dt = dt3;
					}
				}
				grid.DataSource = dt;
			}
		}

		/// <summary>
		/// Loads a MeasurementRecord matching caption and record.Id2 on two columns and returns its
		/// LowerBound, or 0 when none loads. The record must not be null.
		/// </summary>
		internal static double ComputeTotal(string caption, PageRecord record) {
			var indexer = new MeasurementRecord(Program.PrintFlags);
			if (indexer.LoadWhere(new string[] { StringTable.Resolve(1325), StringTable.Resolve(215161) }, new string[] { caption, record.Id2.ToString() }))
			{
				return indexer.LowerBound;
			}
			return 0;
		}

		/// <summary>
		/// True when the lookup on LocalDatabase returns at least one row.
		/// </summary>
		private static bool TableExists() {
			var ds2 = LocalDatabase.ExecuteQuery(StringTable.Resolve(235208));
			if (ds2.Rows.Count > 0) {
				return true;
			}
			return false;
		}

		internal static void ShowGridSummary(DataGridView grid, ColorComboBox comboBox) {
			var p = GetSelectedRecord(comboBox);
			if (p == null) {
				var e = "";
				// Each row appends one statement to e, and a cell check swaps the default prefix n
				// for another value.
				foreach (DataGridViewRow r in grid.Rows) {
					var n = StringTable.Resolve(14246);
					if (r.Cells[StringTable.Resolve(235370)].Value.ToString() == StringTable.Resolve(17040)) {
						n = StringTable.Resolve(156808);
					}
					e += StringTable.Resolve(100110) + n + StringTable.Resolve(235409) + r.Cells[StringTable.Resolve(3816)].Value.ToString() + StringTable.Resolve(235434) + r.Cells[StringTable.Resolve(69651)].Value.ToString() + StringTable.Resolve(71980) + r.Cells[StringTable.Resolve(1325)].Value.ToString() + StringTable.Resolve(38961);
				}
				((DataAccessBase)Program.PrintFlags).ExecuteNonQuery2(e, null);
			}else{
				if (p.Id2 > 0) {
					var e = "";
					foreach (DataGridViewRow r in grid.Rows) {
						var n = r.Cells[StringTable.Resolve(2175)].Value.ToString();
						var c = r.Cells[StringTable.Resolve(69651)].Value.ToString();
						var u = r.Cells[StringTable.Resolve(3816)].Value.ToString();
						var m = r.Cells[StringTable.Resolve(1325)].Value.ToString();
						var g = r.Cells[StringTable.Resolve(65558)].Value.ToString();

						// Empty c and u cells are replaced by a fixed default before going into
						// the statement.
						if (c == "") { c = StringTable.Resolve(3018); };
						if (u == "") { u = StringTable.Resolve(3018); };
						// Rows with an empty first cell and rows with a value get differently
						// built statements, both tied to the selected record's Id2.
						if (string.IsNullOrEmpty(n)) {
							e += StringTable.Resolve(235455) + m + StringTable.Resolve(71681) + g + StringTable.Resolve(235611) + u + StringTable.Resolve(235628) + c + StringTable.Resolve(235651) + p.Id2.ToString() + StringTable.Resolve(71688);
						}else{
							e += StringTable.Resolve(235662) + u + StringTable.Resolve(235743) + c + StringTable.Resolve(235778) + m + StringTable.Resolve(235813) + g + StringTable.Resolve(235838) + p.Id2.ToString() + StringTable.Resolve(37693);
						}
					}
					((DataAccessBase)Program.PrintFlags).ExecuteNonQuery2(e, null);
				}
			}
		}
	}
}
