/*
 * Handles the main form's settings, record-grid and list events, forwarding control values to
 * preference and configuration objects and showing a localized message box for each outcome. The
 * record grid is loaded by ReloadGridData from a query on Program.SecondaryFlags, and every add,
 * edit or delete path calls it again so the grid shows the database's current state. The filter
 * handler works on that grid's DataTable, so a table must be bound before filtering. The list
 * handlers change stockTable through ComboBoxHelper2 and then reload its items, and the results
 * export writes rates through Program.PrintFlags before rebinding the stock grid.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace App
{
    partial class MainForm3 : Form
    {
        /// <summary>
        /// Demo mode opens one modal dialog and hardware mode opens another; if neither check is
        /// true, nothing opens.
        /// </summary>
        private void OpenSettingsDialog(object sender, EventArgs e)
        {
            if (MeasurementController.IsDemoMode())
            {
                var additionalSettings = new RallaFen.View.Settings.Spectro.TopazAdditionalSettings();
                var additionalSettingsResult = additionalSettings.ShowDialog();
            }
            else if (MeasurementController.IsHardwareMode())
            {
                var lookupForm = new LookupForm();
                var lookupResult = lookupForm.ShowDialog();
            }
        }
        private void HandlePageGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        private void OnGridCellActivated(object sender, DataGridViewCellEventArgs e)
        {
            EditSelectedRecord(null, null);
        }

        private void OnEnableOptionChanged(object sender, EventArgs e)
        {
            // The checkbox state is passed through as is, and the confirmation below is shown in
            // both branches.
            if (backupCheckBox.Checked)
            {
                themeSettings.SetBackupEnabled(true);
            }
            else
            {
                themeSettings.SetBackupEnabled(false);
            }
            var result = MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(157186), false));
        }

        private void SaveSettings(object sender, EventArgs e)
        {
            // Each checkbox is written to displayPreferences before any validation, so these flags
            // stay saved even if the range check below returns early.
            displayPreferences.SetActivated(activatedCheckBox.Checked);
            displayPreferences.SetOfflineMode(offlineCheckBox.Checked);
            displayPreferences.SetSyncPending(syncPendingCheckBox.Checked);
            displayPreferences.SetDirty(dirtyCheckBox.Checked);
            displayPreferences.SetAutoStart(autoStartCheckBox.Checked);
            displayPreferences.SetAutoSync(autoSyncCheckBox.Checked);
            displayPreferences.SetRetryEnabled(retryCheckBox.Checked);
            displayPreferences.SetPaused(pauseCheckBox.Checked);
            // The auto-sync option can be changed only while auto-start is checked.
            autoSyncCheckBox.Enabled = autoStartCheckBox.Checked;

            displayPreferences.SetSeparator(separatorTextBox.Text);
            displayPreferences.SetDecimalSymbol(decimalSymbolTextBox.Text);
            double minimum;
            // The range check runs only when both fields parse as numbers; if either fails to
            // parse, both texts are saved unchecked. For example, "10" and "5" give 10 > 5, so an
            // error is shown and nothing of the counter or limit is saved, while "10" and "abc"
            // skip the check and both texts are saved.
            if (double.TryParse(counterTextBox.Text, out minimum))
            {
                double maximum;
                if (double.TryParse(limitTextBox.Text, out maximum))
                {
                    if (minimum > maximum)
                    {
                        var rangeResult = MessageBox.Show(Localizer.TranslateWithFallback(StringTable.Resolve(159106), true), Localizer.TranslateWithFallback(StringTable.Resolve(17105), false), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }
            }

            displayPreferences.SetCounter(counterTextBox.Text);
            displayPreferences.SetLimit(limitTextBox.Text);



            var result = MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(157186), false));
        }


        private void ResetDefaults(object sender, EventArgs e)
        {
            // The resolved confirmation is shown after RunScripts returns; an exception from it
            // would skip the message.
            LocalDatabase.RunScripts();
            var result = MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(159298), false), Localizer.LookupTranslation(StringTable.Resolve(111771), false));
        }

        private void ShowHomePanel(object sender, EventArgs e)
        {
            homePanel.BringToFront();
        }

        private void ShowResultsPanel(object sender, EventArgs e)
        {
            resultsPanel.BringToFront();
        }

        private void ApplyTextFilter(object sender, EventArgs e)
        {
            // The cast requires ReloadGridData to have bound a DataTable first; with no DataSource
            // the DefaultView access fails.
            DataView view = ((DataTable)insuranceGrid.DataSource).DefaultView;
            string filterText = FilterSanitizer.CleanText(filterTextBox.Text.Trim());

            // The cleaned text is placed between seven resolved fragments, six times in all, to
            // build a single DataView filter expression.
            view.RowFilter = StringTable.Resolve(151542) + filterText + StringTable.Resolve(151567) + filterText + StringTable.Resolve(35900) + filterText + StringTable.Resolve(151610) + filterText + StringTable.Resolve(151653) + filterText + StringTable.Resolve(146653) + filterText + StringTable.Resolve(35953);
        }

        private void OnRowSelectionChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void CheckAndReportSelection(object sender, EventArgs e)
        {
            // The setter's boolean return picks the saved or failed message.
            if (StartupConfig.SetOldFormulaPopupEnabled(oldFormulaPopupCheckBox.Checked))
            {
                var savedResult = MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(157186), false), Localizer.LookupTranslation(StringTable.Resolve(147316), false));
            }
            else
            {
                var failedResult = MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(159357), false), Localizer.LookupTranslation(StringTable.Resolve(17105), false));
            }
        }

        private void OnShortcutKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+R is the only combination that brings the advanced panel to the front.
            if (e.Control)
            {
                if (e.Shift)
                {
                    if (e.KeyCode == Keys.R)
                    {
                        advancedPanel.BringToFront();
                    }
                }
            }
        }

        private void OnReloadAndShowGrid(object sender, EventArgs e)
        {
            ReloadGridData();
            gridPanel.BringToFront();
        }

        private void ReloadGridData()
        {
            // Runs the resolved query with no parameters and binds the returned table; the styler
            // takes the grid by ref so it can adjust its columns after binding.
            var table = Program.SecondaryFlags.Query(StringTable.Resolve(159414), null);
            insuranceGrid.DataSource = table;
            ResultGridStyler.ApplyColumnLayout(ref insuranceGrid);

        }

        private void DeleteSelectedRecord(object sender, EventArgs e)
        {
            // Only the first selected row is deleted, so selecting nothing is reported and ends
            // the handler.
            if (insuranceGrid.SelectedRows.Count == 0)
            {
                MessageBox.Show(StringTable.Resolve(159636));
                return;
            }

            if (MessageBox.Show(Localizer.Translate(StringTable.Resolve(159681), false), Localizer.Translate(StringTable.Resolve(17055), false), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The key value from the first selected row is added to the resolved command text,
                // and the grid is then reloaded so the removed row disappears.
                Program.SecondaryFlags.ExecuteNonQuery2(StringTable.Resolve(159770) + insuranceGrid.SelectedRows[0].Cells[StringTable.Resolve(2175)].Value.ToString(), null);
                var deletedResult = MessageBox.Show(StringTable.Resolve(159833), Localizer.Translate(StringTable.Resolve(147316), false));
                ReloadGridData();
            }

        }

        private void EditSelectedRecord(object sender, EventArgs e)
        {
            // OnGridCellActivated calls this with null arguments, which this method never reads.
            if (insuranceGrid.SelectedRows.Count == 0)
            {
                var noSelectionResult = MessageBox.Show(StringTable.Resolve(159636));
                return;
            }
            // The form gets the selected row's key as a string; ShowDialog blocks, so the reload
            // runs only after the form closes.
            var editForm = new InsuranceEditForm(insuranceGrid.SelectedRows[0].Cells[StringTable.Resolve(2175)].Value.ToString());
            editForm.ShowDialog();
            ReloadGridData(); //refresh 
        }

        private void AddRecord(object sender, EventArgs e)
        {
            // add new record
            InsuranceEditForm addForm = new InsuranceEditForm(null);
            addForm.ShowDialog();
            ReloadGridData(); //refresh 
        }

        private void EnableSelectedItem(object sender, EventArgs e)
        {
            // The items are reloaded after either outcome, so the list matches stockTable even
            // after a failure.
            if (ComboBoxHelper2.AddFromText(stockTable))
            {
                var addedResult = MessageBox.Show(Localizer.Translate(StringTable.Resolve(159888), false), Localizer.Translate(StringTable.Resolve(147316), false));
            }
            else
            {
                var failedResult = MessageBox.Show(Localizer.Translate(StringTable.Resolve(159947), false), Localizer.Translate(StringTable.Resolve(30270), false));
            }
            ComboBoxHelper2.LoadItems(stockTable);
        }

        private void DisableSelectedItem(object sender, EventArgs e)
        {
            // As with adding, the message follows the helper's result and the list is reloaded
            // either way.
            if (ComboBoxHelper2.DeleteSelected(stockTable))
            {
                var deletedResult = MessageBox.Show(Localizer.Translate(StringTable.Resolve(160010), false), Localizer.Translate(StringTable.Resolve(147316), false));
            }
            else
            {
                var failedResult = MessageBox.Show(Localizer.Translate(StringTable.Resolve(160073), false), Localizer.Translate(StringTable.Resolve(30270), false));
            }
            ComboBoxHelper2.LoadItems(stockTable);
        }


        private void ExportReport(object sender, EventArgs e)
        {
            // This only rebinds the stock grid.
            BindStockGrid();
        }

        private void EditItemDetails(object sender, EventArgs e)
        {
            PageRecord record = ComboBoxHelper2.GetSelectedRecord(stockTable);
            // Nothing happens when no record is selected; otherwise the list is reloaded after the
            // modal editor closes.
            if (record != null)
            {
                var editResult = new TextEditForm(record).ShowDialog();
                ComboBoxHelper2.LoadItems(stockTable);
            }
        }

        private void SetAutoSaveEnabled(object sender, EventArgs e)
        {
            StartupConfig.SetTopazWifiEnabled(wifiCheckBox.Checked);
        }

        private void SetVerboseLogging(object sender, EventArgs e)
        {
            StartupConfig.SetTopazIpAddressEnabled(ipAddressCheckBox.Checked);
        }

        private void ExportResultsReport(object sender, EventArgs e)
        {
            var query = "";
            Dictionary<string, double> rates = RateLoader.LoadRates();
            foreach (var rate in rates)
            {
                var name = rate.Key;
                var value = rate.Value;
                // The cast makes the division floating-point; for example a value of 12.5 with a
                // factor of 5 gives 2.5.
                var scaledValue = value / (double)VolumeUnit.PrimaryFactor;
                // value.ToString() and scaledValue.ToString() use the current culture's number
                // format.
                Dictionary<string, string> parameters = new Dictionary<string, string>()
                {
                    {
                        StringTable.Resolve(51061), name
                    },
                    {
                        StringTable.Resolve(18319), value.ToString()
                    },
                 
                    {
                        StringTable.Resolve(160279),scaledValue.ToString()
                    },

                }; 
                // Both statements run once per rate with the same parameter set.
                query = StringTable.Resolve(160284);
                Program.PrintFlags.ExecuteNonQuery2(query, parameters);
                query = StringTable.Resolve(160405);
                Program.PrintFlags.ExecuteNonQuery2(query, parameters);
            }
            // After the loop, two more statements place every rate name, joined by a resolved
            // separator, between a prefix and a suffix; with no rates the loop does nothing and
            // the joined part is empty.
            query = StringTable.Resolve(160557) + string.Join(StringTable.Resolve(71681), rates.Keys.ToList()) + StringTable.Resolve(37845);
            Program.PrintFlags.ExecuteNonQuery2(query, null);

            query = StringTable.Resolve(160662) + string.Join(StringTable.Resolve(71681), rates.Keys.ToList()) + StringTable.Resolve(37845);
            Program.PrintFlags.ExecuteNonQuery2(query, null);

            BindStockGrid();
            var result = MessageBox.Show(Localizer.TranslateWithFallback(StringTable.Resolve(160798), true), Localizer.TranslateWithFallback(StringTable.Resolve(147316), false));
        }

        private void OnCheckOptionChanged(object sender, EventArgs e)
        {
            // The returned success flag is not used to show any message here.
            bool saved = StartupConfig.SetReportEnabledC(reportCheckBox.Checked);
        }

        private void CheckGridSelection(object sender, EventArgs e)
        {
            // The grid import's boolean result selects either the information or the error
            // message.
            if (GridExporter.ImportFromGrid(reportGrid))
            {
                var importedResult = MessageBox.Show(Localizer.TranslateWithFallback(StringTable.Resolve(160855), true), Localizer.TranslateWithFallback(StringTable.Resolve(147316), false), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                var failedResult = MessageBox.Show(Localizer.TranslateWithFallback(StringTable.Resolve(160912), true), Localizer.TranslateWithFallback(StringTable.Resolve(17105), true), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void AllowNumericKeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as backspace and all digits pass through, as does the one
            // resolved character; setting Handled stops any other key from reaching the text box.
            if (!char.IsControl(e.KeyChar))
            {
                if (!char.IsDigit(e.KeyChar))
                {
                    // The key is compared as a one-character string, so it can match only if the
                    // resolved string is exactly that one character.
                    if (e.KeyChar.ToString() != StringTable.Resolve(46529))
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        private void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses its editing controls, so the handler is removed before it is added;
            // this stops repeated subscriptions and lifts the restriction when the current cell is
            // in column 0. Removing a handler that was never added does nothing.
            e.Control.KeyPress -= new KeyPressEventHandler(AllowNumericKeyPress);
            // Only cells beyond the first column, and only when the editor is a TextBox, get the
            // numeric key filter.
            if (reportGrid.CurrentCell.ColumnIndex > 0)
            {
                var textBox = e.Control as TextBox;
                if (textBox != null)
                {
                    textBox.KeyPress += new KeyPressEventHandler(AllowNumericKeyPress);
                }
            }
        }

        private void SaveTextValue(object sender, EventArgs e)
        {
            // The text is saved as it was typed under a resolved key, with no validation.
            StartupConfig.SaveSetting(StringTable.Resolve(3986), deviceAddressTextBox.Text);
            var result = MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(157186), false), Localizer.TranslateWithFallback(StringTable.Resolve(147316), true));
        }

        private void CopyTextToClipboard(object sender, EventArgs e)
        {
            // Clipboard.SetText throws on a null or empty string, so an empty box leaves the
            // clipboard unchanged.
            if (!string.IsNullOrEmpty(codeTextBox.Text))
            {
                Clipboard.SetText(codeTextBox.Text);
            }
        }
    }
}
