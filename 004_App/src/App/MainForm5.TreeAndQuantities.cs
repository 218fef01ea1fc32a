/*
 * Handles tree-node selection, quantity entry and the report search for this form. Picking a node
 * that has both a scenario and criteria loads a PageRecord4 configuration, binds its result table
 * to resultsGrid, and prepares GridHistory and GridResults as one-column grids with one row per
 * result row. The number in SearchTextBox is parsed and passed to gridState.FillGridTotals to fill
 * those side grids. After loading, Auth.isMatched decides whether a cached or existing record is
 * reloaded or a SampleSelectionForm may be shown. RunSearch checks the year and option boxes,
 * loads a report into DetailGrid and starts PopulateResults on a new thread.
 */
namespace App
{
    using RallaFen.Model.Auto;
    using SollaTra.Driver;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    internal partial class MainForm5 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Hides the results while rebuilding and shows them again at the end. Both parameters
        /// default to null, so the handler can also be called directly.
        /// </summary>
        private void TreeSelectionChanged(object sender = null, System.Windows.Forms.TreeViewEventArgs e = null)
        {
            this.SetResultsVisible(false);
            // Captured before the selection is read; the basis check below may clear it, and it
            // later chooses between reloading a record and the sample dialog.
            bool keepSelection = this.Auth.isMatched;
            string scenario;
            string basis;
            string criteria;
            // Each of the three values comes back as an empty string when the tree node does not
            // supply it, which the checks below rely on.
            TreeNodeTag.ReadSelection(this.FolderTree, out scenario, out basis, out criteria);
            if (this.Configuration != null)
            {
                // A different basis ends the current match: the saved match flag is cleared and
                // the old edit dialog is dropped, so the dialog is shown again later.
                if (this.Configuration.Notes != basis)
                {
                    keepSelection = false;
                    this.Auth.isMatched = false;
                    this.editDialog = null;
                }
            }
            // Nothing is reloaded unless both scenario and criteria are non-empty; quantity totals
            // and the later steps still run either way.
            if (scenario != "")
            {
                if (criteria != "")
                {
                    this.ButtonSort.Visible = true;
                    this.gridState.Scenario = scenario;
                    this.gridState.Basis = basis;
                    this.gridState.Criteria = criteria;
                    this.ResetScreen();
                    this.GridResults.Rows.Clear();
                    this.GridHistory.Rows.Clear();
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    // A fresh record replaces the previous Configuration, so everything below
                    // reads only the data matched by this selection.
                    this.Configuration = new PageRecord4(this.CurrentRecord.DataAccess);
                    // The keys and values pair by position: the first key matches Basis, the
                    // second Scenario and the third the current record's Path.
                    bool loaded = this.Configuration.LoadWhere(new string[] {
                        StringTable.Resolve(3490),
                        StringTable.Resolve(1334),
                        StringTable.Resolve(1230)
                    }, new string[] {
                        this.gridState.Basis,
                        this.gridState.Scenario,
                        this.CurrentRecord.Path
                    });
                    // The table is built with the current SearchTextBox text and then used both
                    // for the description text and as the grid's data source.
                    System.Data.DataTable resultTable = this.gridState.BuildResultTable(this.Configuration, this.SearchTextBox.Text, this.CurrentRecord, true, false, "", this.CurrentRecord.DataAccess, null);
                    this.Configuration.FormatRichText(this.DescriptionBox, resultTable);
                    this.resultsGrid.DataSource = resultTable;
                    GridColumnLayout2.ConfigureColumnsFormatted(ref this.resultsGrid, false, false);
                    // Column styling, the side grids and the hint are set up only when the result
                    // table has at least one row, because row 0 is used to find the column.
                    if (this.resultsGrid.Rows.Count > 0)
                    {
                        this.resultsGrid.Visible = true;
                        this.labelFilterLeft.Visible = false;
                        // The column that holds the named cell in the first row is painted red;
                        // the loop below makes every other column read-only, so only this column
                        // stays editable.
                        this.resultsGrid.Columns[this.resultsGrid.Rows[0].Cells[StringTable.Resolve(1213)].ColumnIndex].DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                        this.GridHistory.ColumnCount = 1;
                        this.GridHistory.Rows.Clear();
                        this.GridHistory.Columns[0].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                        this.GridResults.ColumnCount = 1;
                        this.GridResults.Rows.Clear();
                        this.GridResults.Columns[0].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                        foreach (DataGridViewColumn item in this.resultsGrid.Columns)
                        {
                            if (item != this.resultsGrid.Columns[this.resultsGrid.Rows[0].Cells[StringTable.Resolve(1213)].ColumnIndex])
                            {
                                item.ReadOnly = true;
                            }
                        }
                        // The hint label shows only when the document load reports success; the
                        // call also receives the next-page button by reference.
                        this.HintLabel.Visible = this.Auth.TryLoadDocument(this.Configuration, ref this.ButtonNextPage, this.ButtonLast, this.ConfirmBeforeUpdate, this.CurrentRecord, this);
                    }
                    this.ButtonFirst.Visible = false;
                    this.ButtonPrevious.Visible = false;
                    this.LabelDetails.Visible = false;
                    // A non-empty data file name refreshes the status monitor; an empty one stops
                    // its flashing.
                    if (this.Configuration.FindDataFile() != "")
                    {
                        this.monitor.RefreshStatus();
                    }
                    else
                    {
                        this.monitor.StopFlash();
                    }
                    this.DefinitionTextBox.Text = this.gridState.BuildHeaderText(this.CurrentRecord, this.Configuration);
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    this.allowEdit = true;
                    this.GridHistory.ReadOnly = false;
                    // When auto refresh was pending, the stored row count for resultsGrid is
                    // removed and the flag is cleared, so this happens once per request.
                    if (this.autoRefresh)
                    {
                        bool removed = this.gridRowCounts.Remove(this.resultsGrid);
                        this.autoRefresh = false;
                    }
                    this.CaptionBox.Text = this.Configuration.FormatTitle();
                    this.CaptionBox.Visible = true;
                    this.CaptionLabel.Visible = true;
                    this.AlignGridHeaders();
                    this.RefreshResults();
                    this.RefreshSummaryField();
                    IntroWindowActions.ApplyConditionalLayout(this);
                }
            }
            // Runs even when no new configuration was loaded, so the totals and warning label
            // follow the current quantity text.
            this.UpdateQuantityTotals();
            // The price report is built from whatever table is currently bound to resultsGrid, and
            // is shown only if it is not empty.
            if (StartupConfig.IsTopazIpAddressSet())
            {
                string priceReport = PriceSync.BuildPriceReport((System.Data.DataTable)this.resultsGrid.DataSource);
                if (priceReport != "")
                {
                    System.Windows.Forms.DialogResult reportResult = System.Windows.Forms.MessageBox.Show(priceReport, Localizer.TranslateWithFallback(StringTable.Resolve(17055), false), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
            }
            // When this report option is enabled, the search is run at once, with null sender and
            // arguments.
            if (StartupConfig.IsReportEnabledC())
            {
                this.RunSearch(null, null);
            }
            // With a kept match, the cached record is reloaded only when its title matches, its
            // Notes equals the basis and its Kind differs from the scenario; otherwise the node is
            // loaded with null.
            if (keepSelection)
            {
                bool reloaded = false;
                if (this.cache != null)
                {
                    if (this.cache.Title == this.Configuration.Title)
                    {
                        if (basis == this.cache.Notes && scenario != this.cache.Kind)
                        {
                            this.cache.Kind = scenario;
                            // The cache takes the new scenario as its Kind before the load, so its
                            // Kind changes even if the four-key load finds nothing.
                            if (this.cache.LoadWhere(new string[] {
                                    StringTable.Resolve(1230),
                                    StringTable.Resolve(1334),
                                    StringTable.Resolve(3490),
                                    StringTable.Resolve(3463)
                                }, new string[] {
                                    this.cache.Title,
                                    scenario,
                                    this.cache.Notes,
                                    this.cache.Suffix
                                }))
                            {
                                this.LoadSelectedNode(this.cache);
                            }
                            // Set whether or not the load succeeded, so a failed cache load does
                            // not fall back to loading with null.
                            reloaded = true;
                        }
                    }
                }
                if (!reloaded)
                {
                    this.LoadSelectedNode(null);
                }
            }
            else
            {
                // Without a kept match, the sample dialog is considered only for records the
                // selection form accepts, and the results grid is hidden meanwhile.
                if (SampleSelectionForm.IsRecordApplicable(this.CurrentRecord, this.Configuration))
                {
                    this.resultsGrid.Visible = false;
                    bool showDialog = true;
                    // The dialog is skipped when the previous dialog already holds a record with
                    // the same Notes as the current configuration.
                    if (this.editDialog != null && this.Configuration != null && this.editDialog.SelectedRecord != null && this.Configuration.Notes == this.editDialog.SelectedRecord.Notes)
                    {
                        showDialog = false;
                    }
                    if (showDialog)
                    {
                        this.editDialog = new SampleSelectionForm(this.Configuration, this.CurrentRecord);
                        DialogResult dialogResult = this.editDialog.ShowDialog();
                        if (!this.editDialog.Cancelled)
                        {
                            // The configuration's label is appended to the header text built
                            // earlier, not put in its place.
                            this.DefinitionTextBox.Text += this.Configuration.Label;
                        }
                        if (!this.editDialog.Cancelled && this.editDialog.SelectedMeasurement != null)
                        {
                            this.LoadSelectedNode(this.editDialog.SelectedMeasurement);
                        }
                    }
                    // Storing the configuration here lets the next selection with the same Notes
                    // skip the dialog. editDialog is never null at this point, because skipping
                    // requires an existing dialog.
                    if (this.Configuration != null)
                    {
                        this.editDialog.SelectedRecord = this.Configuration;
                    }
                }
            }
            this.SetResultsVisible(true);
        }

        /// <summary>
        /// Rebuilds GridHistory with one row per resultsGrid row, each showing zero in the resolved
        /// number format; three result rows give three history rows.
        /// </summary>
        private void FillSummaryRows()
        {
            this.GridHistory.Rows.Clear();
            int item = 0;
            while (item < this.resultsGrid.Rows.Count)
            {
                int rowIndex = this.GridHistory.Rows.Add(new object[] {
                    0.ToString(StringTable.Resolve(3271))
                });
                item++;
            }
        }

        /// <summary>
        /// Fills the summary rows first so FillGridTotals finds one history row per result row,
        /// then loads the record status into the connection label.
        /// </summary>
        private void RefreshResults()
        {
            this.FillSummaryRows();
            if (this.SearchTextBox.Text == "")
            {
                // An empty quantity box gets a resolved default text, so a new selection always
                // has a value to parse.
                this.SearchTextBox.Text = StringTable.Resolve(2985);
            }
            // Text that cannot be parsed leaves the totals as they are, as in the change handler.
            double quantity;
            if (double.TryParse(this.SearchTextBox.Text, out quantity))
            {
                this.gridState.FillGridTotals(ref this.resultsGrid, ref this.GridResults, this.GridHistory, quantity, this.Auth.isMatched);
            }
            this.gridState.LoadRecord(ref this.connectionStatusLabel, this.resultsGrid, this.CurrentRecord);
        }

        /// <summary>
        /// When the side panel is visible, the grid view is shown and the dirty flag is cleared;
        /// otherwise the flag is set first, because ShowSidePanel returns early while it is false.
        /// </summary>
        private void ToggleSidePanel(object sender, System.EventArgs e)
        {
            if (this.PanelRoot.Visible)
            {
                DataGridHelper.ShowGrid();
                this.isDirty = false;
            }
            else
            {
                this.isDirty = true;
                this.ShowSidePanel();
                this.DetailGrid.ClearSelection();
            }
        }

        /// <summary>
        /// Does nothing unless isDirty is set; otherwise it switches to the alternative view and
        /// binds PanelRoot to DetailGrid through TilePager.
        /// </summary>
        private void ShowSidePanel()
        {
            if (!this.isDirty)
            {
                return;
            }
            DataGridHelper.ShowAlternativeView();
            TilePager.Bind(ref this.PanelRoot, this.DetailGrid);
        }

        /// <summary>
        /// Ignores changes while resultsGrid is empty or the text box is empty. Text that does not
        /// parse skips the first fill, and UpdateQuantityTotals then also leaves the totals
        /// unchanged.
        /// </summary>
        private void OnQuantityChanged(object sender, System.EventArgs e)
        {
            if (this.resultsGrid.Rows.Count == 0)
            {
                return;
            }
            if (this.SearchTextBox.Text == "")
            {
                return;
            }
            double quantity;
            if (double.TryParse(this.SearchTextBox.Text, out quantity))
            {
                this.gridState.FillGridTotals(ref this.resultsGrid, ref this.GridResults, this.GridHistory, quantity, this.Auth.isMatched);
                this.OwnerBox.Text = this.gridState.GetPreferredValue(this.resultsGrid, null);
            }
            // Fills the totals again and updates the under-amount warning label, then the summary
            // field is refreshed.
            this.UpdateQuantityTotals();
            this.RefreshSummaryField();
        }

        /// <summary>
        /// Empty or unparseable text returns without touching the totals or the warning label,
        /// which keep their last state.
        /// </summary>
        private void UpdateQuantityTotals()
        {
            if (this.SearchTextBox.Text == "")
            {
                return;
            }
            double quantity;
            if (double.TryParse(this.SearchTextBox.Text, out quantity))
            {
                this.gridState.FillGridTotals(ref this.resultsGrid, ref this.GridResults, this.GridHistory, quantity, this.Auth.isMatched);
                this.OwnerBox.Text = this.gridState.GetPreferredValue(this.resultsGrid, null);
                // Shows the warning when the quantity is below the amount computed from the
                // configuration, unless amounts under the threshold are allowed. No warning is
                // shown while no configuration is loaded.
                if (this.Configuration != null && quantity < this.Configuration.ComputeAmount() && !this.allowUnderThreshold)
                {
                    // For example, a quantity of 5 with a computed amount of 8 shows the label,
                    // while 8 or more hides it.
                    this.labelRevert.Visible = true;
                }
                else
                {
                    this.labelRevert.Visible = false;
                }
            }
        }

        /// <summary>
        /// Closing this form closes every form held by the window manager.
        /// </summary>
        private void OnFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            WindowManager.CloseAllForms();
        }

        /// <summary>
        /// Places both side grids just under the header of resultsGrid, one pixel up, so their rows
        /// line up with its data rows; a 23-pixel header gives a Top of 22.
        /// </summary>
        internal void AlignGridHeaders()
        {
            this.GridHistory.Top = this.GridResults.Top = this.resultsGrid.ColumnHeadersHeight - 1;
        }

        private void OnRunSearchClicked(object sender, System.EventArgs e)
        {
            bool found = this.RunSearch();
        }

        /// <summary>
        /// Returns false, after showing a message, when the year is invalid, when neither option
        /// box is checked, or when the report has no rows; returns true after starting background
        /// work.
        /// </summary>
        internal bool RunSearch()
        {
            // The year is checked before any state changes, so an invalid year leaves the license
            // flags and cursor as they were.
            if (!ReportQuery.IsValidYear(PeriodRecord.GetComboValue(this.ComboOrder)))
            {
                System.Windows.Forms.DialogResult yearResult = System.Windows.Forms.MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17070), false), Localizer.LookupTranslation(StringTable.Resolve(17105), false), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }
            // At least one of the two check boxes must be checked; their states are then copied
            // into the static LicenseManager flags.
            if (!this.checkAutoRefresh.Checked)
            {
                if (!this.checkEnableCache.Checked)
                {
                    System.Windows.Forms.DialogResult optionResult = System.Windows.Forms.MessageBox.Show(StringTable.Resolve(17116));
                    return false;
                }
            }

            LicenseManager.IsTrial = this.checkAutoRefresh.Checked;
            LicenseManager.IsActivated = this.checkEnableCache.Checked;
            this.Cursor = Cursors.WaitCursor;
            string instbrandcode = "";
            if (this.ComboProfile.Text != null)
            {
                instbrandcode = this.ComboProfile.Text.ToString().Trim();
            }
            string instcolorcode = "";
            // Typed text in the filter combo wins; the selected item is used, trimmed, only when
            // the text is empty.
            if (this.FilterComboBox.Text != "")
            {
                instcolorcode = this.FilterComboBox.Text;
            }
            else
            {
                if (this.FilterComboBox.SelectedItem != null)
                {
                    instcolorcode = this.FilterComboBox.SelectedItem.ToString().Trim();
                }
            }
            if (this.ComboOrder.Text != "")
            {
                this.ComboOrder.Text.ToString().Trim();
            }
            string linestructure = "";
            RallaFen.Model.Auto.FormulaM.GroupLanguage gl = new RallaFen.Model.Auto.FormulaM.GroupLanguage();

            if (this.ComboMode.SelectedItem != null)
            {
                gl = (RallaFen.Model.Auto.FormulaM.GroupLanguage)this.ComboMode.SelectedItem;
            }
            // Index 1 gives flag3 false with mix-only count true, index 2 gives flag3 true with
            // mix-only count false, and any other index leaves both true.
            bool flag3 = true;
            bool bIsOnlyMixFormulaCount = true;
            if (comboLanguage.SelectedIndex == 1)
            {
                flag3 = false;
                bIsOnlyMixFormulaCount = true;
            }
            else if (comboLanguage.SelectedIndex == 2)
            {
                flag3 = true;
                bIsOnlyMixFormulaCount = false;
            }
            string motorCode = "";
            if (comboTheme.SelectedValue != null)
            {
                motorCode = comboTheme.SelectedValue.ToString();
            }
            string sStatus = DataLookup.GetComboText(ComboFormat);

            // The report is loaded into DetailGrid; the line structure passed is always empty, and
            // the group language is the default one unless a mode is selected.
            this.helpState.LoadReport(this.DetailGrid, instbrandcode, instcolorcode, PeriodRecord.GetComboValue(this.ComboOrder), linestructure, gl.database, this.TextKappa.Text, sStatus, this.FilterTextBox.Text, "", false, true, motorCode, "", this.TextTheta.Text, true, -1, bIsOnlyMixFormulaCount, flag3);

            this.Cursor = Cursors.Default;
            // The cursor is reset before this check, so an empty result leaves the default cursor
            // along with the message.
            if (this.DetailGrid.Rows.Count == 0)
            {
                System.Windows.Forms.DialogResult emptyResult = System.Windows.Forms.MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17221), false));
                return false;
            }
            IntroWindowActions.ShowMainPanel(this);
            PanelSwitcher.ShowComboPanel();
            DataGridHelper.ShowGrid();
            this.DetailGrid.ClearSelection();
            bool focused = WindowManager.detailForm.Focus();
            this.StartBackgroundWork();
            // The discard button's visibility comes from whether the result filter accepts this
            // brand code and status.
            this.buttonDiscard.Visible = this.resultFilter.TryAccept(instbrandcode, sStatus);
            return true;
        }

        /// <summary>
        /// Applies the layout, then starts PopulateResults on a new thread. Each call replaces
        /// workerThread with a new thread and does not wait for the earlier one.
        /// </summary>
        internal void StartBackgroundWork()
        {
            IntroWindowActions.ApplyLayoutAndTrial(this);
            this.workerThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.PopulateResults));
            this.workerThread.Start();
        }
    }
}
