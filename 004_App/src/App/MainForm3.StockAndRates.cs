/*
 * Runs the stock and rates grids of the main form and the saving of its settings. An edit in
 * either grid fills the matching cells in the same row from VolumeUnit factors, then enables an
 * apply or commit button. Validating handlers block text that is neither numeric nor empty in the
 * numeric columns before it becomes a cell value. Committing rates checks each row's code against
 * an allowed list, then imports the table and rebinds the grid. SaveAll passes the combo box
 * values to LicenseManager and StartupConfig, and it may resync and rebind the stock grid.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace App {
    partial class MainForm3 : System.Windows.Forms.Form {

        /// <summary>
        /// Static field, so it is computed once when the type is initialized: the install path from
        /// Installer joined with a resolved string, before any form instance exists.
        /// </summary>
        public static string ReleaseTag = Installer.ResolveInstallPath(true) + StringTable.Resolve(171598);

        /// <summary>
        /// Binds ColorRecord data for Program.PrintFlags into the rates grid, then applies the
        /// summary layout to the grid as just bound. ReloadRates runs the same two steps.
        /// </summary>
        private void RefreshRatesGrid() {
            ColorRecord.BindToGrid(Program.PrintFlags, this.ratesGrid);
            GridConfigurator2.ConfigureSummaryGrid(ref this.ratesGrid);
        }

        /// <summary>
        /// After a rebind, the filter is applied again if the search box holds any non-whitespace
        /// text, so the new rows match the query the box still shows.
        /// </summary>
        private void BindStockGrid() {
            ComboBoxHelper2.BindGrid(this.stockGrid, stockTable);
            GridConfigurator2.ConfigureFullGrid(ref this.stockGrid);
            if (searchBox.Text.Trim() != "")
                ApplySearchFilter(null, null);
        }

        /// <summary>
        /// Clears the search box and runs the filter with the empty term, shows the grid summary,
        /// disables applyButton and rebinds. applyButton is only enabled again by a later edit in
        /// OnStockCellValueChanged.
        /// </summary>
        private void ResetStockData(object sender, EventArgs e) {
            DialogResult asdf =
                MessageBox.Show(Localizer.Translate(StringTable.Resolve(155520), false),
                    Localizer.Translate(StringTable.Resolve(157126), false));
            this.searchBox.Text = "";
            ApplySearchFilter(null, null);
            ComboBoxHelper2.ShowGridSummary(this.stockGrid, stockTable);
            this.applyButton.Enabled = false;
            BindStockGrid();
            DialogResult res = MessageBox.Show(Localizer.Translate(StringTable.Resolve(157135), false),
                Localizer.LookupTranslation(StringTable.Resolve(111771), false));
        }

        private void SaveAll(object sender = null, EventArgs e = null) {
            // When the mode combo shows this resolved text, index 1 is selected first, so every
            // later read of modeComboBox.Text in this method, for logging and for the sync check,
            // sees the item at index 1.
            if (modeComboBox.Text == StringTable.Resolve(2122)) {
                modeComboBox.SelectedIndex = 1;
            }
            // Nine combo box texts go to LicenseManager, then the unit code, and only then is the
            // license loaded, so the load runs after both values are logged.
            LicenseManager.LogActivation(firstComboBox.Text,
                                secondFieldComboBox.Text,
                                thirdComboBox.Text,
                                fourthComboBox.Text,
                                modeComboBox.Text,
                                secondaryComboBox.Text,
                                hintComboBox.Text,
                                regionComboBox.Text,
                                primaryComboBox.Text);
            LicenseManager.LogActivationCode(unitComboBox.Text);
            bool ok = LicenseManager.LoadLicense(true,false);

            StartupConfig.SetReportEnabledA(autoSaveCheckBox.Checked);

            if (modeComboBox.Text != "") {
                // Syncs only when the mode differs from lastSelectedCode or the SampleRecord3
                // table is empty. lastSelectedCode is updated even for non-admins, so after a
                // non-admin save with code X, an admin save with X syncs only if the table is
                // empty.
                if (lastSelectedCode != modeComboBox.Text ||
                    SampleRecord3.IsTableEmpty()) {
                    lastSelectedCode = modeComboBox.Text;
                    if (AppState.IsAdmin) {
                        SampleRecord3.SyncRecords();
                        BindStockGrid();
                        // The box is cleared only after BindStockGrid, so that bind still applies
                        // the old search text to the freshly synced rows.
                        searchBox.Text = "";
                    }
                }

            }

            bool reset = StartupConfig.SetReportEnabledD(verboseCheckBox.Checked);
            UpdateStatusVisibility();
            PriceSync.ImportPrices();
            LocalDatabase.ResetData();
            DialogResult dlg = MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(157186), false));
            PriceRules.RegionsPlaceholder();
        }

        private void UpdateStatusVisibility() {
            if (MeasurementController.IsDemoMode()) {
                licenseButton.Visible = true;
                warningLabel.Visible = false;
                hintComboBox.Visible = false;
                return;
            }

            if (MeasurementController.IsHardwareMode()) {
                warningLabel.Visible = false;
                hintComboBox.Visible = false;
                licenseButton.Visible = true;
            }
            else {
                licenseButton.Visible = false;
                warningLabel.Visible = true;
                hintComboBox.Visible = true;
            }
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e) {
            WindowManager.ClearLogForm();
        }

        private void ApplySearchFilter(object sender = null, EventArgs e = null) {
            // The grid's DataSource must be a DataTable. A null source throws
            // NullReferenceException, and any other type throws InvalidCastException.
            DataView dv = ((System.Data.DataTable)this.stockGrid.DataSource).DefaultView;
            var searchVal = FilterSanitizer.CleanText(searchBox.Text.Trim());
            // The cleaned search text goes into the RowFilter expression twice, between resolved
            // fragments and after AppState.DefaultPage. The filter changes the table's
            // DefaultView, so each grid bound to that view is filtered.
            dv.RowFilter = AppState.DefaultPage + StringTable.Resolve(157251) + searchVal + StringTable.Resolve(35824) + searchVal + StringTable.Resolve(35953);
        }

        private void OnRatesCellValueChanged(object sender, DataGridViewCellEventArgs e) {
            // Header cells report an index of -1 and are ignored. The handler unhooks itself
            // before writing the other cells, because those writes would raise CellValueChanged
            // again and call it over and over. It hooks itself back after Refresh.
            if (e.RowIndex >= 0 &&
                e.ColumnIndex >= 0) {
                this.ratesGrid.CellValueChanged -= new DataGridViewCellEventHandler(OnRatesCellValueChanged);
                DataGridViewCell cell = this.ratesGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                decimal changedValue;
                // The parse result is not checked. On failure changedValue stays 0, so an empty or
                // unparsable cell writes zeros into the other cells of the row.
                decimal.TryParse(cell.Value.ToString(), out changedValue);

                // Names are lowercased before comparison, so a resolved name can only match in
                // lowercase. The six columns form two groups of three, A, B and C, with B = A /
                // PrimaryFactor and C = A / SecondaryFactor. For example, with factors of 4 and 2,
                // setting A to 100 writes 25 to B and 50 to C.
                string columnName = cell.OwningColumn.Name.ToLower();
                if (columnName == StringTable.Resolve(64784)) {
                    this.ratesGrid.Rows[e.RowIndex].Cells[StringTable.Resolve(64806)].Value = changedValue / VolumeUnit.PrimaryFactor;
                    this.ratesGrid.Rows[e.RowIndex].Cells[StringTable.Resolve(64918)].Value = changedValue / VolumeUnit.SecondaryFactor;
                }
                else if (columnName == StringTable.Resolve(64795)) {
                    this.ratesGrid.Rows[e.RowIndex].Cells[StringTable.Resolve(64819)].Value = changedValue / VolumeUnit.PrimaryFactor;
                    this.ratesGrid.Rows[e.RowIndex].Cells[StringTable.Resolve(64939)].Value = changedValue / VolumeUnit.SecondaryFactor;
                }
                else if (columnName == StringTable.Resolve(64806)) {
                    this.ratesGrid.Rows[e.RowIndex].Cells[StringTable.Resolve(64784)].Value = changedValue * VolumeUnit.PrimaryFactor;
                    // From B, A is rebuilt by multiplying by PrimaryFactor, but C is written as B
                    // / VolumeUnit.Offset and not from the SecondaryFactor.
                    this.ratesGrid.Rows[e.RowIndex].Cells[StringTable.Resolve(64918)].Value = changedValue / VolumeUnit.Offset;
                }
                else if (columnName == StringTable.Resolve(64819)) {
                    this.ratesGrid.Rows[e.RowIndex].Cells[StringTable.Resolve(64795)].Value = changedValue * VolumeUnit.PrimaryFactor;
                    this.ratesGrid.Rows[e.RowIndex].Cells[StringTable.Resolve(64939)].Value = changedValue / VolumeUnit.Offset;
                }
                else if (columnName == StringTable.Resolve(64918)) {
                    this.ratesGrid.Rows[e.RowIndex].Cells[StringTable.Resolve(64784)].Value = changedValue * VolumeUnit.SecondaryFactor;
                    this.ratesGrid.Rows[e.RowIndex].Cells[StringTable.Resolve(64806)].Value = changedValue * VolumeUnit.Offset;
                }
                else if (columnName == StringTable.Resolve(64939)) {
                    this.ratesGrid.Rows[e.RowIndex].Cells[StringTable.Resolve(64795)].Value = changedValue * VolumeUnit.SecondaryFactor;
                    this.ratesGrid.Rows[e.RowIndex].Cells[StringTable.Resolve(64819)].Value = changedValue * VolumeUnit.Offset;
                }

                this.ratesGrid.Refresh();
                this.ratesGrid.CellValueChanged += new DataGridViewCellEventHandler(OnRatesCellValueChanged);
                // Marks pending rate edits. ValidateAndCommitRates turns this off again only after
                // a successful import.
                this.commitButton.Enabled = true;
            }
        }

        private void OnStockCellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex >= 0 &&
    e.ColumnIndex >= 0) {
                this.stockGrid.CellValueChanged -= new DataGridViewCellEventHandler(OnStockCellValueChanged);
                DataGridViewCell cell = this.stockGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];

                double cellValue = (double)0;
                decimal enteredValue;
                // The written value comes from this decimal parse. The double.TryParse checks
                // below decide whether the matching cell is written at all, so text that is not a
                // double leaves the matching cell unchanged.
                decimal.TryParse(cell.Value.ToString(), out enteredValue);
                string columnName = cell.OwningColumn.Name.ToLower();
                // The two stock columns are a pair: editing one writes the other as the value
                // divided by PrimaryFactor, or multiplied by it in the other direction.
                if (columnName == StringTable.Resolve(3816)) {
                    if (double.TryParse(cell.Value.ToString(), out cellValue))
                        this.stockGrid.Rows[e.RowIndex].Cells[StringTable.Resolve(69651)].Value = enteredValue / VolumeUnit.PrimaryFactor;
                }
                else if (columnName == StringTable.Resolve(69651)) {
                    if (double.TryParse(cell.Value.ToString(), out cellValue))
                        this.stockGrid.Rows[e.RowIndex].Cells[StringTable.Resolve(3816)].Value = enteredValue * VolumeUnit.PrimaryFactor;
                }
                this.stockGrid.CellValueChanged += new DataGridViewCellEventHandler(OnStockCellValueChanged);
                // Enabled for any edited cell, even one in a column with no matching cell.
                this.applyButton.Enabled = true;
            }
        }

        private void ValidateAndCommitRates(object sender, EventArgs e) {
            var foodCodes = PageRecord4.GetSortedNames(Program.PrimaryFlags);
            // Rows with a null or blank code are skipped. The first code not in the list shows a
            // message that lists every allowed code, then returns. Nothing is imported, and
            // commitButton stays enabled.
            foreach (DataGridViewRow cell in this.ratesGrid.Rows) {
                if (cell.Cells[StringTable.Resolve(3490)].Value != null) {
                    var colorCode = cell.Cells[StringTable.Resolve(3490)].Value.ToString().Trim().ToUpper();

                    if (colorCode != null && colorCode != "") {
                        var codes = foodCodes.ConvertAll<string>(Converters.Instance.ConvertSecondary);
                        // List.Contains compares ordinally, and colorCode is uppercased, so a code
                        // matches only if its converted form is uppercase too.
                        if (!codes.Contains(colorCode)) {
                            MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(157268), false) + StringTable.Resolve(10539) + string.Join(StringTable.Resolve(47810), codes), StringTable.Resolve(17105));
                            return;
                        }
                    }

                }
            }
            // Runs only once every row has passed. It imports the grid's DataTable, disables
            // commit and rebinds the grid from the stored data.
            ColorRecord.ImportFromTable(Program.PrintFlags, (System.Data.DataTable)this.ratesGrid.DataSource);
            this.commitButton.Enabled = false;

            this.RefreshRatesGrid();
        }

        private void ReloadRates(object sender, EventArgs e) {
            ColorRecord.BindToGrid(Program.PrintFlags, this.ratesGrid);
            GridConfigurator2.ConfigureSummaryGrid(ref this.ratesGrid);
        }

        private void RefreshStock(object sender, EventArgs e) {
            BindStockGrid();
        }

        private void OnRatesCellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            DataGridView grid = (DataGridView)sender;

            // Checks the six rate columns. Text that is not empty and not a double cancels the
            // edit, which keeps focus in the cell, and shows a message. Empty text passes, and
            // OnRatesCellValueChanged then parses it as 0.
            if (e.ColumnIndex ==
                        grid.Columns[StringTable.Resolve(64784)].Index ||
                            e.ColumnIndex == grid.Columns[StringTable.Resolve(64795)].Index ||
                            e.ColumnIndex ==
                        grid.Columns[StringTable.Resolve(64806)].Index ||
                            e.ColumnIndex == grid.Columns[StringTable.Resolve(64819)].Index || e.ColumnIndex ==
                        grid.Columns[StringTable.Resolve(64918)].Index ||
                            e.ColumnIndex == grid.Columns[StringTable.Resolve(64939)].Index) {
                double enteredValue;
                if (!double.TryParse(System.Convert.ToString(e.FormattedValue), out enteredValue)) {
                    if (e.FormattedValue.ToString() != "") {
                        e.Cancel = true;
                        DialogResult az = MessageBox.Show(StringTable.Resolve(157341));
                    }
                }
            }
        }

        private void OnStockCellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            DataGridView grid = (DataGridView)sender;

            // The same rule for the two stock columns: empty text passes, and other text that is
            // not a double is blocked with the same message.
            if (e.ColumnIndex ==
                        grid.Columns[StringTable.Resolve(3816)].Index ||
                            e.ColumnIndex == grid.Columns[StringTable.Resolve(69651)].Index) {
                double enteredValue;
                if (!double.TryParse(System.Convert.ToString(e.FormattedValue), out enteredValue)) {
                    if (e.FormattedValue.ToString() != "") {
                        e.Cancel = true;
                        DialogResult an = MessageBox.Show(StringTable.Resolve(157341));
                    }
                }
            }
        }

        /// <summary>
        /// Empty handler: wiring it to an event has no effect.
        /// </summary>
        private void HandleNoOp(object sender, EventArgs e) {
        }

        public void UpdateLocalCode2() {
            // From a worker thread, the call goes through codeTextBox.Invoke to UpdateLocalCode,
            // which waits until the UI thread has run it. On the UI thread, the text is set
            // straight from dispenser.
            if (this.codeTextBox.InvokeRequired) {
                MethodInvoker code_editbox_d =
                new MethodInvoker(this.UpdateLocalCode);
                Object dg1 = this.codeTextBox.Invoke(code_editbox_d);
            }
            else {
                codeTextBox.Text = dispenser.GetLocalCode();
            }
        }

        private void CheckLicenseOnLoad(object sender, EventArgs e) {
            MeasurementController whiteTileConnect = new MeasurementController();
            // A message is shown when the instrument is not calibrated on its white tile. The load
            // goes on either way.
            if (!MeasurementController.Backend.IsWhiteCalibrated()) {
                DialogResult dr = MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(157390), false));
            }
        }

        /// <summary>
        /// Empty handler, kept so an event can point at it without any effect.
        /// </summary>
        private void OnBackgroundNoOp(object sender, EventArgs e) {
        }
    }
}
