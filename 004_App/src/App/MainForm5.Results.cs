/*
 * Holds the results-side handlers of the main form. PopulateResults fills the grid's image column
 * with colour tiles and sets formula tooltips, and it marshals label and cell writes to the UI
 * thread when needed. ResetView returns the form to its empty state and frees the grid's table and
 * bitmaps. UpdateStatus and OpenSelectedRecord check the current selection before acting.
 * OpenSelectedRecord builds a cloned record and settings, then calls RecordHelper.BuildSyncResult
 * for the current kind and again for paired kinds, switching the shared Kind and Visibility fields
 * for each extra call and setting them back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace App {
    internal partial class MainForm5 : Form {
        /// <summary>
        /// Walks DetailGrid row by row, reading each row's bound DataRow. For each row it sets a
        /// tooltip with the translated formula text, then builds a tile bitmap from three colour
        /// columns and a highlight flag.
        /// </summary>
        private void PopulateResults() {
            try {
                MethodInvoker invoker;
                // The status label may be touched from a worker thread, so the text is set through
                // ShowStatus on the form's thread when InvokeRequired is true, and directly
                // otherwise.
                if (statusLabel.InvokeRequired) {
                    invoker = new MethodInvoker(ShowStatus);
                    this.Invoke(invoker);
                } else {
                    statusLabel.Text = StringTable.Resolve(17338);
                }
                // Clears TilePager's bitmap cache before any tiles are created for this pass.
                TilePager.ClearBitmapCache();
                int rowIndex = 0;
                while (rowIndex < DetailGrid.Rows.Count) {
                    DataRow row = ((DataRowView)DetailGrid.Rows[rowIndex].DataBoundItem).Row;
                    row[StringTable.Resolve(1230)].ToString();
                    row[StringTable.Resolve(1249)].ToString();
                    string flag = row[StringTable.Resolve(1273)].ToString();
                    row[StringTable.Resolve(1258)].ToString();
                    FormulaTranslator translator = new FormulaTranslator(row[StringTable.Resolve(1299)].ToString());
                    DetailGrid.Rows[rowIndex].Cells[StringTable.Resolve(1299)].ToolTipText = translator.GetTranslatedText();
                    bool highlighted = false;
                    // An empty flag means not highlighted. A non-empty flag must parse as a bool
                    // ("True" or "False", in any case); any other text makes bool.Parse throw,
                    // which ends the pass in the outer catch.
                    if (flag != "") {
                        if (bool.Parse(flag)) {
                            highlighted = true;
                        }
                    }
                    int red;
                    // A tile is made only when all three colour columns parse as integers. If any
                    // one fails, the row's image cell keeps its current value and the loop moves
                    // on.
                    if (int.TryParse(row[StringTable.Resolve(17367)].ToString(), out red)) {
                        int green;
                        if (int.TryParse(row[StringTable.Resolve(17370)].ToString(), out green)) {
                            int blue;
                            if (int.TryParse(row[StringTable.Resolve(17373)].ToString(), out blue)) {
                                ImageCellBinder binder = new ImageCellBinder();
                                ColorValue color = new ColorValue(red, green, blue);
                                // A colour of (-1, -1, -1) with an empty filter box is replaced by
                                // the colour that PageRecord5.LoadPageIds returns for the row's id
                                // column. When filter text is present, the (-1, -1, -1) colour
                                // goes to CreateBitmap unchanged.
                                if (red == -1 && green == -1 && blue == -1) {
                                    if (FilterTextBox.Text.Trim() == "") {
                                        color = PageRecord5.LoadPageIds(int.Parse(row[StringTable.Resolve(17376)].ToString()));
                                    }
                                }
                                // The tile is as wide as the first grid column and 100 pixels
                                // high.
                                binder.Image = TilePager.CreateBitmap(color, highlighted, DetailGrid.Columns[0].Width, 100, true);
                                // The row count is checked again before the cell is used. If the
                                // grid no longer has a row at this index, the whole pass stops
                                // instead of indexing past the end.
                                if (DetailGrid.Rows.Count <= rowIndex) {
                                    break;
                                }
                                binder.Cell = DetailGrid.Rows[rowIndex].Cells[0] as DataGridViewImageCell;
                                // The binder carries both the image and the target cell, so
                                // ApplyImage can assign the value on the grid's thread.
                                if (DetailGrid.InvokeRequired) {
                                    MethodInvoker applyInvoker = new MethodInvoker(binder.ApplyImage);
                                    DetailGrid.Invoke(applyInvoker);
                                } else {
                                    binder.Cell.Value = binder.Image;
                                }
                            }
                        }
                    }
                    // The check comes after the row is handled, so rows 0 through 201 are
                    // processed. That gives at most 202 tiled rows per pass.
                    if (rowIndex > 200) {
                        break;
                    }
                    rowIndex++;
                }
                // On a worker thread the finish goes through the argument-free ResetView, the same
                // label and header reset as the else branch.
                if (statusLabel.InvokeRequired) {
                    MethodInvoker resetInvoker = new MethodInvoker(() => ResetView());
                    this.Invoke(resetInvoker);
                } else {
                    statusLabel.Text = "";
                    DetailGrid.Columns[0].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(17395), false);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Opens a modeless ResultForm for CurrentRecord and the path box's text. Any exception
        /// thrown by Show is ignored.
        /// </summary>
        private void OpenDetailsForm(object sender = null, EventArgs e = null)
        {
            ResultForm form = new ResultForm(CurrentRecord, pathTextBox.Text, true, null);
            try
            {
                form.Show();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// If the worker thread is still running it is aborted first, so it does not keep writing
        /// into the grid while the grid is cleared. After that, selection, labels, buttons, the
        /// current record, inputs and panels are all reset.
        /// </summary>
        internal void ResetView(object sender = null, EventArgs e = null)
        {
            if (workerThread != null)
            {
                if (workerThread.IsAlive)
                {
                    workerThread.Abort();
                }
            }
            WindowManager.detailForm.DetailGrid.ClearSelection();
            gridState.ClearLabels(ref connectionStatusLabel);
            PictureMark.Visible = false;
            ButtonNext.Visible = false;
            monitor.StopFlash();
            buttonCancel.Visible = false;
            labelSubtitle.Text = "";
            CurrentRecord = null;
            HideResultControls();
            ClearInputFields();
            PanelSwitcher.ResetAllViews();
            this.Cursor = Cursors.Default;
            if (ButtonClose != null)
            {
                ButtonClose.Visible = false;
            }
            TilePager.ClearBitmapCache();
            // The hard cast throws if DataSource holds something other than a DataTable. A null
            // source skips Dispose, and the grid is then unbound in either case.
            DataTable table = (DataTable)DetailGrid.DataSource;
            if (table != null)
            {
                table.Dispose();
            }
            DetailGrid.DataSource = null;
            WindowManager.CloseNamedForms();
            // Forces a collection after the bitmap cache, the table and the named forms have been
            // released.
            GC.Collect();
        }

        /// <summary>
        /// The checks run in order: standard, enterprise, professional. The first match sets the
        /// connection label, and if none matches the label keeps its old text.
        /// </summary>
        private void UpdateStatus()
        {
            if (LicenseManager.IsStandardEdition())
            {
                connectionStatusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(17440), false);
            }
            else if (LicenseManager.IsEnterpriseEdition())
            {
                connectionStatusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(17453), false);
            }
            else if (LicenseManager.IsProfessionalEdition())
            {
                connectionStatusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(17464), false);
            }
            LabelStatusText.Text = MassUnit.UnitLabel(LicenseManager.Tier);
            // Without a current record the message is shown and nothing further runs.
            if (CurrentRecord == null)
            {
                MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17475), false));
                return;
            }
            // Each guard shows its own message and returns, so the grid panel opens only when a
            // record exists, the import button is hidden and ShowOption21 is false.
            if (ButtonImport.Visible)
            {
                MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17520), false));
                return;
            }
            if (CurrentRecord.ShowOption21)
            {
                MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17573), false));
                return;
            }
            PanelSwitcher.ShowGridPanel();
        }

        private void OpenSelectedRecord(object sender, EventArgs e)
        {
            // Stops with a message when no cell is current or the current cell is in the header
            // row (index -1).
            if (DetailGrid.CurrentCell == null || DetailGrid.CurrentCell.RowIndex == -1)
            {
                MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17626), false));
                return;
            }
            if (FolderTree.SelectedNode == null)
            {
                MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17673), false));
                return;
            }
            // Three specific folder paths are refused before any database scripts run.
            if (GetSelectedFolderPath().Equals(StringTable.Resolve(17714)) || (GetSelectedFolderPath().Equals(StringTable.Resolve(17719)) || GetSelectedFolderPath().Equals(StringTable.Resolve(17724))))
            {
                MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17729), false));
                return;
            }
            // LocalDatabase.RunScripts runs only once every selection check has passed.
            LocalDatabase.RunScripts();
            int rowIndex = DetailGrid.CurrentCell.RowIndex;
            if (rowIndex < 0)
            {
                return;
            }
            string targetColumn = MeasurementModel.TargetColumn;
            string accumulatedColumn = MeasurementModel.AccumulatedColumn;
            // When confirmation is enabled, the dialog's ResultCode and ResultDetail replace the
            // model's default target and accumulated column names.
            if (ConfirmBeforeUpdate)
            {
                ConfirmDialog dialog = new ConfirmDialog();
                dialog.ShowDialog();
                targetColumn = dialog.ResultCode;
                accumulatedColumn = dialog.ResultDetail;
            }
            this.Cursor = Cursors.WaitCursor;
            string firstValue = "";
            // firstValue stays empty when ListLoader returns no values. Otherwise it takes the
            // first value.
            string[] values = ListLoader.GetValues(CurrentRecord.Path, CurrentRecord.TableName);
            if (values.Length != 0)
            {
                firstValue = values[0];
            }
            // Works on a clone so that the id and path changes below do not touch CurrentRecord.
            // The new path is the Unix timestamp followed by five random letters.
            PageRecord5 record = CurrentRecord.Clone();
            record.DataAccess = Program.PrintFlags;
            record.Id2 = -1;
            record.Visibility = Configuration.Kind;
            record.Path = DateHelper.GetUnixTimestampString().ToString() + StringHelper.GenerateRandomLetters(5);
            ItemRecord2 item = null;
            // An item is attached only when a filter entry other than the first is chosen and its
            // text is non-empty. It takes the current record's PageId as its number.
            if (FilterComboBox.SelectedIndex > 0)
            {
                string selectedText = ItemRecord2.GetSelectedText(FilterComboBox);
                if (selectedText != "")
                {
                    item = new ItemRecord2(Program.PrintFlags);
                    item.Number = CurrentRecord.PageId;
                    item.Title = selectedText;
                }
            }
            PageRecord4 settings = Configuration.Clone();
            settings.DataAccess = Program.PrintFlags;
            settings.Id2 = -1;
            string basis = Configuration.Notes;
            // For these bases a record whose path is not external is built with a substituted
            // basis. Configuration.Notes itself is not changed.
            if (basis == StringTable.Resolve(17828) || (basis == StringTable.Resolve(17833) || (basis == StringTable.Resolve(17838) || (basis == StringTable.Resolve(17719) || (basis == StringTable.Resolve(17843) || basis == StringTable.Resolve(17714))))))
            {
                if (!CurrentRecord.IsExternalPath())
                {
                    basis = StringTable.Resolve(17848);
                }
            }
            // This first table is built with the shared cache. The extra builds below pass null
            // for it.
            DataTable table = gridState.BuildResultTable(Configuration, SearchTextBox.Text, CurrentRecord, false, Auth.isMatched, basis, CurrentRecord.DataAccess, cache);
            if (Auth.isMatched)
            {
                if (CaptionBox.Visible)
                {
                    settings.Suffix = CaptionBox.Text;
                }
                else
                {
                    settings.Suffix = "";
                }
            }
            // Only this first call's result decides, further down, whether the item form opens.
            // The extra calls below reuse the same record, settings, columns, first value and
            // item.
            ValuePair result = RecordHelper.BuildSyncResult(record, settings, table, targetColumn, accumulatedColumn, firstValue, item);
            if (record.Visibility == StringTable.Resolve(17853) || (record.Visibility == StringTable.Resolve(17860) || record.Visibility == StringTable.Resolve(17867)))
            {
                // When excluding the standard codes leaves exactly two codes, a result is built
                // for each of them. Any other count skips this step.
                List<string> codes = CodeTables.ExcludeStandardCodes(new List<string>() { record.Visibility });
                if (codes.Count == 2)
                {
                    foreach (string code in codes)
                    {
                        string original = record.Visibility;
                        // The chained assignment sets the same code on settings, Configuration,
                        // the cloned record and CurrentRecord, because BuildResultTable reads
                        // Configuration and CurrentRecord. All four are set back to the original
                        // value after each pass.
                        settings.Kind = Configuration.Kind = record.Visibility = CurrentRecord.Visibility = code;
                        table = gridState.BuildResultTable(Configuration, SearchTextBox.Text, CurrentRecord, false, Auth.isMatched, basis, CurrentRecord.DataAccess, null);
                        RecordHelper.BuildSyncResult(record, settings, table, targetColumn, accumulatedColumn, firstValue, item);
                        settings.Kind = Configuration.Kind = record.Visibility = CurrentRecord.Visibility = original;
                    }
                }
            }
            if (record.Visibility == StringTable.Resolve(17874) || record.Visibility == StringTable.Resolve(17881))
            {
                // Switches to the partner kind: a record in 17881 moves to 17874, and the reverse.
                // Evaluating the same expression again afterwards turns it back to where it
                // started.
                settings.Kind = Configuration.Kind = record.Visibility = CurrentRecord.Visibility = record.Visibility == StringTable.Resolve(17881) ? StringTable.Resolve(17874) : StringTable.Resolve(17881);
                table = gridState.BuildResultTable(Configuration, SearchTextBox.Text, CurrentRecord, false, Auth.isMatched, basis, CurrentRecord.DataAccess, null);
                RecordHelper.BuildSyncResult(record, settings, table, targetColumn, accumulatedColumn, firstValue, item);
                settings.Kind = Configuration.Kind = record.Visibility = CurrentRecord.Visibility = record.Visibility == StringTable.Resolve(17881) ? StringTable.Resolve(17874) : StringTable.Resolve(17881);
            }
            if (record.Visibility == StringTable.Resolve(1626) || record.Visibility == StringTable.Resolve(1623))
            {
                // The same swap-and-restore is applied to the pair 1626 and 1623.
                settings.Kind = Configuration.Kind = record.Visibility = CurrentRecord.Visibility = record.Visibility == StringTable.Resolve(1626) ? StringTable.Resolve(1623) : StringTable.Resolve(1626);
                table = gridState.BuildResultTable(Configuration, SearchTextBox.Text, CurrentRecord, false, Auth.isMatched, basis, CurrentRecord.DataAccess, null);
                RecordHelper.BuildSyncResult(record, settings, table, targetColumn, accumulatedColumn, firstValue, item);
                settings.Kind = Configuration.Kind = record.Visibility = CurrentRecord.Visibility = record.Visibility == StringTable.Resolve(1626) ? StringTable.Resolve(1623) : StringTable.Resolve(1626);
            }
            // When the first result filled fewer than two entries, the cursor is restored and no
            // item form opens.
            if (result.FilledCount < 2)
            {
                this.Cursor = Cursors.Default;
                return;
            }
            WindowManager.OpenItemForm(result);
            this.Cursor = Cursors.Default;
        }
    }
}
