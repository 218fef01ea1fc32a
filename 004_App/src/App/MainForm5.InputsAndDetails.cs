/*
 * Event handlers and helpers for a WinForms main form that load a detail table for the current
 * record, reset the screen, and rescale grid amounts from one edited value. The two category
 * buttons share one path: map the clicked button's name to a code, build a subtitle from that code
 * and `CurrentRecord`, bind a built `DataTable` to `DetailGrid`, then start background work and
 * reset the inputs. `HideResultControls` and `ClearInputFields` are the shared cleanup steps used
 * by most handlers. `OpenDetailDialog` chooses between a separate `ResultForm` and the inline
 * panels of `ShowDetailPanels`. `OnGridCellClick` relies on the `allowEdit` flag being set before
 * a cell click is handled.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace App
{
	internal partial class MainForm5 : Form
	{
		private void OnUpperCaseButtonClick(object sender, EventArgs e)
		{
			// With no selected detail row the user gets a message box.
			if (DetailGrid.SelectedRows.Count == 0)
			{
				DialogResult answer = MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17475), false));
			}
			// The code starts at a default, and three pairs of button names replace it, so both
			// buttons of a pair load the same category.
			string buttonText = StringTable.Resolve(17043);
			Button button = (Button)sender;
			if (button.Name == StringTable.Resolve(17888) || button.Name == StringTable.Resolve(17913))
			{
				buttonText = StringTable.Resolve(17046);
			}
			else if (button.Name == StringTable.Resolve(17944) || button.Name == StringTable.Resolve(17967))
			{
				buttonText = StringTable.Resolve(17049);
			}
			else if (button.Name == StringTable.Resolve(17996) || button.Name == StringTable.Resolve(18025))
			{
				buttonText = StringTable.Resolve(17052);
			}
			string cbxSuCheck = "";
			// The code is upper-cased before the switch, so a lower-case code still reaches the
			// matching case.
			string upperText = buttonText.ToUpper();
			switch (upperText)
			{
				case "B":
					cbxSuCheck = Localizer.LookupTranslation(StringTable.Resolve(18065), false) + StringTable.Resolve(2149);
					break;
				case "U":
					cbxSuCheck = Localizer.LookupTranslation(StringTable.Resolve(18078), false) + StringTable.Resolve(2149);
					break;
				case "I":
					cbxSuCheck = Localizer.LookupTranslation(StringTable.Resolve(18115), false) + StringTable.Resolve(2149);
					break;
				case "R":
					cbxSuCheck = Localizer.LookupTranslation(StringTable.Resolve(18150), false) + StringTable.Resolve(2149);
					break;
				case "M":
					cbxSuCheck = Localizer.LookupTranslation(StringTable.Resolve(18229), false) + StringTable.Resolve(2149);
					break;
				case "T":
					cbxSuCheck = Localizer.LookupTranslation(StringTable.Resolve(18242), false) + StringTable.Resolve(2149);
					break;
				case "P":
					cbxSuCheck = Localizer.LookupTranslation(StringTable.Resolve(18251), false) + StringTable.Resolve(2149);
					break;
				default:
					// Codes with no single-letter case are compared against two more resolved
					// strings; if none matches, the prefix stays empty.
					if (upperText == StringTable.Resolve(17828))
					{
						cbxSuCheck = Localizer.LookupTranslation(StringTable.Resolve(18177), false) + StringTable.Resolve(2149);
					}
					else if (upperText == StringTable.Resolve(18060))
					{
						cbxSuCheck = Localizer.LookupTranslation(StringTable.Resolve(18206), false) + StringTable.Resolve(2149);
					}
					break;
			}
			// The subtitle is the category label, a translated caption, and the current record's
			// code and title, joined by the same resolved separator.
			labelSubtitle.Text = cbxSuCheck + StringTable.Resolve(2149) + Localizer.LookupTranslation(StringTable.Resolve(18296), false) + StringTable.Resolve(2149) + CurrentRecord.Code + StringTable.Resolve(2149) + CurrentRecord.Title;
			// The category code and `CurrentRecord` choose the table's rows, and binding it to
			// `DetailGrid` replaces whatever the grid showed.
			DataTable tr = FormulaRecord.BuildTableByCategory(Program.PrimaryFlags, buttonText, CurrentRecord);
			DetailGrid.DataSource = tr;
			StartBackgroundWork();
			buttonCancel.Visible = true;
			HideResultControls();
			ClearInputFields();
			ShowSidePanel();
		}

		/// <summary>
		/// Works like the upper-case handler, but with its own default and pair codes, lower-case
		/// matching, another caption and `BuildTableById` to build the table.
		/// </summary>
		private void OnLowerCaseButtonClick(object sender, EventArgs e)
		{
			if (DetailGrid.SelectedRows.Count == 0)
			{
				DialogResult answer = MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17475), false));
			}
			string stickType = StringTable.Resolve(18319);
			Button button = (Button)sender;
			if (button.Name == StringTable.Resolve(17888) || button.Name == StringTable.Resolve(17913))
			{
				stickType = StringTable.Resolve(18322);
			}
			else if (button.Name == StringTable.Resolve(17944) || button.Name == StringTable.Resolve(17967))
			{
				stickType = StringTable.Resolve(18325);
			}
			else if (button.Name == StringTable.Resolve(17996) || button.Name == StringTable.Resolve(18025))
			{
				stickType = StringTable.Resolve(18328);
			}
			string cbxStickType = "";
			string lowerText = stickType.ToLower();
			switch (lowerText)
			{
				case "b":
					cbxStickType = Localizer.LookupTranslation(StringTable.Resolve(18065), false) + StringTable.Resolve(2149);
					break;
				case "u":
					cbxStickType = Localizer.LookupTranslation(StringTable.Resolve(18078), false) + StringTable.Resolve(2149);
					break;
				case "i":
					cbxStickType = Localizer.LookupTranslation(StringTable.Resolve(18115), false) + StringTable.Resolve(2149);
					break;
				case "r":
					cbxStickType = Localizer.LookupTranslation(StringTable.Resolve(18150), false) + StringTable.Resolve(2149);
					break;
				case "m":
					cbxStickType = Localizer.LookupTranslation(StringTable.Resolve(18229), false) + StringTable.Resolve(2149);
					break;
				case "t":
					cbxStickType = Localizer.LookupTranslation(StringTable.Resolve(18242), false) + StringTable.Resolve(2149);
					break;
				case "p":
					cbxStickType = Localizer.LookupTranslation(StringTable.Resolve(18251), false) + StringTable.Resolve(2149);
					break;
				default:
					if (lowerText == StringTable.Resolve(18331))
					{
						cbxStickType = Localizer.LookupTranslation(StringTable.Resolve(18177), false) + StringTable.Resolve(2149);
					}
					else if (lowerText == StringTable.Resolve(18336))
					{
						cbxStickType = Localizer.LookupTranslation(StringTable.Resolve(18206), false) + StringTable.Resolve(2149);
					}
					break;
			}
			labelSubtitle.Text = cbxStickType + StringTable.Resolve(2149) + Localizer.LookupTranslation(StringTable.Resolve(18341), false) + StringTable.Resolve(2149) + CurrentRecord.Code + StringTable.Resolve(2149) + CurrentRecord.Title;
			DataTable tr = FormulaRecord.BuildTableById(Program.PrimaryFlags, stickType, CurrentRecord);
			DetailGrid.DataSource = tr;
			StartBackgroundWork();
			buttonCancel.Visible = true;
			HideResultControls();
			ClearInputFields();
			ShowSidePanel();
		}

		/// <summary>
		/// Clears the label and grid state, then clears the grids, selections and folder tree on
		/// `WindowManager.detailForm` before closing the named forms.
		/// </summary>
		private void OnResetClick(object sender, EventArgs e)
		{
			gridState.ClearLabels(ref connectionStatusLabel);
			PanelSwitcher.ShowComboPanel();
			WindowManager.detailForm.resultsGrid.DataSource = null;
			WindowManager.detailForm.resultsGrid.ClearSelection();
			WindowManager.detailForm.FolderTree.SelectedNode = null;
			WindowManager.detailForm.GridResults.DataSource = null;
			WindowManager.detailForm.GridResults.Rows.Clear();
			WindowManager.detailForm.DetailGrid.ClearSelection();
			ClearInputFields();
			HideResultControls();
			Cursor = Cursors.Default;
			WindowManager.CloseNamedForms();
		}

		/// <summary>
		/// `ButtonFirst` and `ButtonPrevious` are hidden twice; the outcome is the same as doing it
		/// once.
		/// </summary>
		internal void HideResultControls()
		{
			ButtonFirst.Visible = false;
			ButtonPrevious.Visible = false;
			PictureBanner.Visible = false;
			ButtonReset.Visible = false;
			ButtonSave.Visible = false;
			ButtonExport.Visible = false;
			ButtonPaste.Visible = false;
			ButtonLoad.Visible = false;
			ButtonImport.Visible = false;
			ButtonCopy.Visible = false;
			ButtonInfo.Visible = false;
			ButtonRefresh.Visible = false;
			ButtonDelete.Visible = false;
			ButtonLast.Visible = false;
			ButtonNextPage.Visible = false;
			ButtonFirst.Visible = false;
			ButtonPrevious.Visible = false;
		}

		/// <summary>
		/// Empties every input box and hides the filter labels while keeping the help button
		/// visible; `ResetScreen` runs last, after the fields are cleared.
		/// </summary>
		internal void ClearInputFields()
		{
			LabelDetails.Visible = false;
			SecondAmountBox.Text = "";
			AmountBox.Text = "";
			textHidden.Text = "";
			textQuaternary.Text = "";
			textSenary.Text = "";
			pathTextBox.Text = "";
			textName.Text = "";
			CategoryBox.Text = "";
			DefinitionTextBox.Text = "";
			DescriptionBox.Text = "";
			OwnerBox.Clear();
			LabelFilterTags.Visible = false;
			LabelFilterOwner.Visible = false;
			ButtonHelp.Visible = true;
			ResetScreen();
		}

		/// <summary>
		/// The flag makes this a one-shot edit: it is cleared at once, so a later click does
		/// nothing until other code sets it again.
		/// </summary>
		private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (!allowEdit)
			{
				return;
			}
			allowEdit = false;
			string cbxUpgLiters = GridHistory.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
			// This is the base amount for the clicked row, read from `resultsGrid` at the same row
			// index as the edited `GridHistory` cell.
			double litersToDelete = double.Parse(resultsGrid[StringTable.Resolve(1213), e.RowIndex].Value.ToString());
			int rowIdx = 0;
			// On text that is not numeric, each `GridHistory` row gets a formatted resolved value
			// in its first cell, and the method returns with `allowEdit` still false.
			if (!NumberChecker.IsNumeric(cbxUpgLiters))
			{
				DialogResult answer = MessageBox.Show(StringTable.Resolve(18366));
				foreach (DataGridViewRow historyRow in GridHistory.Rows)
				{
					GridHistory.Rows[rowIdx].Cells[0].Value = NumberFormatting.FormatValue(StringTable.Resolve(3018));
					rowIdx++;
				}
				return;
			}

			rowIdx = 0;
			// The factor scales every row by the ratio of new to base amount; for example,
			// entering 15 where the base is 10 gives 1.5.
			double byHowFactor = double.Parse(cbxUpgLiters) / litersToDelete;
			// `resultsGrid` is indexed by the same row position, so both grids must list rows in
			// the same order and `resultsGrid` needs at least as many rows.
			foreach (DataGridViewRow cbUpgLiters in GridResults.Rows)
			{
				if (rowIdx == e.RowIndex)
				{
					GridResults.Rows[rowIdx].Cells[0].Value = NumberFormatting.FormatValue(StringTable.Resolve(3018));
				}
				else
				{
					string pdc = resultsGrid.Rows[rowIdx].Cells[StringTable.Resolve(1213)].Value.ToString();
					// Each other row gets the extra amount needed to keep the proportions: with
					// factor 1.5, a base of 4 becomes 4 × 1.5 − 4 = 2.
					GridResults.Rows[rowIdx].Cells[0].Value = NumberFormatting.FormatValue(double.Parse(pdc) * byHowFactor - double.Parse(pdc));
				}
				rowIdx++;
			}

			// Set all upgrades to 0 except current one. 
			rowIdx = 0;
			foreach (DataGridViewRow cbUpgMix in GridHistory.Rows)
			{
				if (rowIdx != e.RowIndex)
				{
					GridHistory.Rows[rowIdx].Cells[0].Value = NumberFormatting.FormatValue(0d);
				}
				rowIdx++;
			}
			// Making the grid read-only stops further edits to the history values once the rescale
			// is done.
			GridHistory.ReadOnly = true;
		}

		/// <summary>
		/// Runs the search again, then hides the cancel button and the result controls, clears the
		/// inputs and empties the subtitle.
		/// </summary>
		private void OnCloseClick(object sender, EventArgs e)
		{
			bool any = RunSearch();
			buttonCancel.Visible = false;
			HideResultControls();
			ClearInputFields();
			labelSubtitle.Text = "";
		}

		/// <summary>
		/// Needs at least one selected detail row; otherwise it shows a message and changes
		/// nothing.
		/// </summary>
		private void OnEditSelectedClick(object sender, EventArgs e)
		{
			if (DetailGrid.SelectedRows.Count == 0)
			{
				DialogResult answer = MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17626), false));
				return;
			}
			UpdateStatus();
			ShowSidePanel();
			IntroWindowActions.ApplyBaseLayout(this);
		}

		/// <summary>
		/// Does nothing on an empty grid; otherwise it selects the first row and opens its details.
		/// </summary>
		internal void SelectFirstRow()
		{
			if (DetailGrid.Rows.Count > 0)
			{
				DetailGrid.Rows[0].Selected = true;
				OpenDetailDialog();
			}
		}

		internal void ShowDetailPanels()
		{
			// `GridHistory` is emptied before the selection check, so it is left empty even when
			// the method returns early.
			GridHistory.Rows.Clear();
			// Exactly one selected row is required; none or several gives the message and stops.
			if (DetailGrid.SelectedRows.Count != 1)
			{
				MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17475), false));
				return;
			}
			UpdateStatus();
			Cursor = Cursors.Default;
			// When `ConfirmBeforeUpdate` is false, both grids and their labels are shown, and
			// layout columns 2 and 3 are widened to 80.
			if (!ConfirmBeforeUpdate)
			{
				GridHistory.Visible = true;
				GridResults.Visible = true;
				LabelGamma.Visible = true;
				LabelBeta.Visible = true;
				LayoutTags.ColumnStyles[2].Width = 80;
				LayoutTags.ColumnStyles[3].Width = 80;
			}
			IntroWindowActions.ApplyBaseLayout(this);
			bool fokus = layoutResultsFooter.Focus();
		}

		/// <summary>
		/// The optional parameters let this serve as an event handler and also be called directly,
		/// as `SelectFirstRow` does.
		/// </summary>
		internal void OpenDetailDialog(object sender = null, EventArgs e = null)
		{
			DetailContext context = new DetailContext();
			// The context gets this form before any checks, so the callback handed to `ResultForm`
			// can reach it later.
			context.Form = this;
			if (CurrentRecord == null)
			{
				return;
			}
			// A record with `ShowOption15` set only gets a message, and no details are shown.
			if (CurrentRecord.ShowOption15)
			{
				DialogResult answer = MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17520), false));
				return;
			}
			if (DataGridHelper.ShouldShowExtraColumn(ConfirmBeforeUpdate, AppState.IsNotTrialFile(), FilterTextBox.Text, CurrentRecord.ShowOption23))
			{
				context.Source = null;
				// `ResultForm` takes the record, the path text and `context.Bind` as a callback,
				// and `Show` opens it without blocking this form.
				context.Source = new ResultForm(CurrentRecord, pathTextBox.Text, false, new Action(context.Bind));
				context.Source.Show();
			}
			else
			{
				// When the extra-column check fails, the details are shown inline on this form
				// instead.
				ShowDetailPanels();
			}
		}
	}
}
