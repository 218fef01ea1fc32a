/*
 * Handles the main form's load, preview and print actions around resultsGrid. LoadSelectedNode
 * switches between two states held in Auth.isMatched. When unmatched, it takes a SettingRecord,
 * puts a priced table into resultsGrid and saves the previous table in
 * DocumentStatusView.cachedTable. When matched, it hands that cached table back to gridState and
 * resets the controls. OpenPreview and PrintReport both read resultsGrid.DataSource, so they use
 * whatever table the last load left there. Both may ask for confirmation through ConfirmDialog
 * when ConfirmBeforeUpdate is set and Auth reports no match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using RallaFen.Reports;
using Microsoft.Reporting.WinForms;
using System.Linq;

namespace App
{
    internal partial class MainForm5 : Form
    {
        /// <summary>
        /// Opens the profile drop-down if it is closed, then passes the key press on to
        /// ComboBoxHelper.ConvertKeyToUpper.
        /// </summary>
        void HandleComboKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!ComboProfile.DroppedDown)
            {
                ComboProfile.DroppedDown = true;
            }

            ComboBoxHelper.ConvertKeyToUpper(sender, e);
        }

        private void HandleTitleKeyPress(object sender, KeyPressEventArgs e)
        {
            bool retVal = FilterSanitizer.FilterDecimalKeyPress(sender, e);
        }

        private void HandlePaint(object sender, PaintEventArgs e)
        {
        }

        private void HandleShowLoading(object sender, EventArgs e)
        {
            LoadingLabel.Visible = true;
        }

        private void HandleHideLoading(object sender, EventArgs e)
        {
            LoadingLabel.Visible = false;
        }

        /// <summary>
        /// Opens a modeless SessionForm on the table returned by DataTableConverter.CloneTable, not
        /// on resultsGrid.DataSource itself, and the confirmation rewrites below apply to that
        /// returned table.
        /// </summary>
        private void OpenPreview(object sender = null, EventArgs e = null)
        {
            // An empty grid has nothing to preview, so the method returns before the cast or any
            // dialog.
            if (resultsGrid.Rows.Count <= 0) return;

            DataTable data = DataTableConverter.CloneTable((DataTable)resultsGrid.DataSource);

            if (data == null) return;

            // When the configured setting reads as true, the selected record is edited first, and
            // the preview is dropped if IsDataLoaded is false afterwards.
            if (SqliteDatabase.IsTrueValue(StartupConfig.GetSetting(StringTable.Resolve(3316))))
            {
                EditSelectedRecord(null, null);

                if (!IsDataLoaded) return;
            }

            if (ConfirmBeforeUpdate)
            {
                // Confirmation is asked only when updates need confirming and Auth reports no
                // match, and a declined dialog leaves the rows unchanged.
                if (!Auth.IsMatched())
                {
                    ConfirmDialog confirmDialog = new ConfirmDialog();
                    confirmDialog.ShowDialog();

                    if (confirmDialog.Confirmed)
                    {
                        // For every row, two target columns are overwritten from two source
                        // columns, and PrintReport uses the first target column as its default
                        // amount column.
                        foreach (DataRow row in data.Rows)
                        {
                            row[StringTable.Resolve(1213)] = row[StringTable.Resolve(9661)];
                            row[StringTable.Resolve(3232)] = row[StringTable.Resolve(9670)];
                        }
                    }
                }
            }

            // The new form is kept in controller, and Show returns at once, so this method ends
            // while the preview stays open.
            controller = new SessionForm(SearchTextBox.Text, data, "", false, CurrentRecord, Configuration, (RecordGateway)null, GetSelectedFolderPath(), Auth);

            controller.Show();
        }

        /// <summary>
        /// Clears Auth.isMatched along with the status and paging controls, so the next
        /// LoadSelectedNode takes its loading branch rather than its restoring branch.
        /// </summary>
        private void ResetScreen()
        {
            Auth.UpdateStatusText(true, false, false);

            HintLabel.Visible = false;

            Auth.isMatched = false;

            DocumentStatusView.StopBlink();

            ButtonNextPage.Visible = false;

            ButtonLast.Visible = false;
        }

        /// <summary>
        /// Works as a toggle on Auth.isMatched: the first branch loads and prices a record and sets
        /// the flag, and the else branch restores the earlier view and clears it. A non-null
        /// selectedRecord skips the SelectItemForm prompt.
        /// </summary>
        private void LoadSelectedNode(SettingRecord selectedRecord = null)
        {
            // With no tree node selected, the method returns before the wait cursor is set.
            if (FolderTree.SelectedNode == null) return;

            this.Cursor = Cursors.WaitCursor;

            // If AssignDocument succeeds for the current record, the matched state is forced and
            // control goes to the else branch below.
            if (Auth.AssignDocument(CurrentRecord))
            {
                Auth.isMatched = true;
            }

            if (!Auth.isMatched)
            {
                // After a fallback match, confirmation is switched off and the search result is
                // shown instead of loading, and the return skips RefreshResults.
                if (Auth.usedFallback)
                {
                    ConfirmBeforeUpdate = false;

                    Auth.ShowSearchResult(this, CurrentRecord.Code + StringTable.Resolve(18409));

                    return;
                }

                string countryCode;
                string storage, storage2;

                // Tree values override the record's Kind and Notes below only when both
                // countryCode and storage2 are non-empty.
                TreeNodeTag.ReadSelection(FolderTree, out countryCode, out storage, out storage2);

                cache = null;

                // SelectItemForm may replace Auth through ref, and a null result from either
                // source skips the whole load.
                if (selectedRecord != null)
                {
                    cache = selectedRecord;
                }
                else
                    cache = SelectItemForm.ShowSelection(CurrentRecord, Configuration, ref Auth);

                if (cache != null)
                {
                    // An empty value text hides the caption label and box; otherwise the text
                    // becomes the caption.
                    if (cache.GetValueText() == "")
                    {
                        CaptionLabel.Visible = false;

                        CaptionBox.Visible = false;
                    }
                    else
                    {
                        CaptionBox.Text = cache.GetValueText();

                        CaptionBox.Visible = true;

                        CaptionLabel.Visible = true;
                    }

                    // The grid's current table is saved before it is replaced, so the else branch
                    // can hand it back through gridState.ResultTable.
                    DocumentStatusView.cachedTable = (DataTable)resultsGrid.DataSource;

                    DataTable formulaTable = cache.QueryTable();

                    // Overrides are written to descInput, taken from cache.Clone(), and not to
                    // cache, which still supplies Label below.
                    SettingRecord descInput = cache.Clone();

                    if (countryCode != "")
                    {
                        if (storage2 != "")
                        {
                            descInput.Kind = countryCode;

                            descInput.Notes = storage;

                            ((ReportTextModel)descInput).Notes = storage2;
                        }
                    }

                    // The ReportTextModel Notes wins when it is non-empty and differs. For
                    // example, Notes "A" with ReportTextModel Notes "B" gives "B", while
                    // ReportTextModel Notes "" keeps "A".
                    if (((ReportTextModel)descInput).Notes != descInput.Notes && ((ReportTextModel)descInput).Notes != "")
                    {
                        descInput.Notes = ((ReportTextModel)descInput).Notes;
                    }

                    // Pricing rows are added using the possibly overridden Kind, and the returned
                    // table becomes the grid source that the weights and column layout below work
                    // on.
                    formulaTable = PriceRules.AddPricingRows(formulaTable, descInput.Kind, descInput);

                    resultsGrid.DataSource = formulaTable;

                    descInput.FormatRichText(DescriptionBox, formulaTable);

                    gridState.CalculateWeights((DataTable)resultsGrid.DataSource, SearchTextBox.Text, true);

                    // Marks the matched state so the next call restores, and the paging buttons
                    // flip so only ButtonLast shows.
                    Auth.isMatched = true;

                    Auth.UpdateStatusText(false, true, false);

                    ButtonLast.Visible = true;

                    ButtonNextPage.Visible = false;

                    GridColumnLayout2.ConfigureColumnsExtended(ref resultsGrid);

                    DefinitionTextBox.Text = cache.Label;
                }
            }
            else
            {
                // A second AssignDocument success shows the search result with the suffix removed
                // that the fallback path appends, and skips the restore.
                if (Auth.AssignDocument(CurrentRecord))
                {
                    Auth.ShowSearchResult(this, CurrentRecord.Code.Replace(StringTable.Resolve(18409), ""));

                    return;
                }

                Auth.isMatched = false;

                // TreeSelectionChanged is called directly to rebuild the view for the selected
                // node before the cached table goes back to gridState.
                TreeSelectionChanged(null, null);

                CaptionBox.Text = Configuration.FormatTitle();

                gridState.ResultTable = DocumentStatusView.cachedTable;

                Auth.UpdateStatusText(false, false, true);

                CaptionLabel.Visible = true;

                CaptionBox.Visible = true;

                ButtonLast.Visible = false;

                ButtonNextPage.Visible = true;
            }

            // Only paths that avoided an early return reach the refresh and the cursor reset.
            RefreshResults();

            this.Cursor = Cursors.Default;
        }

        private void HandleLoadRequested(object sender = null, EventArgs e = null)
        {
            LoadSelectedNode(null);
        }

        /// <summary>
        /// Builds a local report in which the parameters come from the form's text boxes and each
        /// grid row becomes a Raws entry holding its amount and a running total.
        /// </summary>
        private void PrintReport(object sender = null, EventArgs e = null)
        {
            if (resultsGrid.Rows.Count <= 0) return;

            string bar = "";

            bar += Localizer.LookupTranslation(StringTable.Resolve(18414), false);

            // The amount column defaults to the column OpenPreview overwrites, and a confirmation
            // dialog replaces it with the dialog's ResultCode.
            string columnName = StringTable.Resolve(1213);

            ReportForm report;

            if (ConfirmBeforeUpdate && !Auth.IsMatched())
            {
                ConfirmDialog confirmDialog = new ConfirmDialog();
                confirmDialog.ShowDialog();

                columnName = confirmDialog.ResultCode;

                // Appends a separator and the translated confirmed or declined text to the title
                // parameter.
                bar = bar + StringTable.Resolve(14780)
                     + (confirmDialog.Confirmed ? Localizer.LookupTranslation(StringTable.Resolve(10104), false) : Localizer.LookupTranslation(StringTable.Resolve(10141), false));
            }

            report = new ReportForm();

            report.Viewer.ProcessingMode = ProcessingMode.Local;
            report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(3384), AboutForm.Translate(StringTable.Resolve(3395))));
            report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(18441), bar));
            report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(3446), CodeBox.Text));

            string subtitle = SubtitleBox.Text;

            // An empty subtitle is replaced by the same resolved string that separates the search
            // text from the edition further down.
            if (subtitle == "")
            {
                subtitle = StringTable.Resolve(2149);
            }
            
            report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(3104), subtitle));
            report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(3463), CaptionBox.Text));
            report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(1299), ReferenceBox.Text));
            report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(1325), NoteBox.Text));
            report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(3472), ApprovalBox.Text));

            string criteria = gridState.Criteria;

            string PrecolourFinish = CodeTables.MapCodeToLabel(Configuration.Kind);

            // A non-empty label for Configuration.Kind is appended to the criteria after a
            // separator, and an empty label leaves gridState.Criteria as it is.
            if (PrecolourFinish != "")
            {
                criteria = criteria + StringTable.Resolve(3483) + PrecolourFinish;
            }

            report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(3490), criteria));

            // A supported licence sets two amount parameters and two fixed texts. Otherwise only
            // the first amount is set, with a different fixed text for one of them.
            if (LicenseManager.Checker.IsSupported())
            {
                report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(3590), AmountBox.Text));
                report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(3615), SecondAmountBox.Text));
                report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(3640), StringTable.Resolve(3673)));
                report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(3698), StringTable.Resolve(3731)));
            }
            else
            {
                report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(3698), StringTable.Resolve(3756)));
                report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(3590), AmountBox.Text));
            }

            report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(3885), OwnerBox.Text));
            report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(1290), RequesterBox.Text));
            
            // With a null Edition, ?. yields null and string concatenation treats it as empty, so
            // only the search text and separator remain.
            report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(3816), SearchTextBox.Text + StringTable.Resolve(2149) + LicenseManager.Edition?.ToString()));

            report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(3827), DateTime.Now.ToString(StringTable.Resolve(3838))));

            report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(3499), gridState.Reference));
            report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(3546), DefinitionTextBox.Text));
            report.Viewer.LocalReport.SetParameters(new ReportParameter(StringTable.Resolve(3561), CategoryBox.Text));

            DataTable data = (DataTable)resultsGrid.DataSource;

            double totalSum = 0;

            List<Raws> myList = new List<Raws>();

            int i = 0;

            // Each amount is added to totalSum before its Raws entry is built, so the fourth value
            // is cumulative: amounts 10, 5 and 2.5 give totals 10, 15 and 17.5. double.Parse uses
            // the current culture and throws on an empty or non-numeric cell, which stops the
            // report before it is shown.
            while (i < data.Rows.Count)
            {
                DataRow dataRow = data.Rows[i];

                totalSum += double.Parse(dataRow[columnName].ToString());

                myList.Add(
                        new Raws(dataRow[AppState.DefaultPage].ToString().TrimEnd(new char[] { }),
                        dataRow[StringTable.Resolve(2140)].ToString().TrimEnd(new char[] { }),
                         double.Parse(dataRow[columnName].ToString()),
                         totalSum));

                ++i;
            }

            // The data source name has to match a dataset name in the report definition for the
            // list to bind.
            ReportDataSource reportDataSource1 = new ReportDataSource(StringTable.Resolve(3367), myList);

            // Cleared first so the report ends up with exactly this one data source.
            report.Viewer.LocalReport.DataSources.Clear();

            report.Viewer.LocalReport.DataSources.Add(reportDataSource1);

            report.RawsBindingSource.DataSource = reportDataSource1;
            report.RawsBindingSource.DataSource = myList;

            // Refreshed before Show, so the viewer renders with the parameters and list set above.
            report.Viewer.RefreshReport();

            report.Viewer.LocalReport.Refresh();

            report.Show();
        }
    }
}
