/*
 * Runs an interactive weighing session over the rows of a table. Each row's remaining target is
 * shown, a reading is taken from a device (or, in offline mode, from a typed value), and the
 * result is recorded into a second grid. StartRun connects and sets step to 1. Each Hold press,
 * whether from the button, the Return or C key, or device input polled by SampleTimer, calls
 * ProcessStep, which advances the step value and calls MoveToStep to select the next row.
 * readTimer refreshes the displayed difference only while step is 3. When the rows run out,
 * StopRun stops both timers and resets the controls; closing the form or pressing reload turns the
 * grid contents into a result table via BuildResultTable.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#endregion

namespace App {
    internal class SessionForm : Form {
        private string keyColumn = "";

        /// <summary>
        /// Column of the scan table holding each row's target; taken from
        /// MeasurementModel.TargetColumn in Initialize and read by MoveToStep.
        /// </summary>
        private string targetColumn = "";

        internal string CurrentUser = "";

        /// <summary>
        /// Polls for device input once per second. As a System.Timers.Timer its Elapsed event runs
        /// off the UI thread, which is why SampleTimer_Elapsed marshals the work to the form with
        /// Invoke.
        /// </summary>
        internal System.Timers.Timer SampleTimer = new System.Timers.Timer();

        /// <summary>
        /// Static, so it is shared by every open session form and overwritten by each Initialize.
        /// When true, the typed value in externalWeightTextBox replaces the device reading and a
        /// failed port connection still starts the run.
        /// </summary>
        internal static bool isOfflineMode;

        /// <summary>
        /// ReadTimer_Tick returns at once while this is false; only MoveToStep clears it, around
        /// its stepKind 2 update of the running targets.
        /// </summary>
        private bool canRead = true;

        /// <summary>
        /// Static switch that forces offline mode, loads or saves the source table through a local
        /// XML file, and fills the weight grid with sample readings in Initialize.
        /// </summary>
        internal static bool seedDemoData;

        private MeasurementModel model;

        private DataTable sourceTable;

        /// <summary>
        /// Makes ReloadButton_Click pass PageStatus.Deleted instead of Archived to the editor
        /// forms.
        /// </summary>
        private bool useDeletedStatus;

        /// <summary>
        /// Session state read by ProcessStep: 1 selects the next row, 2 starts reading the selected
        /// row, 3 is reading (the only state in which readTimer updates), 4 waits to record and
        /// recalculate, and 10 records and moves on. StopRun sets it back to 1.
        /// </summary>
        private int step;

        /// <summary>
        /// Table bound to MainGrid, captured in StartRun; MoveToStep indexes its rows in step with
        /// MainGrid.Rows and the model's Accumulated and Selected lists.
        /// </summary>
        private DataTable scanTable;

        private Estimate estimate;

        private string ownerName = "";

        /// <summary>
        /// Current row of scanTable; -1 before the first Hold press of a run, so the first
        /// MoveToStep(1) lands on row 0.
        /// </summary>
        private int rowIndex = -1;

        /// <summary>
        /// Set by StopRun. HoldButton_Click checks it so a run that ended inside ProcessStep does
        /// not re-enable Hold or restart SampleTimer, and the closing handler checks it to avoid
        /// stopping twice.
        /// </summary>
        private bool isStopped;

        private IContainer components;

        /// <summary>
        /// With no items, or a first item that yields no table, Initialize is skipped and Close is
        /// called, so InitializeComponent never runs for this form.
        /// </summary>
        internal SessionForm(Estimate estimate,
            DocumentStatusView statusView) {
            this.statusView = statusView;

            this.estimate = estimate;
            if (estimate.Items.Count > 0) {
                var firstTable = estimate.Items[0]
                    .ToDataTable(false);
                if (firstTable != null) {
                    Initialize(
                        estimate.SumAmounts().ToString(),
                        firstTable,
                        StringTable.Resolve(1325), false);
                    return;
                }
            }

            Close();
        }

        private PageRecord5 pageRecord;

        private PageRecord4 pageInfo;

        private string volume;

        private RecordGateway gateway;

        private DocumentStatusView statusView;

        /// <summary>
        /// Negated last reading, set by ReadTimer_Tick. Zero means the target was met exactly, and
        /// ProcessStep records currentTarget minus this value.
        /// </summary>
        private double weightDifference;

        /// <summary>
        /// Last parsed reading; it keeps its previous value on a tick where the model returns null.
        /// </summary>
        private double scaleReading;

        /// <summary>
        /// Remaining target of the selected row: its target column minus what the model has already
        /// accumulated for that row.
        /// </summary>
        private double targetWeight;

        /// <summary>
        /// Set by HandleDeviceInput once input arrives and cleared after Invoke returns, so an
        /// overlapping Elapsed callback skips while input is being handled.
        /// </summary>
        private bool isPolling;

        /// <summary>
        /// Sum of the targets started in the current run; zeroed by StartRun and after each step 4.
        /// </summary>
        private double totalTarget;

        /// <summary>
        /// Target of the row being read. It is also the base for the 10 percent colour band in
        /// ReadTimer_Tick and for the recorded amount.
        /// </summary>
        private double currentTarget;

        /// <summary>
        /// Re-entry flag for HoldButton_Click; it is held true while ProcessStep runs.
        /// </summary>
        private bool isProcessing;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The page records, gateway and owner are kept for ReloadButton_Click. Focus goes to the
        /// offline weight box, which is only visible in offline mode.
        /// </summary>
        internal SessionForm(string volume,
            DataTable sourceTable, string keyColumn, bool useDeletedStatus,
            PageRecord5 pageRecord,
            PageRecord4 pageInfo,
            RecordGateway gateway, string ownerName, DocumentStatusView statusView) {
            this.statusView = statusView;
            this.ownerName = ownerName;

            this.gateway = gateway;
            Initialize(volume, sourceTable, keyColumn, useDeletedStatus, pageRecord, pageInfo);

            externalWeightTextBox.Focus();
        }

        /// <summary>
        /// Setup shared by both constructors. Fields and the model are set up before
        /// InitializeComponent, the model binds its tables only after the grids exist, and the
        /// offline state must be final before the end, where it shows the manual weight input and
        /// enables Start.
        /// </summary>
        private void Initialize(string volume,
            DataTable sourceTable = null, string keyColumn = "", bool useDeletedStatus = false,
            PageRecord5 pageRecord = null, PageRecord4 pageInfo = null) {
            this.volume = volume;
            this.pageRecord = pageRecord;
            this.pageInfo = pageInfo;
            targetColumn = MeasurementModel.TargetColumn;
            this.useDeletedStatus = useDeletedStatus;
            model = new MeasurementModel();
            // Offline whenever the model's connection is in its default mode; the demo switch
            // below can only force offline on, never off.
            isOfflineMode = model.Connection.IsDefaultMode();
            if (seedDemoData) {
                isOfflineMode = true;
                // Demo mode works in both directions: without a table it reads the saved XML file,
                // and with a table it overwrites that file, so a later demo run without a table
                // reuses it.
                if (sourceTable == null) {
                    sourceTable = DataTableConverter.FromXml(File.ReadAllText(StringTable.Resolve(14225)), StringTable.Resolve(14246));
                } else {
                    var text1 = DataTableConverter.ToXml(sourceTable, StringTable.Resolve(14246));
                    File.WriteAllText(StringTable.Resolve(14225), text1);
                }
            }

            // A null table leaves the model's Measurements untouched.
            if (sourceTable != null) {
                model.Measurements = sourceTable;
            }

            this.sourceTable = sourceTable;
            if (this.keyColumn != "") {
                this.keyColumn = keyColumn;
            } else {
                this.keyColumn = AppState.DefaultPage;
            }

            InitializeComponent();

            // Visible texts are looked up after InitializeComponent and replace the designer
            // defaults.
            initButton.Text = Localizer.LookupTranslation(StringTable.Resolve(14255), false);
            estimateLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(14294), false);
            actualLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(14333), false);
            estimateCountLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(14352), false);
            HoldButton.Text = Localizer.LookupTranslation(StringTable.Resolve(14371), false);
            machineLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(14386), false);


            statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(14423), false);
            Text = Localizer.LookupTranslation(StringTable.Resolve(14530), false);
            toleranceLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(14563), false);
            NextButton.Text = Localizer.LookupTranslation(StringTable.Resolve(14606), false);

            startButton.Text = "";
            stopButton.Text = "";

            stopButton.Image =
                (Image) ResourceCache.LoadBitmap(StringTable.Resolve(14635), false, false);
            startButton.Image =
                (Image) ResourceCache.LoadBitmap(StringTable.Resolve(14670), false, false);

            // Binding gives MainGrid and weightGrid their data sources; StartRun and
            // BuildResultTable later cast these DataSource values to DataTable.
            model.BindGrids(ref MainGrid, ref weightGrid);

            ColumnLayouts.ConfigureKeyColumns(ref MainGrid, this.keyColumn);

            ColumnLayouts.ResetColumns(weightGrid);
            model.AddToolPathToEnvironment();

            model.FillPortList(ref portComboBox);
            // Setting index 0 raises SelectedIndexChanged, which copies the port name to the
            // model; the next line then tries to select the entry matching
            // LicenseManager.ProductName.
            if (portComboBox.Items.Count > 0) {
                portComboBox.SelectedIndex = 0;
            }

            portComboBox.SelectedItem = LicenseManager.ProductName;

            ButtonStyling.ApplyFlatStyle(new[] {ReloadButton, startButton, stopButton},
                true);

            // Sample readings go straight into the weight grid's table so BuildResultTable has
            // values to match, and the reload button is offered at once.
            if (seedDemoData) {
                model.BindGrids(ref MainGrid, ref weightGrid);
                var table1 = (DataTable) weightGrid.DataSource;
                var dataRow = table1.NewRow();
                dataRow[StringTable.Resolve(1213)] = 61.5.ToString(StringTable.Resolve(3271));
                table1.Rows.Add(dataRow);
                dataRow = table1.NewRow();
                dataRow[StringTable.Resolve(1213)] = 34.4.ToString(StringTable.Resolve(3271));
                table1.Rows.Add(dataRow);
                dataRow = table1.NewRow();
                dataRow[StringTable.Resolve(1213)] = 25.1.ToString(StringTable.Resolve(3271));
                table1.Rows.Add(dataRow);
                dataRow = table1.NewRow();
                dataRow[StringTable.Resolve(1213)] = 27.ToString(StringTable.Resolve(3271));
                table1.Rows.Add(dataRow);
                dataRow = table1.NewRow();
                dataRow[StringTable.Resolve(1213)] = 22.ToString(StringTable.Resolve(3271));
                table1.Rows.Add(dataRow);
                dataRow = table1.NewRow();
                dataRow[StringTable.Resolve(1213)] = 22.ToString(StringTable.Resolve(3271));
                table1.Rows.Add(dataRow);
                dataRow = table1.NewRow();
                dataRow[StringTable.Resolve(1213)] = 8.5.ToString(StringTable.Resolve(3271));
                table1.Rows.Add(dataRow);
                dataRow = table1.NewRow();
                ReloadButton.Visible = true;
                ReloadButton.Enabled = true;
            }

            // The handler is attached here, but the timer only starts in StartRun and again after
            // each Hold press.
            SampleTimer.Interval = 1000.0;
            SampleTimer.Elapsed += SampleTimer_Elapsed;
            GridHelper.LockSelection(weightGrid);
            GridHelper.LockSelection(MainGrid);
            GridHelper.LockSelection(summaryGrid);

            reportButton.Text = Localizer.LookupTranslation(StringTable.Resolve(14707), false);
            allDataButton.Text = Localizer.LookupTranslation(StringTable.Resolve(14738), false);

            reportButton.Visible = Program.Session
                .HasItems();

            IntroWindowActions.ApplyRestrictedSettings(this);

            if (AppState.IsViewerUser()) {
                allDataButton.Visible = true;
            }

            if (isOfflineMode) {
                externalLabel.Visible = true;
                externalWeightTextBox.Visible = true;
                startButton.Enabled = true;
            }
        }

        internal void SetTitle(string title) {
            Text = title;
        }

        internal void AppendTitle(string title) {
            Text = Text + title;
        }

        private void PortComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            model.SelectedPort = portComboBox.SelectedItem.ToString();
        }

        private void InitButton_Click(object sender, EventArgs e) {
            model.InitializeDevice();
        }

        /// <summary>
        /// Runs on a thread-pool thread. It skips while neither Hold nor Next is enabled or while
        /// input is being handled, stops the timer once the form is disposed, and otherwise runs
        /// HandleDeviceInput on the UI thread. Exceptions from Invoke, for example when the form's
        /// handle goes away between the checks and the call, are swallowed.
        /// </summary>
        private void SampleTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {
            if (!HoldButton.Enabled && !NextButton.Enabled) {
                return;
            }

            if (isPolling) {
                return;
            }

            if (IsDisposed) {
                SampleTimer.Stop();
                return;
            }

            try {
                Invoke(new Action(HandleDeviceInput));
            } catch (Exception) {
                Console.WriteLine();
            }

            isPolling = false;
        }

        /// <summary>
        /// Offline, the reading is targetWeight minus the typed value, or targetWeight itself when
        /// the text does not parse. With targetWeight and currentTarget both 50: typing 40 gives
        /// reading 10 and difference -10 (red); typing 50 gives 0 (green); typing 52 gives 2, below
        /// the band of 50 * 10 / 100 = 5 (orange); typing 60 gives 10 (black).
        /// </summary>
        private void ReadTimer_Tick(object sender, EventArgs e) {
            if (!canRead) {
                return;
            }

            if (step != 3) {
                return;
            }

            var text1 = model.ReadStatus();
            double num;
            double num2;
            if (isOfflineMode) {
                if (double.TryParse(externalWeightTextBox.Text, out num)) {
                    num2 = targetWeight - num;
                    text1 = num2.ToString();
                } else {
                    text1 = targetWeight.ToString();
                }
            }

            // The label is only made visible once a reading arrives, and ProcessStep's step 3 does
            // nothing until it is.
            if (text1 != null) {
                scaleReading = NumberUtils.ParseLocalized(text1, "");
                if (!ValueLabel.Visible) {
                    ValueLabel.Visible = true;
                }
            }

            weightDifference = -scaleReading;
            if (weightDifference < 0.0) {
                ValueLabel.ForeColor = Color.Red;
            } else if (
                NumberUtils.ParseLocalized(weightDifference.ToString(StringTable.Resolve(3271)), "") == 0.0) {
                ValueLabel.ForeColor = Color.Green;
            } else {
                var num3 = NumberUtils.ParseLocalized(weightDifference.ToString(StringTable.Resolve(3271)), "");
                num2 = currentTarget * 10.0 / 100.0;
                if (num3 < NumberUtils.ParseLocalized(num2.ToString(StringTable.Resolve(3271)), "")) {
                    ValueLabel.ForeColor = Color.Orange;
                } else {
                    ValueLabel.ForeColor = Color.Black;
                }
            }

            ValueLabel.Text = weightDifference.ToString(StringTable.Resolve(3271)) + StringTable.Resolve(14775);
            if (ValueLabel.Text.IndexOf(StringTable.Resolve(14780)) > -1) {
                ValueLabel.Text = ValueLabel.Text.Replace(StringTable.Resolve(14780), StringTable.Resolve(14783));
                return;
            }

            ValueLabel.Text = ValueLabel.Text.Replace(StringTable.Resolve(14783), StringTable.Resolve(14780));
        }

        /// <summary>
        /// On success both timers start, step becomes 1 with rowIndex -1, and Hold is enabled, so
        /// the first Hold press selects row 0. On failure only Start is re-enabled.
        /// </summary>
        internal void StartRun(object sender = null, EventArgs e = null) {
            // Also reached from the S key, so this guard stops a hidden or disabled start button
            // from being triggered by keyboard.
            if (!startButton.Visible || !startButton.Enabled) {
                return;
            }

            CurrentLabel.Text = "";
            isProcessing = false;
            isStopped = false;
            GC.Collect();
            ReloadButton.Visible = false;
            Cursor = Cursors.WaitCursor;
            statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(14786), false);
            model.BindGrids(ref MainGrid, ref weightGrid);
            startButton.Enabled = false;
            var flag = model.ConnectSelectedPort();
            if (isOfflineMode) {
                flag = true;
            }

            if (flag)
            {
                model.ApplyConfiguration(StringTable.Resolve(14841));
                readTimer.Start();
                statusLabel.Text = Localizer
                    .LookupTranslation(StringTable.Resolve(14860), false);
                CurrentLabel.Text =
                    Localizer.LookupTranslation(StringTable.Resolve(14945), false);
                CurrentLabel.Visible = true;
                HoldButton.Enabled = true;
                step = 1;
                // scanTable is captured here, so MoveToStep works on the table bound when this run
                // started.
                scanTable = (DataTable) MainGrid.DataSource;
                if (!isOfflineMode) {
                    model.InitializeDevice();
                    model.ApplyConfiguration(StringTable.Resolve(14968));
                }

                startButton.Enabled = false;
                stopButton.Enabled = true;
                totalTarget = 0.0;
                currentTarget = 0.0;
                rowIndex = -1;
                SampleTimer.Start();
            }
            else
            {
                statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(14975), false);
                startButton.Enabled = true;
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Records the current reading without the threshold check: step 10 makes ProcessStep store
        /// it and move to the next row. The reading is only stored if HoldButton_Click gets past
        /// its guards.
        /// </summary>
        private void NextButton_Click(object sender = null, EventArgs e = null) {
            if (!NextButton.Enabled) {
                return;
            }

            step = 10;
            HoldButton_Click();
            NextButton.Enabled = false;
        }

        /// <summary>
        /// Advances the session by one step. Hold and Next are disabled first, so Next stays
        /// enabled afterwards only if ProcessStep enabled it (the step 3 to 4 path). If the run
        /// stopped inside ProcessStep, the buttons and timer are left as StopRun set them.
        /// </summary>
        private void HoldButton_Click(object sender = null, EventArgs e = null) {
            if (!HoldButton.Enabled) {
                return;
            }

            SampleTimer.Stop();
            // Second check after the timer is stopped, guarding against re-entry while a step is
            // still in progress.
            if (isProcessing || !HoldButton.Enabled) {
                return;
            }

            isProcessing = true;
            HoldButton.Enabled = false;
            NextButton.Enabled = false;
            ProcessStep();
            if (!isStopped) {
                HoldButton.Enabled = true;
                isProcessing = false;
                SampleTimer.Start();
            }
        }

        /// <summary>
        /// Step 2 sets step to 3 before MoveToStep(2), so readTimer starts updating. In step 3 a
        /// zero difference records at once through step 10. A non-zero difference is accepted only
        /// if the accumulated amount plus currentTarget minus the difference passes
        /// model.IsBelowThreshold, after which the form waits in step 4 with Next enabled. Steps 4
        /// and 10 both add currentTarget minus the difference to the weight grid; only step 4 also
        /// recalculates targets.
        /// </summary>
        private void ProcessStep() {
            switch (step) {
            case 1:
                MoveToStep(1);
                break;
            case 2:
                step = 3;
                MoveToStep(2);
                break;
            case 3:
                if (!ValueLabel.Visible) {
                    break;
                }

                if (weightDifference != 0.0) {
                    if (rowIndex != -1) {
                        // For example, accumulated 20, currentTarget 10 and difference 2 test 20 +
                        // 10 - 2 = 28 for this row.
                        if (!model.IsBelowThreshold(
                                model.Accumulated[rowIndex] +
                                currentTarget - weightDifference, rowIndex)) {
                            statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(15060), false);
                            return;
                        }

                        statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(15159), false);
                        model.ApplyConfiguration(StringTable.Resolve(15299));
                        step = 4;
                        NextButton.Enabled = true;
                        return;
                    }
                } else {
                    // The recursive call runs the step 10 branch within this same Hold press.
                    step = 10;
                    ProcessStep();
                }

                break;

            case 4:
                statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(15324), false);
                model.AddReading(ref weightGrid, CurrentLabel.Text,
                    currentTarget - weightDifference, rowIndex);

                model.RecalculateTargets(ref MainGrid, ref weightGrid,
                    ref summaryGrid, rowIndex);
                // Only an index above 0 is reset; the following MoveToStep(1) then starts again
                // from row 0, skipping rows the model marks as selected, while at index 0 it moves
                // on to row 1.
                currentTarget = 0.0;
                totalTarget = 0.0;
                if (rowIndex > 0) {
                    rowIndex = -1;
                }

                MoveToStep(1);
                break;

            case 10:
                model.AddReading(ref weightGrid, CurrentLabel.Text,
                    currentTarget - weightDifference, rowIndex);
                MoveToStep(1);
                break;
            }
        }

        /// <summary>
        /// stepKind 1 advances rowIndex first, 2 keeps the row and starts its reading, and 3
        /// advances after the other work; reaching the row count turns the kind into 4, which hides
        /// the labels and calls StopRun without its message. A row flagged in model.Selected is
        /// passed over by calling this method again with the same kind.
        /// </summary>
        internal void MoveToStep(int stepKind) {
            if (stepKind == 1) {
                rowIndex++;
            }

            if (rowIndex == scanTable.Rows.Count) {
                stepKind = 4;
            } else {
                // An index of -1, or one already past the end, leaves the form unchanged.
                if (rowIndex == -1 || rowIndex >= scanTable.Rows.Count) {
                    return;
                }

                foreach (DataGridViewRow dataGridViewRow in MainGrid.Rows) {
                    dataGridViewRow.DefaultCellStyle.Font = MainGrid.DefaultCellStyle.Font;
                }

                var dataRow = scanTable.Rows[rowIndex];
                // A target of 50 with 20 accumulated gives targetWeight 30. The same value
                // pre-fills the offline box, so offline, an unedited box yields a zero difference.
                targetWeight = NumberUtils.ParseLocalized(dataRow[targetColumn].ToString(), "") -
                               model.Accumulated[rowIndex];
                externalWeightTextBox.Text = targetWeight.ToString();
                if (model.Selected[rowIndex]) {
                    MoveToStep(stepKind);
                    return;
                }

                ValueLabel.Text = targetWeight.ToString(StringTable.Resolve(3271)) + StringTable.Resolve(14775);
                var text1 = dataRow[AppState.DefaultPage].ToString();
                var dataGridViewRow2 = MainGrid.Rows[rowIndex];
                dataGridViewRow2.Selected = true;
                // Only the current row gets the larger bold font; the loop above first restores
                // the default font on every row.
                dataGridViewRow2.DefaultCellStyle.Font = new Font(MainGrid.DefaultCellStyle.Font.FontFamily, 14f, FontStyle.Bold);
                if (stepKind == 1) {
                    ValueLabel.Visible = false;
                    CurrentLabel.Text = text1.ToUpper();
                    CurrentLabel.Visible = true;
                    statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(15383), false);
                    if (!isOfflineMode) {
                        model.ApplyConfiguration(text1.ToUpper());
                    }

                    step = 2;
                }

                if (stepKind == 2) {
                    canRead = false;
                    if (!isOfflineMode) {
                        var flag = model.ContainsEntry(targetWeight.ToString());
                    }

                    totalTarget += targetWeight;
                    currentTarget = targetWeight;
                    statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(15504), false);
                    canRead = true;
                }

                if (stepKind == 3) {
                    rowIndex++;
                    if (rowIndex == MainGrid.Rows.Count) {
                        stepKind = 4;
                    }
                }
            }

            if (stepKind == 4) {
                statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(15591), false);
                startButton.Enabled = true;
                ValueLabel.Visible = false;
                CurrentLabel.Visible = false;
                StopRun(false);
            }
        }

        /// <summary>
        /// A right click offers one menu item, handled by ShowGridMenuItem_Click.
        /// </summary>
        private void MainGrid_MouseClick(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                var contextMenu = new ContextMenu();
                var menuItem = new MenuItem(Localizer.LookupTranslation(StringTable.Resolve(5135), false));
                menuItem.Click += ShowGridMenuItem_Click;
                var index = contextMenu.MenuItems.Add(menuItem);
                var dataGridView = (DataGridView) sender;
                contextMenu.Show(dataGridView, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Opens a copy of the grid's table in a separate DataGridForm, so edits there do not reach
        /// this session.
        /// </summary>
        private void ShowGridMenuItem_Click(object sender, EventArgs e) {
            var table = (DataTable) MainGrid.DataSource;
            var gridForm = new DataGridForm(table.Copy());
            var dataGridView = gridForm.GetGridView();
            GridColumnLayout2.ConfigureColumnsFormatted(ref dataGridView, true, false);
            gridForm.Show();
        }

        /// <summary>
        /// Builds the table handed to the editors and saved on close. It is a copy of sourceTable
        /// with an extra column, sorted by the resource sort expression; each row gets the value of
        /// the first weight grid row whose key column matches after trimming, or 0 when none does.
        /// An empty source returns the plain copy without the extra column, and matching is a
        /// nested scan of rows times readings.
        /// </summary>
        private DataTable BuildResultTable() {
            var dataTable = sourceTable.Copy();
            if (sourceTable.Rows.Count > 0) {
                var dataColumn = dataTable.Columns.Add(StringTable.Resolve(15648));
                var defaultView = dataTable.DefaultView;
                defaultView.Sort = StringTable.Resolve(15681);
                // ToTable materialises the sorted order, so the row indexes below follow the sort,
                // not sourceTable.
                dataTable = defaultView.ToTable();
                var dataTable2 = (DataTable) weightGrid.DataSource;
                var num = 0;
                while (num < dataTable.Rows.Count) {
                    var flag = false;
                    var num2 = 0;
                    while (num2 < dataTable2.Rows.Count) {
                        if (dataTable.Rows[num][AppState.DefaultPage].ToString().Trim() ==
                            dataTable2.Rows[num2][AppState.DefaultPage].ToString().Trim()) {
                            dataTable.Rows[num][StringTable.Resolve(15648)] = dataTable2.Rows[num2][StringTable.Resolve(1213)];
                            flag = true;
                            break;
                        }

                        num2++;
                    }

                    if (!flag) {
                        dataTable.Rows[num][StringTable.Resolve(15648)] = 0;
                    }

                    num++;
                }
            }

            return dataTable;
        }

        /// <summary>
        /// Hands the session result on; ignored while the button is hidden (the J key also lands
        /// here) or when the access check fails. With an estimate and an existing current page, the
        /// estimate is re-initialised from the result table, its first item is re-added with this
        /// form's page, owner and volume, and the estimate is saved. Otherwise, including an
        /// estimate without a current page, the editor chosen by AppSettings.IsActivated is shown
        /// modally.
        /// </summary>
        private void ReloadButton_Click(object sender = null, EventArgs e = null) {
            if (!ReloadButton.Visible) {
                return;
            }

            if (!LoginForm2.RequireAccess(OptionKind.Option9, true)) {
                return;
            }

            var remarks = "";
            if (pageInfo != null) {
                remarks = pageInfo.Description;
            }

            var dataTable = BuildResultTable();

            var status = PageStatus.Archived;
            if (useDeletedStatus) {
                status = PageStatus.Deleted;
            }

            if (estimate != null) {
                if (AppState.CurrentPageExists()) {
                    if (estimate.Items.Count <= 0) {
                        return;
                    }

                    // The first item is read before SaveItems and Initialize, and its values are
                    // then reused for AddItem.
                    var firstFormula = estimate.Items[0];
                    estimate.SaveItems();
                    estimate.Initialize(LoginForm2.CurrentUser,
                        dataTable);
                    var addedFormula = estimate.AddItem(firstFormula.Source,
                        firstFormula.Code, pageRecord,
                        firstFormula.Brand, ownerName, volume,
                        firstFormula.Description, "", false);
                    estimate.ReloadItems();
                    var flag = estimate.MarkAsSaved();
                    return;
                }
            }

            var appSettings = new AppSettings();

            if (appSettings.IsActivated()) {
                var c = new ScaleJobEditor(ownerName, dataTable, status, false, CurrentUser,
                    volume, remarks, pageRecord, gateway, string.Empty,
                    statusView.isMatched);
                c.ShowDialog();
                return;
            }

            var c2 = new EntryEditorForm(ownerName, dataTable, status, false, CurrentUser,
                volume, remarks, pageRecord, statusView.isMatched);
            c2.ShowDialog();
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these shortcuts reach the form even while a
        /// child control such as the offline weight box has focus. The Hold, Next, Reload, Start
        /// and Stop handlers each check their own button state.
        /// </summary>
        private void SessionForm_KeyDown(object sender, KeyEventArgs e) {
            switch (e.KeyCode) {
            case Keys.Return:
                HoldButton_Click();
                break;
            case Keys.I:
                NextButton_Click();
                break;
            case Keys.J:
                ReloadButton_Click();
                break;
            case Keys.S:
                StartRun();
                break;
            case Keys.T:
                StopButton_Click();
                break;
            case Keys.C:
                HoldButton_Click();
                break;
            case Keys.X:
                Close();
                break;
            }
        }

        private void StopButton_Click(object sender = null, EventArgs e = null) {
            isProcessing = false;
            if (!stopButton.Enabled) {
                return;
            }

            StopRun();
        }

        /// <summary>
        /// Resets the device through the model, stops both timers, disables Hold and Next, returns
        /// step to 1 and re-enables Start. Users with full access get the reload button. A viewer
        /// with an unsaved estimate also closes the form here, and because isStopped is already
        /// set, the closing handler does not call StopRun again.
        /// </summary>
        private void StopRun(bool showMessage = true) {
            isStopped = true;
            foreach (DataGridViewRow dataGridViewRow in MainGrid.Rows) {
                dataGridViewRow.DefaultCellStyle.Font = MainGrid.DefaultCellStyle.Font;
            }

            model.ResetDevice();
            model.InitializeDevice();
            var flag = model.WaitForDevice();
            SampleTimer.Stop();
            SampleTimer.Enabled = false;
            readTimer.Stop();
            HoldButton.Enabled = false;
            NextButton.Enabled = false;
            step = 1;
            if (showMessage) {
                statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(15702), false);
            }

            startButton.Enabled = true;
            actualLabel.Visible = false;
            estimateCountLabel.Visible = false;
            stopButton.Enabled = false;
            ValueLabel.Visible = false;
            weightDifference = 0.0;
            if (AppState.IsFullyUnrestricted()) {
                ReloadButton.Visible = true;
                ReloadButton.Enabled = true;
                ReloadButton.BackgroundImage =
                    (Image) ResourceCache.LoadBitmap(StringTable.Resolve(9590), false, false);
                new ToolTip().SetToolTip(ReloadButton, Localizer.LookupTranslation(StringTable.Resolve(15753), false));
                if (AppState.IsViewerUser() && estimate != null &&
                    !estimate.IsSaved) {
                    Close();
                }
            }
        }

        /// <summary>
        /// For a viewer with an estimate that has items: the result table is stored into the first
        /// item as archived, the estimate is saved and printed, a background sync starts with the
        /// current login, other forms refresh, and the next job is shown. Both paths stop a run
        /// that is still going.
        /// </summary>
        private void SessionForm_FormClosing(object sender, FormClosingEventArgs e) {
            if (estimate != null && AppState.IsViewerUser() &&
                estimate.HasItems()) {
                estimate.Items[0].LoadRaws(BuildResultTable(),
                    PageStatus.Archived);

                estimate.RecordChange();
                var flag = estimate.MarkAsSaved();
                estimate.PrintRecord(0);
                JobImporter.StartSyncThread(Program.SecondaryFlags,
                    LoginForm2.CurrentUser.USERNAME,
                    LoginForm2.CurrentUser.Password, estimate);
                MainForm2.RefreshAllForms();
                if (!isStopped) {
                    StopRun();
                }

                Program.Session.ShowNextJob();
                return;
            }

            if (!isStopped) {
                StopRun();
            }
        }

        private void SessionForm_FormClosed(object sender, FormClosedEventArgs e) {
            SampleTimer.Stop();
        }

        private void ReportButton_Click(object sender, EventArgs e) {
            Program.Session.ExportReport();
            MessageBox.Show(StringTable.Resolve(15798), StringTable.Resolve(15899), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void SessionForm_Load(object sender, EventArgs e) {
        }

        private void AllDataButton_Click(object sender, EventArgs e) {
            model.ConnectSelectedPort();
        }

        /// <summary>
        /// Runs on the UI thread through Invoke. Null input leaves isPolling clear. Otherwise two
        /// of the recognised strings press Hold and two others press Next, each only while that
        /// button is enabled.
        /// </summary>
        private void HandleDeviceInput() {
            var input = model.GetDeviceInfo();
            if (input == null) {
                return;
            }

            isPolling = true;
            if (input == StringTable.Resolve(16873) || input == StringTable.Resolve(16880)) {
                if (!HoldButton.Enabled) {
                    return;
                }

                HoldButton_Click();
                return;
            }

            if (input == StringTable.Resolve(16887) || input == StringTable.Resolve(16894)) {
                if (NextButton.Enabled) {
                    NextButton_Click();
                }
            }
        }

        /// <summary>
        /// Of Start, Stop, Hold, Next and Reload, only Start begins enabled. The value,
        /// current-item and offline input controls start hidden until the session code shows them.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            var dataGridViewCellStyle = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new DataGridViewCellStyle();
            var dataGridViewCellStyle4 = new DataGridViewCellStyle();
            var dataGridViewCellStyle5 = new DataGridViewCellStyle();
            var dataGridViewCellStyle6 = new DataGridViewCellStyle();
            var dataGridViewCellStyle7 = new DataGridViewCellStyle();
            var dataGridViewCellStyle8 = new DataGridViewCellStyle();
            var dataGridViewCellStyle9 = new DataGridViewCellStyle();
            var dataGridViewCellStyle10 = new DataGridViewCellStyle();
            var dataGridViewCellStyle11 = new DataGridViewCellStyle();
            var dataGridViewCellStyle12 = new DataGridViewCellStyle();
            portComboBox = new ComboBox();
            statusLabel = new Label();
            initButton = new Button();
            MainGrid = new DataGridView();
            summaryGrid = new DataGridView();
            estimateLabel = new Label();
            actualLabel = new Label();
            estimateCountLabel = new Label();
            startButton = new Button();
            stopButton = new Button();
            readTimer = new Timer(components);
            HoldButton = new Button();
            weightGrid = new DataGridView();
            toleranceLabel = new Label();
            machineLabel = new Label();
            CurrentLabel = new Label();
            ValueLabel = new Label();
            NextButton = new Button();
            ReloadButton = new Button();
            reportButton = new Button();
            allDataButton = new Button();
            externalWeightTextBox = new TextBox();
            externalLabel = new Label();
            ((ISupportInitialize) MainGrid).BeginInit();
            ((ISupportInitialize) summaryGrid).BeginInit();
            ((ISupportInitialize) weightGrid).BeginInit();
            SuspendLayout();
            portComboBox.FormattingEnabled = true;
            portComboBox.Location = new Point(12, 42);
            portComboBox.Margin = new Padding(4, 4, 4, 4);
            portComboBox.Name = StringTable.Resolve(15908);
            portComboBox.Size = new Size(222, 24);
            portComboBox.TabIndex = 0;
            portComboBox.SelectedIndexChanged += PortComboBox_SelectedIndexChanged;
            statusLabel.AutoSize = true;
            statusLabel.Font = new Font(StringTable.Resolve(335), 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            statusLabel.ForeColor = Color.DarkRed;
            statusLabel.Location = new Point(332, 14);
            statusLabel.Margin = new Padding(4, 0, 4, 0);
            statusLabel.Name = StringTable.Resolve(11933);
            statusLabel.Size = new Size(398, 23);
            statusLabel.TabIndex = 4;
            statusLabel.Text = StringTable.Resolve(15931);
            initButton.Cursor = Cursors.Hand;
            initButton.Font = new Font(StringTable.Resolve(335), 9.75f);
            initButton.Location = new Point(588, 234);
            initButton.Margin = new Padding(4, 4, 4, 4);
            initButton.Name = StringTable.Resolve(16022);
            initButton.Size = new Size(121, 62);
            initButton.TabIndex = 5;
            initButton.Text = StringTable.Resolve(16037);
            initButton.UseVisualStyleBackColor = true;
            initButton.Visible = false;
            initButton.Click += InitButton_Click;
            MainGrid.AllowUserToAddRows = false;
            MainGrid.AllowUserToDeleteRows = false;
            MainGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle.BackColor = Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle.ForeColor = Color.Black;
            dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
            MainGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
            MainGrid.BorderStyle = BorderStyle.None;
            MainGrid.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            MainGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.ControlDarkDark;
            dataGridViewCellStyle2.Font = new Font(StringTable.Resolve(335), 11f);
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            MainGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            MainGrid.ColumnHeadersHeight = 40;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.ControlLightLight;
            dataGridViewCellStyle3.Font = new Font(StringTable.Resolve(335), 11f);
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            MainGrid.DefaultCellStyle = dataGridViewCellStyle3;
            MainGrid.EnableHeadersVisualStyles = false;
            MainGrid.Location = new Point(16, 328);
            MainGrid.Margin = new Padding(4, 4, 4, 4);
            MainGrid.Name = StringTable.Resolve(16088);
            MainGrid.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font(StringTable.Resolve(335), 9f);
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            MainGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            MainGrid.RowHeadersVisible = false;
            MainGrid.ScrollBars = ScrollBars.Vertical;
            MainGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MainGrid.Size = new Size(742, 340);
            MainGrid.TabIndex = 6;
            MainGrid.MouseClick += MainGrid_MouseClick;
            summaryGrid.AllowUserToAddRows = false;
            summaryGrid.AllowUserToDeleteRows = false;
            summaryGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle5.ForeColor = Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            summaryGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            summaryGrid.BorderStyle = BorderStyle.None;
            summaryGrid.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            summaryGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.ControlDarkDark;
            dataGridViewCellStyle6.Font = new Font(StringTable.Resolve(335), 9.75f);
            dataGridViewCellStyle6.ForeColor = Color.White;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            summaryGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            summaryGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = SystemColors.ControlLightLight;
            dataGridViewCellStyle7.Font = new Font(StringTable.Resolve(335), 8f);
            dataGridViewCellStyle7.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.False;
            summaryGrid.DefaultCellStyle = dataGridViewCellStyle7;
            summaryGrid.EnableHeadersVisualStyles = false;
            summaryGrid.Location = new Point(871, 328);
            summaryGrid.Margin = new Padding(4, 4, 4, 4);
            summaryGrid.MultiSelect = false;
            summaryGrid.Name = StringTable.Resolve(16115);
            summaryGrid.ReadOnly = true;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = SystemColors.Control;
            dataGridViewCellStyle8.Font = new Font(StringTable.Resolve(335), 9f);
            dataGridViewCellStyle8.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.True;
            summaryGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            summaryGrid.RowHeadersVisible = false;
            summaryGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            summaryGrid.Size = new Size(64, 340);
            summaryGrid.TabIndex = 9;
            summaryGrid.Visible = false;
            estimateLabel.AutoSize = true;
            estimateLabel.Font = new Font(StringTable.Resolve(335), 9.75f);
            estimateLabel.Location = new Point(841, 304);
            estimateLabel.Margin = new Padding(4, 0, 4, 0);
            estimateLabel.Name = StringTable.Resolve(2009);
            estimateLabel.Size = new Size(124, 21);
            estimateLabel.TabIndex = 11;
            estimateLabel.Text = StringTable.Resolve(16152);
            estimateLabel.Visible = false;
            actualLabel.AutoSize = true;
            actualLabel.Font = new Font(StringTable.Resolve(335), 9.75f);
            actualLabel.Location = new Point(620, 106);
            actualLabel.Margin = new Padding(4, 0, 4, 0);
            actualLabel.Name = StringTable.Resolve(3927);
            actualLabel.Size = new Size(94, 21);
            actualLabel.TabIndex = 12;
            actualLabel.Text = StringTable.Resolve(14333);
            actualLabel.Visible = false;
            estimateCountLabel.AutoSize = true;
            estimateCountLabel.Font = new Font(StringTable.Resolve(335), 9.75f);
            estimateCountLabel.Location = new Point(356, 108);
            estimateCountLabel.Margin = new Padding(4, 0, 4, 0);
            estimateCountLabel.Name = StringTable.Resolve(16181);
            estimateCountLabel.Size = new Size(94, 21);
            estimateCountLabel.TabIndex = 13;
            estimateCountLabel.Text = StringTable.Resolve(14352);
            estimateCountLabel.Visible = false;
            startButton.Cursor = Cursors.Hand;
            startButton.Font = new Font(StringTable.Resolve(335), 9.75f);
            startButton.Location = new Point(12, 84);
            startButton.Margin = new Padding(4, 4, 4, 4);
            startButton.Name = StringTable.Resolve(16208);
            startButton.Size = new Size(85, 79);
            startButton.TabIndex = 1;
            startButton.Text = StringTable.Resolve(16227);
            startButton.UseVisualStyleBackColor = true;
            startButton.Click += StartRun;
            stopButton.Cursor = Cursors.Hand;
            stopButton.Enabled = false;
            stopButton.Font = new Font(StringTable.Resolve(335), 9.75f);
            stopButton.Location = new Point(145, 84);
            stopButton.Margin = new Padding(4, 4, 4, 4);
            stopButton.Name = StringTable.Resolve(16258);
            stopButton.Size = new Size(85, 79);
            stopButton.TabIndex = 2;
            stopButton.Text = StringTable.Resolve(16275);
            stopButton.UseVisualStyleBackColor = true;
            stopButton.Click += StopButton_Click;
            readTimer.Tick += ReadTimer_Tick;
            HoldButton.Cursor = Cursors.Hand;
            HoldButton.Enabled = false;
            HoldButton.Font = new Font(StringTable.Resolve(335), 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            HoldButton.Location = new Point(792, 162);
            HoldButton.Margin = new Padding(4, 4, 4, 4);
            HoldButton.Name = StringTable.Resolve(16284);
            HoldButton.Size = new Size(161, 48);
            HoldButton.TabIndex = 4;
            HoldButton.Text = StringTable.Resolve(16307);
            HoldButton.UseVisualStyleBackColor = true;
            HoldButton.Click += HoldButton_Click;
            weightGrid.AllowUserToAddRows = false;
            weightGrid.AllowUserToDeleteRows = false;
            weightGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle9.BackColor = Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle9.ForeColor = Color.Black;
            dataGridViewCellStyle9.SelectionBackColor = SystemColors.Highlight;
            weightGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle9;
            weightGrid.BorderStyle = BorderStyle.None;
            weightGrid.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            weightGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = SystemColors.ControlDarkDark;
            dataGridViewCellStyle10.Font = new Font(StringTable.Resolve(335), 11f);
            dataGridViewCellStyle10.ForeColor = Color.White;
            dataGridViewCellStyle10.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = DataGridViewTriState.True;
            weightGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            weightGrid.ColumnHeadersHeight = 40;
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = SystemColors.ControlLightLight;
            dataGridViewCellStyle11.Font = new Font(StringTable.Resolve(335), 11f);
            dataGridViewCellStyle11.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = DataGridViewTriState.False;
            weightGrid.DefaultCellStyle = dataGridViewCellStyle11;
            weightGrid.EnableHeadersVisualStyles = false;
            weightGrid.Location = new Point(788, 328);
            weightGrid.Margin = new Padding(4, 4, 4, 4);
            weightGrid.Name = StringTable.Resolve(16324);
            weightGrid.ReadOnly = true;
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = SystemColors.Control;
            dataGridViewCellStyle12.Font = new Font(StringTable.Resolve(335), 9f);
            dataGridViewCellStyle12.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = DataGridViewTriState.True;
            weightGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
            weightGrid.RowHeadersVisible = false;
            weightGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            weightGrid.Size = new Size(168, 340);
            weightGrid.TabIndex = 19;
            toleranceLabel.AutoSize = true;
            toleranceLabel.Font = new Font(StringTable.Resolve(335), 9.75f);
            toleranceLabel.Location = new Point(784, 304);
            toleranceLabel.Margin = new Padding(4, 0, 4, 0);
            toleranceLabel.Name = StringTable.Resolve(16357);
            toleranceLabel.Size = new Size(127, 21);
            toleranceLabel.TabIndex = 20;
            toleranceLabel.Text = StringTable.Resolve(16390);
            machineLabel.AutoSize = true;
            machineLabel.Font = new Font(StringTable.Resolve(335), 9.75f);
            machineLabel.ForeColor = Color.DarkRed;
            machineLabel.Location = new Point(12, 11);
            machineLabel.Margin = new Padding(4, 0, 4, 0);
            machineLabel.Name = StringTable.Resolve(16419);
            machineLabel.Size = new Size(139, 21);
            machineLabel.TabIndex = 21;
            machineLabel.Text = StringTable.Resolve(16448);
            CurrentLabel.AutoSize = true;
            CurrentLabel.Font = new Font(StringTable.Resolve(335), 36f, FontStyle.Regular, GraphicsUnit.Point, 0);
            CurrentLabel.Location = new Point(318, 55);
            CurrentLabel.Margin = new Padding(4, 0, 4, 0);
            CurrentLabel.Name = StringTable.Resolve(16479);
            CurrentLabel.Size = new Size(183, 72);
            CurrentLabel.TabIndex = 22;
            CurrentLabel.Text = StringTable.Resolve(16496);
            CurrentLabel.Visible = false;
            ValueLabel.AutoSize = true;
            ValueLabel.Font = new Font(StringTable.Resolve(335), 36f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ValueLabel.Location = new Point(588, 55);
            ValueLabel.Margin = new Padding(4, 0, 4, 0);
            ValueLabel.Name = StringTable.Resolve(16505);
            ValueLabel.Size = new Size(142, 72);
            ValueLabel.TabIndex = 23;
            ValueLabel.Text = StringTable.Resolve(16520);
            ValueLabel.Visible = false;
            NextButton.Cursor = Cursors.Hand;
            NextButton.Enabled = false;
            NextButton.Font = new Font(StringTable.Resolve(335), 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            NextButton.Location = new Point(588, 162);
            NextButton.Margin = new Padding(4, 4, 4, 4);
            NextButton.Name = StringTable.Resolve(16527);
            NextButton.Size = new Size(161, 48);
            NextButton.TabIndex = 3;
            NextButton.Text = StringTable.Resolve(16548);
            NextButton.UseVisualStyleBackColor = true;
            NextButton.Click += NextButton_Click;
            ReloadButton.Cursor = Cursors.Hand;
            ReloadButton.Enabled = false;
            ReloadButton.Font = new Font(StringTable.Resolve(335), 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ReloadButton.Location = new Point(16, 196);
            ReloadButton.Margin = new Padding(4, 4, 4, 4);
            ReloadButton.Name = StringTable.Resolve(16561);
            ReloadButton.Size = new Size(85, 80);
            ReloadButton.TabIndex = 5;
            ReloadButton.Text = StringTable.Resolve(16594);
            ReloadButton.UseVisualStyleBackColor = true;
            ReloadButton.Visible = false;
            ReloadButton.Click += ReloadButton_Click;
            reportButton.Cursor = Cursors.Hand;
            reportButton.Font = new Font(StringTable.Resolve(335), 9.75f);
            reportButton.Location = new Point(145, 196);
            reportButton.Margin = new Padding(4, 4, 4, 4);
            reportButton.Name = StringTable.Resolve(16619);
            reportButton.Size = new Size(85, 79);
            reportButton.TabIndex = 24;
            reportButton.Text = StringTable.Resolve(16650);
            reportButton.UseVisualStyleBackColor = true;
            reportButton.Click += ReportButton_Click;
            allDataButton.Cursor = Cursors.Hand;
            allDataButton.Font = new Font(StringTable.Resolve(335), 9.75f);
            allDataButton.Location = new Point(265, 199);
            allDataButton.Margin = new Padding(4, 4, 4, 4);
            allDataButton.Name = StringTable.Resolve(16673);
            allDataButton.Size = new Size(119, 79);
            allDataButton.TabIndex = 25;
            allDataButton.Text = StringTable.Resolve(16712);
            allDataButton.UseVisualStyleBackColor = true;
            allDataButton.Visible = false;
            allDataButton.Click += AllDataButton_Click;
            externalWeightTextBox.Font = new Font(StringTable.Resolve(335), 9f);
            externalWeightTextBox.Location = new Point(788, 258);
            externalWeightTextBox.Name = StringTable.Resolve(16749);
            externalWeightTextBox.Size = new Size(161, 26);
            externalWeightTextBox.TabIndex = 26;
            externalWeightTextBox.Text = StringTable.Resolve(16790);
            externalWeightTextBox.TextAlign = HorizontalAlignment.Center;
            externalWeightTextBox.Visible = false;
            externalLabel.Font = new Font(StringTable.Resolve(335), 9.75f);
            externalLabel.Location = new Point(788, 234);
            externalLabel.Margin = new Padding(0);
            externalLabel.Name = StringTable.Resolve(16795);
            externalLabel.Size = new Size(161, 21);
            externalLabel.TabIndex = 27;
            externalLabel.Text = StringTable.Resolve(16836);
            externalLabel.TextAlign = ContentAlignment.MiddleCenter;
            externalLabel.Visible = false;
            AutoScaleDimensions = new SizeF(120f, 120f);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            ClientSize = new Size(971, 692);
            Controls.Add(externalLabel);
            Controls.Add(externalWeightTextBox);
            Controls.Add(allDataButton);
            Controls.Add(reportButton);
            Controls.Add(ReloadButton);
            Controls.Add(NextButton);
            Controls.Add(ValueLabel);
            Controls.Add(CurrentLabel);
            Controls.Add(machineLabel);
            Controls.Add(toleranceLabel);
            Controls.Add(weightGrid);
            Controls.Add(HoldButton);
            Controls.Add(stopButton);
            Controls.Add(startButton);
            Controls.Add(estimateCountLabel);
            Controls.Add(actualLabel);
            Controls.Add(estimateLabel);
            Controls.Add(summaryGrid);
            Controls.Add(MainGrid);
            Controls.Add(initButton);
            Controls.Add(statusLabel);
            Controls.Add(portComboBox);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            Margin = new Padding(4, 4, 4, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.Resolve(14530);
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = StringTable.Resolve(14530);
            FormClosing += SessionForm_FormClosing;
            FormClosed += SessionForm_FormClosed;
            Load += SessionForm_Load;
            KeyDown += SessionForm_KeyDown;
            ((ISupportInitialize) MainGrid).EndInit();
            ((ISupportInitialize) summaryGrid).EndInit();
            ((ISupportInitialize) weightGrid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Shows the scan table; its row order must match scanTable, because MoveToStep selects
        /// MainGrid.Rows[rowIndex].
        /// </summary>
        internal DataGridView MainGrid;

        internal Button ReloadButton;

        internal Label ValueLabel;

        internal Label CurrentLabel;

        internal Button NextButton;

        internal Button HoldButton;

        private ComboBox portComboBox;

        private Label statusLabel;

        private Button initButton;

        private DataGridView summaryGrid;

        private Label estimateLabel;

        private Label actualLabel;

        private Label estimateCountLabel;

        private Button startButton;

        private Button stopButton;

        /// <summary>
        /// Windows Forms timer, so Tick runs on the UI thread. No interval is set, so it uses the
        /// default; it is started in StartRun and stopped in StopRun.
        /// </summary>
        private Timer readTimer;

        /// <summary>
        /// Holds the recorded readings; BuildResultTable matches its rows to the source rows by key
        /// column.
        /// </summary>
        private DataGridView weightGrid;

        private Label toleranceLabel;

        private Label machineLabel;

        private Button reportButton;

        private Button allDataButton;

        /// <summary>
        /// Manual reading input, shown only in offline mode; MoveToStep pre-fills it with the row's
        /// remaining target.
        /// </summary>
        private TextBox externalWeightTextBox;

        private Label externalLabel;
    }
}
