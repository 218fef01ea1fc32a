/*
 * Event handlers for a form that shows a result grid and a detail grid. They open combo drop-downs
 * while the user types and cycle a help label through three levels. Ctrl+Shift+Y exports the
 * current record to a text file. Other handlers open dialogs for column settings, reports,
 * comparing records and a data table view. RunSearch keeps searchDialog between calls, so the
 * items chosen in one run start as the selection in the next.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace App
{
	internal partial class MainForm5 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Opens the list on the first key press so typed characters are shown against it, then
		/// passes the same event on to convert the key to upper case.
		/// </summary>
		private void OnFilterKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!this.FilterComboBox.DroppedDown)
			{
				this.FilterComboBox.DroppedDown = true;
			}
			ComboBoxHelper.ConvertKeyToUpper(sender, e);
		}

		private void OpenSourceDropDown(object sender, System.EventArgs e)
		{
			this.ComboProfile.DroppedDown = true;
		}

		private void OnFilterPopup(object sender, System.Windows.Forms.PopupEventArgs e)
		{
		}

		/// <summary>
		/// Each call moves helpState.MatchKind one step around LevelOne to LevelTwo to LevelThree
		/// and back to LevelOne, setting the tooltip and label text with it. Going back to LevelOne
		/// clears the label, and any other MatchKind value leaves everything as it is.
		/// </summary>
		private void ToggleHelpText(object sender, System.EventArgs e)
		{
			LevelKind matchKind = this.helpState.MatchKind;
			if (matchKind == LevelKind.LevelOne)
			{
				this.helpToolTip.SetToolTip(this.helpLabel, global::App.Localizer.LookupTranslation(global::App.StringTable.Resolve(19063), false));
				this.helpState.MatchKind = LevelKind.LevelTwo;
				this.helpLabel.Text = global::App.StringTable.Resolve(2122);
				return;
			}
			if (matchKind == LevelKind.LevelTwo)
			{
				this.helpToolTip.SetToolTip(this.helpLabel, global::App.Localizer.LookupTranslation(global::App.StringTable.Resolve(19086), false));
				this.helpState.MatchKind = LevelKind.LevelThree;
				this.helpLabel.Text = global::App.StringTable.Resolve(19113);
				return;
			}
			if (matchKind == LevelKind.LevelThree)
			{
				this.helpToolTip.SetToolTip(this.helpLabel, global::App.Localizer.LookupTranslation(global::App.StringTable.Resolve(19116), false));
				this.helpState.MatchKind = LevelKind.LevelOne;
				this.helpLabel.Text = "";
			}
		}

		private void OnExportKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The export runs only when Ctrl, Shift and Y are pressed together, a current record
			// and a configuration exist, and the grid has at least one row. Otherwise the key does
			// nothing.
			if (e.Control && e.Shift && (e.KeyCode == System.Windows.Forms.Keys.Y && this.CurrentRecord != null) && this.Configuration != null && this.resultsGrid.Rows.Count > 0)
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.Title = global::App.StringTable.Resolve(19133);
				saveFileDialog.CheckPathExists = true;
				saveFileDialog.RestoreDirectory = true;
				saveFileDialog.DefaultExt = global::App.StringTable.Resolve(19178);
				// The suggested file name is the record code, a separator string, the current date
				// text and a suffix, joined in that order.
				saveFileDialog.FileName = string.Concat(new string[]
				{
					this.CurrentRecord.Code,
					global::App.StringTable.Resolve(3483),
					global::App.DateHelper.FormatNow(),
					global::App.StringTable.Resolve(19185)
				});
				saveFileDialog.Filter = global::App.StringTable.Resolve(19194);
				saveFileDialog.FilterIndex = 1;
				saveFileDialog.RestoreDirectory = true;
				if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// The text is built only after the user confirms, so cancelling writes
					// nothing. WriteAllText replaces any existing file with that name.
					string value = this.CurrentRecord.ExportToText(this.Configuration, this.resultsGrid);
					System.IO.File.WriteAllText(saveFileDialog.FileName, value);
				}
			}
		}

		private void OpenColumnSettings(object sender, System.EventArgs e)
		{
			new PageListForm(this.resultsGrid, this.gridState).ShowDialog();
		}

		private void OnNavigateClick(object sender, System.EventArgs e)
		{
			this.resultFilter.ShowReport(this);
		}

		/// <summary>
		/// Returns Configuration.Notes by default. In any of the four layouts tested below, the
		/// fourth value read from the folder tree selection replaces it.
		/// </summary>
		private string GetSelectedFolderPath()
		{
			string text = this.Configuration.Notes;
			if (AppState.IsSpecialLayout() || AppState.IsLayoutVariantC() || AppState.IsCompactLayout() || AppState.IsLayoutVariantD())
			{
				string text2;
				string text3;
				string text4;
				TreeNodeTag.ReadSelection(this.FolderTree, out text2, out text3, out text4);
				text = text4;
			}
			return text;
		}

		private void RunSearch(object sender = null, System.EventArgs e = null)
		{
			if (this.resultsGrid.Rows.Count <= 0)
			{
				return;
			}
			List<string> list = new List<string>();
			// A new dialog is made on every run, seeded with the previous run's selectedItems, and
			// the old list is kept in case this run is cancelled.
			if (this.searchDialog != null)
			{
				list = this.searchDialog.selectedItems;
				this.searchDialog = new SelectionForm(null, this.searchDialog.selectedItems);
			}
			else
			{
				this.searchDialog = new SelectionForm(null, null);
			}
			string b = this.GetSelectedFolderPath();
			this.searchDialog.SetWeights(GridExporter.GetNumericValues(b, false, false, false));
			this.searchDialog.ShowSelection();
			this.searchDialog.ShowDialog();
			// When the dialog reports no data, for example after it is closed without confirming,
			// the selection from before this run is put back.
			if (!this.searchDialog.DataReady)
			{
				this.searchDialog.selectedItems = list;
			}
			double num = this.searchDialog.SumScores(this.searchDialog.selectedItems);
			// Only a positive total is shown. A total of zero or less hides the count and footer
			// but leaves the search box text unchanged.
			if (num > 0.0)
			{
				this.SearchTextBox.Text = num.ToString();
				this.countLabel.Text = this.searchDialog.selectedItems.Count.ToString();
				this.labelFooter.Visible = true;
				this.countLabel.Visible = true;
				return;
			}
			this.labelFooter.Visible = false;
			this.countLabel.Visible = false;
		}

		private void ShowMatchingRecords(object sender, System.EventArgs e)
		{
			List<PageRecord5> list = new List<PageRecord5>();
			foreach (object obj in this.DetailGrid.Rows)
			{
				DataGridViewRow dataGridViewRow = (DataGridViewRow)obj;
				// A row counts only when its marker cell, trimmed and lower-cased, equals the
				// fixed string. Rows with a non-numeric id, or whose record fails to load, are
				// skipped.
				if (dataGridViewRow.Cells[global::App.StringTable.Resolve(18679)].Value.ToString().Trim().ToLower() == global::App.StringTable.Resolve(18690))
				{
					int num;
					if (int.TryParse(dataGridViewRow.Cells[global::App.StringTable.Resolve(2175)].Value.ToString(), out num))
					{
						PageRecord5 item = new PageRecord5(Program.PrimaryFlags);
						if (item.LoadById(num))
						{
							list.Add(item);
						}
					}
				}
			}
			// A comparison needs at least two loaded records; with zero or one, a message is shown
			// and no report opens.
			if (list.Count < 2)
			{
				DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(global::App.Localizer.LookupTranslation(global::App.StringTable.Resolve(19315), false), global::App.Localizer.LookupTranslation(global::App.StringTable.Resolve(17105), false));
				return;
			}
			ReportForm2 reportForm = new ReportForm2(list);
			reportForm.ShowDialog();
		}

		private void ShowDataTable(object sender, System.EventArgs e)
		{
			if (this.resultsGrid.Rows.Count <= 0)
			{
				return;
			}
			DataTable dataTable = DataTableConverter.CloneTable((DataTable)this.resultsGrid.DataSource);
			if (dataTable == null)
			{
				return;
			}
			// When this startup setting is true, the edit step runs first, and the view opens only
			// if data is loaded afterwards.
			if (SqliteDatabase.IsTrueValue(StartupConfig.GetSetting(global::App.StringTable.Resolve(3316))))
			{
				this.EditSelectedRecord(null, null);
				if (!this.IsDataLoaded)
				{
					return;
				}
			}
			// When confirmation is required and Auth does not match, two columns in every row are
			// overwritten from two other columns if the user confirms. Declining still opens the
			// form with the values unchanged.
			if (this.ConfirmBeforeUpdate && !this.Auth.IsMatched())
			{
				ConfirmDialog confirmDialog = new ConfirmDialog();
				DialogResult dialogResult = confirmDialog.ShowDialog();
				if (confirmDialog.Confirmed)
				{
					foreach (object obj in dataTable.Rows)
					{
						DataRow dataRow = (DataRow)obj;
						dataRow[global::App.StringTable.Resolve(1213)] = dataRow[global::App.StringTable.Resolve(9661)];
						dataRow[global::App.StringTable.Resolve(3232)] = dataRow[global::App.StringTable.Resolve(9670)];
					}
				}
			}
			RallaFen.View.Spooler.DispenseForm dispenseForm = new RallaFen.View.Spooler.DispenseForm(dataTable);
			dispenseForm.ShowDialog();
		}

		private void OnRowPrePaint(object sender, System.Windows.Forms.DataGridViewRowPrePaintEventArgs e)
		{
			// Each detail row gets a fixed height of 50 pixels just before it is painted.
			this.DetailGrid.Rows[e.RowIndex].Height = 50;
		}

		protected override void Dispose(bool disposing)
		{
			// Child components are disposed only on an explicit dispose. Any exception from the
			// base form's disposal is caught and dropped.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			try
			{
				base.Dispose(disposing);
			}
			catch (System.Exception)
			{
			}
		}
	}
}
