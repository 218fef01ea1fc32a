/*
 * Keeps four filter combo boxes (ComboOrder, ComboMode, FilterComboBox, ComboFormat) consistent
 * with each other and with ComboProfile, and loads the record of a chosen grid row into the detail
 * controls. Combo events funnel into RebindComboBoxes, which refills each filter from queries
 * built from the profile text and the other filters' current values, then restores earlier
 * selections. Grid activation leads to SelectRow, which clears result controls, builds a
 * PageRecord5 whose flags depend on offline state and user type, and passes it to PopulateDetails.
 * CurrentRecord and pendingIndex are set by SelectRow and read elsewhere, and isLoaded blocks
 * re-entry into the rebind.
 */
namespace App {
		internal partial class MainForm5 : System.Windows.Forms.Form
		{
		
			/// <summary>
			/// The label always ends up visible, even if it was hidden before the call.
			/// </summary>
			private void SetLabelBackColor(ref System.Windows.Forms.Label label, System.Drawing.Color color)
			{
				label.Visible = false;
				label.BackColor = color;
				label.Visible = true;
			}
		
			/// <summary>
			/// Like SetLabelBackColor, this leaves the panel visible whatever its prior state.
			/// </summary>
			private void SetPanelBackColor(ref System.Windows.Forms.Panel panel, System.Drawing.Color color)
			{
				panel.Visible = false;
				panel.BackColor = color;
				panel.Visible = true;
			}
		
			private void OnComboBoxChanged(object sender, System.EventArgs e)
			{
				RebindComboBoxes (sender);
			}
		
			internal void RefreshFilterVisibility()
			{
				// Only shows buttons and never hides them. Search needs ConfirmBeforeUpdate and no
				// license file, and OK also needs Program.IsOffline.
				if (ConfirmBeforeUpdate == true)
				{
					if (! AppState.HasLicenseFile() == true) {
						ButtonSearch.Visible = true;
						if (Program.IsOffline == true) {
							ButtonOk.Visible = true;
						}
					}
				}
			}
		
			private void OnComboBoxEntered(object sender, System.EventArgs e)
			{
				// Focus moves to ComboProfile, but the rebind still uses the entered combo as
				// sender, so that combo's own list is the one left untouched.
				ComboProfile.Focus();
				RebindComboBoxes (sender);
			}
		
			private void RebindComboBoxes(object sender)
			{
				if (sender == null) {
					return;
				}
				// An exact type comparison, so a subclass of ComboBox is ignored as well.
				if (sender.GetType() != typeof(System.Windows.Forms.ComboBox)) {
					return;
				}
				// isLoaded stays true for the whole rebind, so any nested call made while lists
				// are being replaced returns at once.
				if (isLoaded) {
					return;
				}
				isLoaded = true;
		
				System.Windows.Forms.ComboBox combo = (System.Windows.Forms.ComboBox)(sender);
				// Handlers are detached so that assigning DataSource and restoring selections do
				// not fire SelectedIndexChanged and start new rebinds. They are reattached in the
				// same set at the end, and the two sets must stay paired or a handler would run
				// twice.
				ComboMode.SelectedIndexChanged -=new System.EventHandler(OnFilterIndexChanged);
				FilterComboBox.SelectedIndexChanged -=new System.EventHandler(OnSecondComboBoxChanged);
				ComboOrder.SelectedIndexChanged -=new System.EventHandler(OnFilterTextChanged);
				ComboFormat.SelectedIndexChanged -=new System.EventHandler(OnFilterValueChanged);
				ComboProfile.SelectedIndexChanged -=new System.EventHandler(OnComboChanged);
		
				// Selections are captured before any DataSource is replaced, because replacing a
				// list changes its selection.
				string clientS = PeriodRecord.GetComboValue(ComboOrder);
				string systemS = ItemRecord2.GetSelectedText(FilterComboBox);
				string productS = DataLookup.GetComboText(ComboFormat);
				string layoutS = LanguageModel.GetSelectedDatabase(ComboMode);
		
				// Case-insensitive substring test on the sender's name: "client" skips ComboOrder,
				// "layout" skips ComboMode, "system" skips FilterComboBox and "product" skips
				// ComboFormat. Later refills read filters already refilled earlier in this call,
				// so this order affects the results.
				if (combo.Name.ToLower().IndexOf("client") == -1) {
					ComboOrder.DataSource = PeriodRecord.BuildYearOptions (
																																				  Program.PrimaryFlags,
																																				  ComboHelper.GetComboText (ComboProfile),
																																				  LanguageModel.GetSelectedDatabase (ComboMode),
																																				  ItemRecord2.GetSelectedText (FilterComboBox),
																																				  DataLookup.GetComboText (ComboFormat));
					// An empty snapshot means nothing was selected, so the new list keeps its
					// default selection.
					if (clientS != "") {
						PeriodRecord.SelectComboItem (clientS, ref ComboOrder);
					}
				}
				if (combo.Name.ToLower().IndexOf("layout") == -1) {
					ComboMode.DataSource = LanguageModel.GetLanguages (  Program.PrimaryFlags,
																																				  ComboHelper.GetComboText (ComboProfile),
																																				  PeriodRecord.GetComboValue (ComboOrder),
																																				  ItemRecord2.GetSelectedText (FilterComboBox),
																																				  DataLookup.GetComboText (ComboFormat));
					// Set after DataSource, so the list shows the display member while
					// GetSelectedDatabase reads from the same bound source.
					ComboMode.DisplayMember = "display";
					ComboMode.ValueMember = "database";
					if (layoutS != "") {
						LanguageModel.SelectDatabase (layoutS, ref ComboMode);
					}
				}
				if (combo.Name.ToLower().IndexOf("system") == -1) {
					FilterComboBox.DataSource = ItemRecord2.FindNames (  Program.PrimaryFlags,
																																				  ComboHelper.GetComboText (ComboProfile),
																																				  LanguageModel.GetSelectedDatabase (ComboMode),
																																				  PeriodRecord.GetComboValue (ComboOrder),
																																				  DataLookup.GetComboText (ComboFormat));
					if (systemS != "") {
						ItemRecord2.SelectItemByText (systemS, ref FilterComboBox);
					}
				}
				if (combo.Name.ToLower().IndexOf("product") == -1) {
					ComboFormat.DataSource = DataLookup.QueryDistinctValues (  Program.PrimaryFlags,
																																				  ComboHelper.GetComboText (ComboProfile),
																																				  LanguageModel.GetSelectedDatabase (ComboMode),
																																				  PeriodRecord.GetComboValue (ComboOrder),
																																				  ItemRecord2.GetSelectedText (FilterComboBox));
					if (productS != "") {
						DataLookup.SelectComboItem (productS, ref ComboFormat);
					}
				}
		
				ComboMode.SelectedIndexChanged +=new System.EventHandler(OnFilterIndexChanged);
				FilterComboBox.SelectedIndexChanged +=new System.EventHandler(OnSecondComboBoxChanged);
				ComboOrder.SelectedIndexChanged +=new System.EventHandler(OnFilterTextChanged);
				ComboFormat.SelectedIndexChanged +=new System.EventHandler(OnFilterValueChanged);
				ComboProfile.SelectedIndexChanged +=new System.EventHandler(OnComboChanged);
				// Cleared only after all handlers are back, so the next combo event can rebind
				// again.
				isLoaded = false;
			}
		
			private void OnSecondComboBoxChanged(object sender, System.EventArgs e)
			{
				RebindComboBoxes (sender);
			}
		
			private void OnGridCellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
			{
			}
		
			private void OnGridSelectionChanged(object sender, System.EventArgs e)
			{
				// RowIndex is -1 for a header cell, so header clicks do nothing.
				if (DetailGrid.CurrentCell == null || DetailGrid.CurrentCell.RowIndex < 0) {
					return;
				}
				// Uses CurrentRecord as last set by SelectRow, then refills DetailGrid and
				// switches the form to its working layout.
				System.Data.DataTable table = PageRecord5.QueryPages(CurrentRecord);
				DataGridHelper.PopulateGrid (ref DetailGrid, table,false, "", "");
				StartBackgroundWork();
				buttonCancel.Visible = true;
				HideResultControls();
				ClearInputFields();
				ShowSidePanel();
			}
		
		
			/// <summary>
			/// The defaults let code call this directly without event arguments.
			/// </summary>
			internal void HandleGridCellActivation(object sender = null, System.Windows.Forms.DataGridViewCellEventArgs e = null)
			{
				if (DetailGrid.CurrentCell == null) {
					return;
				}
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				pendingIndex = DetailGrid.CurrentCell.RowIndex;
				// A click in the column whose header matches the translated "Current?" flips that
				// cell's boolean instead of loading the row.
				if (DetailGrid.Columns[DetailGrid.CurrentCell.ColumnIndex].HeaderText == Localizer.LookupTranslation("Current?", false)) {
					try {
						bool current = false;
						// If the value fails to parse, current stays false, so the cell becomes
						// true. A missing selected row or null value throws and is swallowed.
						bool.TryParse(DetailGrid.SelectedRows[0].Cells[DetailGrid.CurrentCell.ColumnIndex].Value.ToString(), out current);
						DetailGrid.SelectedRows[0].Cells[DetailGrid.CurrentCell.ColumnIndex].Value = !current;
					} catch (System.Exception) {
					}
					DetailGrid.ClearSelection();
		
					this.Cursor = System.Windows.Forms.Cursors.Default;
					return;
				}
				SelectRow(pendingIndex);
		
				this.Cursor = System.Windows.Forms.Cursors.Default;
				labelFilterLeft.Visible = false;
			}
		
		
			/// <summary>
			/// Result controls are cleared before the negative-index check, so SelectRow(-1) still
			/// empties them.
			/// </summary>
			internal void SelectRow(int rowIndex, bool highlight = false)
			{
				if (ButtonClose != null) {
					ButtonClose.Visible = true;
				}
				if (highlight) {
					DetailGrid.Rows[rowIndex].Selected = true;
				}
				SearchTextBox.Text = "&Cancel";
				pendingIndex = rowIndex;
				HideResultControls();
		
				resultsGrid.DataSource = null;
				resultsGrid.ClearSelection();
				FolderTree.Nodes.Clear();
				GridResults.DataSource = null;
				GridResults.Rows.Clear();
		
				if (rowIndex < 0) {
					return;
				}
		
				pendingIndex = rowIndex;
		
				if (rowIndex < 0) {
					return;
				}
		
				System.Windows.Forms.DataGridViewRow row =  DetailGrid.Rows[rowIndex];
		
				string layoutId = DetailGrid.Rows[rowIndex].Cells["layout_id"].Value.ToString();
				string layoutS = DetailGrid.Rows[rowIndex].Cells["Layout_Name"].Value.ToString();
				string userType = DetailGrid.Rows[rowIndex].Cells["user_type"].Value.ToString();
				// Offline uses SecondaryFlags and leaves allowUnderThreshold unchanged. User type
				// "PL" uses PrintFlags and allows under-threshold. Any other user type uses
				// PrimaryFlags.
				if (LicenseManager.IsOffline == true) {
					CurrentRecord = new PageRecord5 (Program.SecondaryFlags);
				} else if (userType == "PL")
				{
				    allowUnderThreshold = true;
					CurrentRecord = new PageRecord5 (Program.PrintFlags);
				} else {
				    allowUnderThreshold = false;
					CurrentRecord = new PageRecord5 (Program.PrimaryFlags);
				}
		
						// int.Parse throws if the layout_id cell is not an integer.
						bool loaded =  CurrentRecord.LoadById (int.Parse(layoutId));
		
				PopulateDetails (CurrentRecord);
				IntroWindowActions.ApplyConditionalOverlay (this);
			}
		
			private void PopulateDetails(PageRecord5 record)
			{
				// The folder tree is built from CurrentRecord's path and then fully expanded.
				System.Data.DataTable table =  PageRecord4.QueryTable (CurrentRecord.Path);
				TreeBuilder.BuildTreeNodes (this, table);
				FolderTree.ExpandAll();
		
				System.Collections.Generic.Dictionary<string, System.Windows.Forms.Button> buttons = new System.Collections.Generic.Dictionary<string, System.Windows.Forms.Button>();
				buttons.Add("1", ButtonRefresh);
				buttons.Add("2", ButtonReset);
				buttons.Add("3", ButtonExport);
				buttons.Add("4", ButtonCopy);
				// The keyed button maps go to the record. A true result from the first map forces
				// ButtonRefresh visible, and a true result from the second shows ButtonDelete.
				if (CurrentRecord.ApplyHiddenButtons(buttons)) {
					ButtonRefresh.Visible = true;
				}
		
				buttons = new System.Collections.Generic.Dictionary<string, System.Windows.Forms.Button>();
				buttons.Add("2", ButtonSave);
				buttons.Add("3", ButtonPaste);
				buttons.Add("4", ButtonInfo);
				if (CurrentRecord.ApplyButtonVisibility(buttons)) {
					ButtonDelete.Visible = true;
				}
		
				System.Collections.Generic.List<PageRecord5> pages =  CurrentRecord.LoadPageList ();
				// Each selector delegate is created once and cached in a static field by the
				// null-coalescing assignment, then reused on later calls. Page codes are listed
				// one per line.
				textQuaternary.Text = string.Join(System.Environment.NewLine, System.Linq.Enumerable.Select(pages, MainForm5.ValueSelectors.CodeSelector ?? (MainForm5.ValueSelectors.CodeSelector = new System.Func<PageRecord5, string>(MainForm5.ValueSelectors.Instance.SelectCode))));
		
				System.Collections.Generic.List<ItemRecord2> items = ItemRecord2.LoadRecords(CurrentRecord.DataAccess, CurrentRecord.PageId);
				textSenary.Text = string.Join(System.Environment.NewLine, System.Linq.Enumerable.Select(items, MainForm5.ValueSelectors.DescriptionSelector ?? (MainForm5.ValueSelectors.DescriptionSelector = new System.Func<ItemRecord2, string>(MainForm5.ValueSelectors.Instance.SelectDescription))));
		
				System.Collections.Generic.List<ProjectModel> projects =  ProjectModel.LoadByProject(CurrentRecord.DataAccess, CurrentRecord.PageId);
				// The comma-joined project values go both to textHidden and to
				// StateHelper.SelectedProjects, and are copied into textName further down.
				textHidden.Text = StateHelper.SelectedProjects = string.Join("," , System.Linq.Enumerable.Select(projects, MainForm5.ValueSelectors.CumulSelector ?? (MainForm5.ValueSelectors.CumulSelector = new System.Func<ProjectModel, string>(MainForm5.ValueSelectors.Instance.SelectCumul))));
		
				PageRecord5.SetControlsVisibility (record.Id2, ref ButtonLoad, ref PictureProgress, ref labelCounter);
				ButtonImport.Visible = record.ShowOption15;
				CategoryBox.Text = PageRecord5.BuildAddress (record);
		
				pathTextBox.Text = record.BuildOptionsText(",");
				// DescriptionBox gets the options text before the address prefix below is added.
				DescriptionBox.Text = pathTextBox.Text;
		
				// Example: with options "A,B" and address "X", pathTextBox becomes "X,A,B". With
				// empty options it becomes just "X".
				if (! DataGridHelper.ShouldShowExtraColumn (ConfirmBeforeUpdate, AppState.IsNotTrialFile() == true, FilterTextBox.Text, false) == true) {
					string previous = pathTextBox.Text;
					pathTextBox.Text = PageRecord5.BuildAddress (record);
					if (previous.Trim() != "") {
						pathTextBox.Text += "," +previous;
					}
				}
		
				// When a trial file exists, the banner's visibility is left as it was.
				if (! AppState.HasTrialFile () == true) {
					PictureBanner.Visible = record.HasMultiplePages ();
				}
		
				textName.Text = textHidden.Text;
				NoteBox.Text = record.Culture;
				SubtitleBox.Text = record.FilterExpression;
				ApprovalBox.Text = record.Code;
				ReferenceBox.Text = record.Description;
				CodeBox.Text = record.TableName;
				RequesterBox.Text = record.PageNumbers;
			}
		
			private void SetResultsVisible(bool visible)
			{
				// All three result grids are shown or hidden together.
				if (visible == true) {
					resultsGrid.Visible = true;
					GridHistory.Visible = true;
					GridResults.Visible = true;
				} else {
					resultsGrid.Visible = false;
					GridResults.Visible = false;
					GridHistory.Visible = false;
				}
			}
		}
}
