/*
 * Handles the main form's grid, keyboard and button events. It also fills the shared gridState
 * object from the form's text boxes and opens the report, editor, chart, comment and preview
 * windows. The search panel shortcuts, the combo key handlers and the filter change handlers
 * funnel into RunSearch, ResetForm and RebindComboBoxes. The report, summary and edit paths all
 * read the DataTable bound to resultsGrid. The row selection paths read DetailGrid and the
 * pendingIndex field.
 */
namespace App
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    internal partial class MainForm5 : Form
    {
        /// <summary>
        /// Restores the filter and option controls to their starting values, then rebinds the combo
        /// boxes with the same sender. The three Items.Count guards are needed because setting
        /// SelectedIndex to 0 on an empty ComboBox throws ArgumentOutOfRangeException;
        /// ComboProfile, comboLanguage and comboTheme are set without such a guard.
        /// </summary>
        internal void ResetForm(object sender = null, EventArgs e = null)
        {
            this.ComboProfile.SelectedIndex = 0;
            // Clearing the selection first lets the following Text assignment show as free text,
            // not as a chosen item.
            this.FilterComboBox.SelectedIndex = -1;
            this.FilterComboBox.Text = StringTable.Resolve(2122);
            this.ComboProfile.Text = StringTable.Resolve(2122);
            this.comboLanguage.SelectedIndex = 0;
            this.FilterTextBox.Text = "";
            this.TextKappa.Text = "";
            this.TextTheta.Text = "";
            this.checkEnableCache.Checked = true;
            this.checkAutoRefresh.Checked = false;
            this.comboTheme.SelectedIndex = 0;
            if (this.ComboMode.Items.Count > 0)
            {
                this.ComboMode.SelectedIndex = 0;
            }
            if (this.ComboOrder.Items.Count > 0)
            {
                this.ComboOrder.SelectedIndex = 0;
            }
            if (this.ComboFormat.Items.Count > 0)
            {
                this.ComboFormat.SelectedIndex = 0;
            }
            this.RebindComboBoxes(sender);
        }

        private void OnPanelPaint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Builds a report from the current results and the first selected DetailGrid row, and
        /// shows it as a non-modal ReportForm3. It returns silently if resultsGrid has no rows, has
        /// no DataTable bound, or if DetailGrid has no selected row.
        /// </summary>
        private void OpenReport(object sender = null, EventArgs e = null)
        {
            if (this.resultsGrid.Rows.Count <= 0)
            {
                return;
            }
            if ((DataTable) this.resultsGrid.DataSource == null)
            {
                return;
            }
            if (this.DetailGrid.SelectedRows.Count <= 0)
            {
                return;
            }
            // Default result code, used whenever the confirm dialog below is not shown.
            string resultCode = StringTable.Resolve(1213);
            ConfirmDialog confirmDialog = new ConfirmDialog();
            // The confirm dialog is shown only when updates need confirmation, the status view has
            // no match, and the configured setting is not true; otherwise the default result
            // code is kept and Confirmed stays at the dialog's unshown default.
            if (this.ConfirmBeforeUpdate && (!this.Auth.IsMatched() && !SqliteDatabase.IsTrueValue(StartupConfig.GetSetting(StringTable.Resolve(3316)))))
            {
                confirmDialog.ShowDialog();
                resultCode = confirmDialog.ResultCode;
            }
            this.gridState.ProjectCode = this.CodeBox.Text;
            this.gridState.Description = this.SubtitleBox.Text;
            this.gridState.Caption = this.CaptionBox.Text;
            this.gridState.Quantity = this.ReferenceBox.Text;
            this.gridState.ProjectName = this.NoteBox.Text;
            this.gridState.Notes = this.ApprovalBox.Text;
            // Basis starts from the configuration notes and is replaced by the selected tree
            // node's filter only in the case checked just below.
            this.gridState.Basis = this.Configuration.Notes;
            // This assumes a non-null cell value in the first selected row of DetailGrid.
            this.gridState.Title = this.DetailGrid.SelectedRows[0].Cells[StringTable.Resolve(2175)].Value.ToString();
            if (AppState.CurrentPageExists() && this.Configuration.Notes == StringTable.Resolve(17848))
            {
                TreeNodeTag selectedNode = (TreeNodeTag)this.FolderTree.SelectedNode.Tag;
                this.gridState.Basis = selectedNode.Filter;
            }
            this.gridState.Region = this.AmountBox.Text;
            this.gridState.Unit = this.RequesterBox.Text;
            this.gridState.Period = this.SearchTextBox.Text;
            // Stores the current local time, formatted with a resolved format string.
            this.gridState.Currency = DateTime.Now.ToString(StringTable.Resolve(3838));
            this.gridState.Owner = this.DefinitionTextBox.Text;
            this.gridState.Status = this.CategoryBox.Text;
            double numerator = 0.0;
            double denominator = 0.0;
            // TryParse leaves the value at 0 when the text does not parse. For example, "12" and
            // "4" give a Department of "3".
            double.TryParse(this.OwnerBox.Text, out numerator);
            double.TryParse(this.SearchTextBox.Text, out denominator);
            this.gridState.Department = (numerator / denominator).ToString();
            // Totals are refreshed from the bound table before ItemTable is snapshotted from the
            // grid. The Copy gives the report its own DataTable, separate from the grid's.
            this.gridState.RefreshTotals((DataTable) this.resultsGrid.DataSource, resultCode);
            this.gridState.ItemTable = GridHelper.ToDataTable(this.resultsGrid).Copy();
            DataTable dataTable = this.gridState.CopyColumnAsText(resultCode);
            ReportForm3 reportForm = new ReportForm3(this.gridState, this.CurrentRecord, this.Configuration, confirmDialog.Confirmed, this.searchDialog, this.Auth);
            reportForm.Show();
        }

        private void OnIdleTick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only right clicks open a menu. A new single-item menu is built on each click and shown
        /// at the mouse position relative to the grid that raised the event.
        /// </summary>
        private void ShowGridContextMenu(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ContextMenu menu = new ContextMenu();
                MenuItem item = new MenuItem(Localizer.LookupTranslation(StringTable.Resolve(5135), false));
                item.Click += new EventHandler(this.ShowPreview);
                menu.MenuItems.Add(item);
                DataGridView view = (DataGridView) sender;
                menu.Show(view, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Always previews the resultsGrid data source, whichever grid opened the menu, and lays
        /// out the preview columns before showing the window.
        /// </summary>
        private void ShowPreview(object sender, EventArgs e)
        {
            DataGridForm gridForm = new DataGridForm(DataTableConverter.CloneTable((DataTable) this.resultsGrid.DataSource));
            DataGridView dataView = gridForm.GetGridView();
            GridColumnLayout2.ConfigureColumnsFormatted(ref dataView, true, false);
            gridForm.Show();
        }

        /// <summary>
        /// Runs as each column is added, so no column of the grid can be sorted by a header click.
        /// </summary>
        private void DisableColumnSort(object sender, DataGridViewColumnEventArgs e)
        {
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        internal void InitializeStatus()
        {
            // Puts a resolved filter string into the filter box so that RunSearch starts with it.
            this.FilterTextBox.Text = StringTable.Resolve(18646);
            bool found = this.RunSearch();
        }

        /// <summary>
        /// Shortcuts act only while the search panel is visible. Ctrl+Q focuses the form and runs a
        /// search. If the search returns false, the key is reported as handled and the base class
        /// never sees it; otherwise the key also goes to the base handler. Ctrl+W resets the form
        /// and then passes on to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (this.PanelSearch.Visible)
            {
                if (keyData == (Keys.Control | Keys.Q))
                {
                    this.Focus();
                    if (!this.RunSearch())
                    {
                        return true;
                    }
                }
                if (keyData == (Keys.Control | Keys.W))
                {
                    this.ResetForm(null, null);
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        internal static void EnableDoubleBuffering(Control control)
        {
            // Skipped in a terminal server session; elsewhere a non-public Control property, named
            // by a resolved string, is set to true through reflection.
            if (!SystemInformation.TerminalServerSession)
            {
                typeof(Control).GetProperty(StringTable.Resolve(172), BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, true, null);
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // On Vista or later an extended window style bit is added to the form's creation
                // parameters; earlier systems get the base parameters unchanged.
                if (OsVersion.IsWindowsVistaOrLater())
                {
                    CreateParams createParams = base.CreateParams;
                    createParams.ExStyle |= 0x2000000;
                    return createParams;
                }
                return base.CreateParams;
            }
        }

        private void OnGridEnterKey(object sender, KeyEventArgs e)
        {
            // Enter opens the detail dialog only when more than one cell is selected.
            if ((e.KeyCode == Keys.Return) && (this.DetailGrid.SelectedCells.Count > 1))
            {
                this.OpenDetailDialog(null, null);
            }
        }

        /// <summary>
        /// Any arrow key stores the grid's current row index in pendingIndex and selects that row,
        /// showing a wait cursor during the call, then hides the left filter label.
        /// </summary>
        private void OnGridArrowKey(object sender, KeyEventArgs e)
        {
            if ((((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down)) || (e.KeyCode == Keys.Left)) || (e.KeyCode == Keys.Right))
            {
                this.Cursor = Cursors.WaitCursor;
                DataGridView view = (DataGridView) sender;
                this.pendingIndex = view.CurrentCell.RowIndex;
                this.SelectRow(this.pendingIndex, false);
                this.Cursor = Cursors.Default;
                this.labelFilterLeft.Visible = false;
            }
        }

        private void SuppressDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Keeps the grid from throwing on cell data errors, so the failing value just stays
            // unshown.
            e.ThrowException = false;
        }

        /// <summary>
        /// Scans DetailGrid rows for two cell conditions. A match on the first column disables
        /// editing in a new chart. A match on the second stops the scan, so rows after it are never
        /// checked for the first condition. Without a match on the second column, only a message is
        /// shown.
        /// </summary>
        private void ConfirmAndOpenHistory(object sender, EventArgs e)
        {
            bool found = false;
            bool allowEdit = true;
            foreach (DataGridViewRow row in this.DetailGrid.Rows)
            {
                if (row.Cells[StringTable.Resolve(18657)].Value.ToString().Trim().ToLower() == StringTable.Resolve(18668))
                {
                    allowEdit = false;
                }
                if (row.Cells[StringTable.Resolve(18679)].Value.ToString().Trim().ToLower() == StringTable.Resolve(18690))
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(18699), false), Localizer.LookupTranslation(StringTable.Resolve(17105), false));
            }
            else
            {
                // When a chart window is already open and the user answers Yes, the first open
                // instance is reloaded with this grid and its secondary chart is redrawn instead
                // of a new window being opened.
                if (LabDeltaChartForm.OpenInstances.Count > 0)
                {
                    if (MessageBox.Show(StringTable.Resolve(18847), StringTable.Resolve(19019), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        LabDeltaChartForm.OpenInstances.Values.ElementAt<LabDeltaChartForm>(0).ShowData(this.DetailGrid);
                        LabDeltaChartForm.OpenInstances.Values.ElementAt<LabDeltaChartForm>(0).RenderSecondaryChart();
                        return;
                    }
                }
                LabDeltaChartForm form = new LabDeltaChartForm(this.DetailGrid, allowEdit);
                form.Show();
            }
        }

        /// <summary>
        /// Needs a current record, and shows a message instead when the record has ShowOption21
        /// set. Otherwise a modal dialog opens, prefilled with the path box text. When that dialog
        /// reports ExitRequested after closing, the detail dialog follows.
        /// </summary>
        private void OpenCommentDialog(object sender, EventArgs e)
        {
            if (this.CurrentRecord == null)
            {
                MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(17626), false));
            }
            else if (this.CurrentRecord.ShowOption21)
            {
                MessageBox.Show(Localizer.TranslateWithFallback(StringTable.Resolve(19036), true), Localizer.TranslateWithFallback(StringTable.Resolve(17055), true));
            }
            else
            {
                MainForm6 dialog = new MainForm6(this.CurrentRecord) { DescriptionBox = { Text = this.pathTextBox.Text } };
                dialog.ShowDialog();
                if (dialog.ExitRequested)
                {
                    this.OpenDetailDialog(null, null);
                }
            }
        }

        private void OnGridRowsAdded(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns early when access for Option9 is refused, when the results grid is empty, or
        /// when no DataTable is bound. IsDataLoaded ends up true only when the chosen editor
        /// reports a save.
        /// </summary>
        private void EditSelectedRecord(object sender = null, EventArgs e = null)
        {
            if (!LoginForm2.RequireAccess(OptionKind.Option9, true))
            {
                return;
            }
            if (this.resultsGrid.Rows.Count <= 0)
            {
                return;
            }
            DataTable dataSource = (DataTable) this.resultsGrid.DataSource;
            if (dataSource == null)
            {
                return;
            }
            AppSettings settings = new AppSettings();
            // The selected number is read here but not used later in this method; it is empty
            // when nothing is selected in DetailGrid.
            string selectedNo = this.DetailGrid.SelectedRows.Count > 0 ? this.DetailGrid.SelectedRows[0].Cells[StringTable.Resolve(2175)].Value.ToString() : "";
            if (this.ConfirmBeforeUpdate && !this.Auth.IsMatched())
            {
                ConfirmDialog confirmDialog = new ConfirmDialog();
                confirmDialog.ShowDialog();
                // The column copy below runs on the table returned by CloneTable, not on the
                // reference the grid is bound to. Each row's target cell receives the source cell
                // as a string.
                dataSource = DataTableConverter.CloneTable(dataSource);
                for (int i = 0; i < dataSource.Rows.Count; i++)
                {
                    dataSource.Rows[i][StringTable.Resolve(1213)] = dataSource.Rows[i][StringTable.Resolve(9661)].ToString();
                }
            }
            // Reset before editing, so an early return from SetItems leaves the flag false.
            this.IsDataLoaded = false;
            if (settings.IsActivated())
            {
                ScaleJobEditor editor = new ScaleJobEditor(this.gridState.Basis, dataSource, PageStatus.Draft, false, "", this.SearchTextBox.Text, this.gridState.Scenario, this.CurrentRecord, null, this.GetSelectedFolderPath(), this.Auth.isMatched);
                // When a search dialog exists and its selected items are refused, the editor is
                // never shown.
                if ((this.searchDialog != null) && !editor.SetItems(this.searchDialog.selectedItems))
                {
                    return;
                }
                editor.ShowDialog();
                this.IsDataLoaded = editor.Saved;
            }
            else
            {
                EntryEditorForm editorForm = new EntryEditorForm(this.gridState.Basis, dataSource, PageStatus.Draft, false, "", this.SearchTextBox.Text, this.gridState.Scenario, this.CurrentRecord, this.Auth.isMatched);
                editorForm.ShowDialog();
                this.IsDataLoaded = editorForm.saved;
            }
            // After a save with auto sync on, the sort button is hidden.
            if (this.IsDataLoaded && settings.IsAutoSync())
            {
                this.ButtonSort.Visible = false;
            }
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            this.monitor.RefreshStatus();
        }

        private void OnGridPaint(object sender, PaintEventArgs e)
        {
        }

        private void OnReloadClick(object sender, EventArgs e)
        {
            this.monitor.RefreshStatus();
        }

        private void OnDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
        }

        private void OnKeyPressFilter(object sender, KeyPressEventArgs e)
        {
            bool handled = FilterSanitizer.FilterDecimalKeyPress(sender, e);
        }

        /// <summary>
        /// Writes the sum of the resolved column from the bound results table into TextLog. It
        /// skips the update while TextLog has focus, so the user's typing is not overwritten.
        /// </summary>
        private void RefreshSummaryField()
        {
            if (!this.TextLog.Focused)
            {
                DataTable dataSource = (DataTable) this.resultsGrid.DataSource;
                this.TextLog.Text = this.gridState.SumColumn(dataSource, StringTable.Resolve(1213)).ToString();
            }
        }

        /// <summary>
        /// Acts only while TextLog holds focus and SearchTextBox does not. The ratio computed from
        /// TextLog is written to SearchTextBox only when it is above zero, so a result of 0 or less
        /// leaves the box unchanged.
        /// </summary>
        private void OnAmountLeave(object sender, EventArgs e)
        {
            if (!this.SearchTextBox.Focused && this.TextLog.Focused)
            {
                double num = this.gridState.ComputeRatio(this.TextLog.Text);
                if (num > 0.0)
                {
                    this.SearchTextBox.Text = num.ToString();
                }
            }
        }

        /// <summary>
        /// The text, index and value change handlers all rebind the combo boxes and pass their
        /// sender along.
        /// </summary>
        private void OnFilterTextChanged(object sender, EventArgs e)
        {
            this.RebindComboBoxes(sender);
        }

        private void OnFilterIndexChanged(object sender, EventArgs e)
        {
            this.RebindComboBoxes(sender);
        }

        private void OnFilterValueChanged(object sender, EventArgs e)
        {
            this.RebindComboBoxes(sender);
        }

        private void OnClearSelectionClick(object sender, EventArgs e)
        {
            this.resultsGrid.ClearSelection();
        }

        private void OnEditClick(object sender, EventArgs e)
        {
            this.OpenDetailDialog(null, null);
        }

        /// <summary>
        /// Any key press here opens the ComboFormat drop-down, whichever control sent it. Enter
        /// runs the search; every other key is passed to ConvertKeyToUpper.
        /// </summary>
        private void OnComboKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!this.ComboFormat.DroppedDown)
            {
                this.ComboFormat.DroppedDown = true;
            }
            if (e.KeyChar == '\r')
            {
                this.RunSearch();
            }
            else
            {
                ComboBoxHelper.ConvertKeyToUpper(sender, e);
            }
        }

        private void OnKeyPressForward(object sender, KeyPressEventArgs e)
        {
            ComboBoxHelper.ConvertKeyToUpper(sender, e);
        }

    }
}
