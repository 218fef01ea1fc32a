/*
 * Runs a measurement dialog that has two modes. The constructor fills the serial-port list,
 * translates the labels and, when MeasurementController reports hardware mode or the Custom device
 * model, switches to a job/angle layout. In that mode the first measure click fills the job and
 * angle boxes and a later click measures with the chosen pair. Otherwise the chosen port goes to
 * controller.StartSpectrumMeasurement, with ParseMeasurementText and DisplayMeasurements as
 * callbacks. Both callbacks rebuild the shared spectralValueList and call FillGrid, crossing to
 * the UI thread when needed. The connect button passes that list to RunMeasurement, which builds a
 * ColorDifferenceReport on a worker thread and opens the detail form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using RallaFen.Model.COM.Spectro;
using RallaFen.Utils.IO.COM;
using RallaFen.Utils.Spectro.LAB;
using RallaFen.View.Spectro;

namespace App
{
    internal partial class MeasureForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rows of three or more values shown in the grid. The key-file load in MeasureForm_Load,
        /// DisplayMeasurements and ParseMeasurementText replace it. btnConnect_Click and
        /// RunMeasurement read it. It stays null until one of those fills it, and btnConnect_Click
        /// checks for that.
        /// </summary>
        private List<List<double>> spectralValueList;
        private MainForm5 startForm;
        /// <summary>
        /// Aborted in MeasureForm_FormClosing when it is not null.
        /// </summary>
        private Thread measureThread;
        /// <summary>
        /// RunMeasurement sets this to true just before testing it, so every call to RunMeasurement
        /// creates a new ProgressWindow.
        /// </summary>
        private bool measurementStarted;
        /// <summary>
        /// Shared by combo population, measuring, status messages and disconnecting. The
        /// constructor replaces this initializer with another new instance.
        /// </summary>
        private MeasurementController controller = new MeasurementController();
        /// <summary>
        /// Modal window shown while the report worker runs. RunMeasurement sets it to null after a
        /// successful run, and the next run creates a new one.
        /// </summary>
        private ProgressWindow progressWindow = new ProgressWindow();

        #region Constructor and Form Load
        internal MeasureForm(MainForm5 startForm = null)
        {
            controller = new MeasurementController();
            // The product key is copied now. MeasureForm_Load may change LicenseManager.ProductKey
            // later, and that change does not reach this Prompt.
            controller.Prompt = LicenseManager.ProductKey;
            WindowManager.listForm = this;
            this.startForm = startForm;
            // Every control used below is created here, so nothing may touch the controls before
            // this call.
            InitializeComponent();
            if (STR_TopazDisplay.Rows.Count > 0)
            {
                STR_TopazDisplay.Rows.Clear();
            }
            COMPorts comPorts = new COMPorts();
            string[] cpoport = comPorts.getCOMPorts();
            // Reading stops at the first null entry, so any ports after a null slot are never
            // listed.
            for (int i = 0; i < cpoport.Length; i++)
            {
                if (cpoport[i] == null) break;
                COMPortSelect.Items.Add(cpoport[i]);
            }
            // Pre-selects the port stored in LicenseManager.StatusText when that text is not
            // empty.
            if (LicenseManager.StatusText != "")
            {
                COMPortSelect.SelectedItem = LicenseManager.StatusText;
            }
            // If no port ended up selected, the index is forced to -1. measureButton_Click tests
            // for -1 to require a port in port mode.
            if (COMPortSelect.SelectedItem == null)
            {
                COMPortSelect.SelectedIndex = -1;
            }

            statusLabel.Text = StringTable.Resolve(11954);
            // The measure button shows only the image set below, so its text is cleared.
            measureButton.Text = "";

            // The designer text is replaced with translated text after InitializeComponent has
            // created the controls.
            btnConnect.Text = Localizer.LookupTranslation(StringTable.Resolve(12275), false);
            this.Text = Localizer.LookupTranslation(StringTable.Resolve(12262), false);
            titleLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(12300), false);
            deviceLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(12430), false);
            instrumentLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(12517), false);
            illuminantLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(12582), false);

            FilterMode.PopulateComboBox(cmbSpectroModel);
            // Index 0 needs PopulateComboBox to have added at least one entry. RunMeasurement
            // later reads this selection to build the FilterMode.
            cmbSpectroModel.SelectedIndex = 0;
            logoPictureBox.Image = (Image)AppState.GetCachedImage(StringTable.Resolve(12645));
            measureButton.Image = (Image)AppState.GetCachedImage(StringTable.Resolve(12672));

            // The chained assignment gives the grid and the form the same cached color.
            STR_TopazDisplay.BackgroundColor = this.BackColor = AppState.GetCachedColor(StringTable.Resolve(1041));
            // Job/angle mode. An open LightToolBox is disposed when the check returns true. The
            // port box is hidden, the warning label is shown, and the job and angle captions are
            // set.
            if (MeasurementController.IsHardwareMode() || MeasurementController.GetDeviceModel() == OptionKind2.Custom)
            {
                if (MeasurementController.Backend.CHK_LightToolBox(""))
                {
                    MeasurementController.Backend.Dispose_LightToolBox();
                }
                warningLabel.Visible = true;
                deviceLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(12709), false);
                COMPortSelect.Visible = false;
                measureLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(10406), false);
                lblJobSelect.Text = Localizer.LookupTranslation(StringTable.Resolve(12832), false);
                lblAngleSelect.Text = Localizer.LookupTranslation(StringTable.Resolve(12875), false);
            }
            else
            {
                warningLabel.Visible = false;
                measureLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(10361), false);
            }
            deviceLabel.TextAlign = ContentAlignment.MiddleLeft;

            // With a license file, the logo image is removed. The chained assignments give
            // statusLabel, warningLabel, instrumentLabel, titleLabel and deviceLabel one shared
            // color.
            if (AppState.HasLicenseFile())
            {
                logoPictureBox.Image = null;
                logoPictureBox.BackColor = ResourceCache.GetColor(StringTable.Resolve(12920));

                Label l1 = titleLabel;
                Label l2 = deviceLabel;
                Label l3 = instrumentLabel;
                Color cl;
                statusLabel.BackColor = cl = warningLabel.BackColor = ResourceCache.GetColor(StringTable.Resolve(12995));
                l3.BackColor = cl;
                l1.BackColor = l2.BackColor = cl;
            }

            // Styling runs last, so it overrides the colors and texts set above.
            ButtonStyling.ApplyFlatStyle(measureButton, false);
            IntroWindowActions.ApplyStyleOverrides(this);
        }

        /// <summary>
        /// When a second key file exists, the product key is switched to Custom and the connect
        /// panel is shown. Stored records are loaded into spectralValueList and the grid. Each
        /// record needs at least three values, and row n takes its name from jobIDs[n]. For
        /// example, two records need at least two names.
        /// </summary>
        private void MeasureForm_Load(object sender, EventArgs e)
        {
            if (DesktopKeyFiles.HasSecondKeyFile())
            {
                LicenseManager.ProductKey = OptionKind2.Custom.ToString();
                btnConnect.Visible = true;
                pnlConnect.Visible = true;
                spectralValueList = DesktopKeyFiles.LoadKeyRecords();

                int rowIndex = 0;
                string[] jobIDs = DesktopKeyFiles.LoadKeyNames();
                foreach (List<double> values in spectralValueList)
                {
                    STR_TopazDisplay.Rows.Add();
                    STR_TopazDisplay.Rows[rowIndex].Cells[0].Value = values[0];
                    STR_TopazDisplay.Rows[rowIndex].Cells[1].Value = values[1];
                    STR_TopazDisplay.Rows[rowIndex].Cells[2].Value = values[2];
                    STR_TopazDisplay.Rows[rowIndex].Cells[3].Value = jobIDs[rowIndex];
                    rowIndex++;
                }

                STR_TopazDisplay.Visible = true;
            }
        }
        #endregion

        #region Handle Measure button
        private void measureButton_Click(object sender, EventArgs e)
        {
            // In demo mode the angle box is hidden. Every angle check below also requires
            // cmbAngle.Visible, so demo mode never needs an angle.
            if (MeasurementController.IsDemoMode())
            {
                cmbAngle.Visible = false;
            }
            // Old results and the connect panel stay hidden until a callback shows them again.
            STR_TopazDisplay.Visible = false;
            pnlConnect.Visible = false;
            statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(10192), false);
            // The controller writes its progress messages into this label.
            controller.StatusLabel = statusLabel;

            // With no port selected, only hardware or demo mode may go on. Any other mode shows a
            // message and stops.
            if (COMPortSelect.SelectedIndex == -1)
            {
                if (!MeasurementController.IsHardwareMode() && !MeasurementController.IsDemoMode())
                {
                    MessageBox.Show(StringTable.Resolve(10253));
                    return;
                }
            }

            // port stays empty when nothing is selected. Only the StartSpectrumMeasurement call at
            // the end uses it.
            string port = "";
            if (COMPortSelect.SelectedItem != null)
            {
                port = COMPortSelect.SelectedItem.ToString();
            }

            if (MeasurementController.IsHardwareMode() || MeasurementController.GetDeviceModel() == OptionKind2.Custom)
            {
                // && binds tighter than ||, so this reads as (angle box empty and visible) or job
                // box empty. Such a click only fills the boxes and shows the job panel. Measuring
                // waits for the next click.
                if (cmbAngle.Items.Count == 0 && cmbAngle.Visible || cmbJobName.Items.Count == 0)
                {
                    // If population fails, a status message is shown and the panel stays hidden.
                    if (!controller.PopulateComboBoxes(cmbJobName, cmbAngle))
                    {
                        controller.ShowStatus(Localizer.LookupTranslation(StringTable.Resolve(10288), false));
                        return;
                    }
                    pnlJobName.Visible = true;
                    measureLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(10361), false);
                    return;
                }

                // With no job selected, or a visible angle box with no selection, the click
                // returns without any message.
                if (cmbJobName.SelectedIndex < 0 || cmbAngle.SelectedIndex < 0 && cmbAngle.Visible)
                {
                    return;
                }
                if (cmbAngle.SelectedItem == null && cmbAngle.Visible)
                {
                    return;
                }

                List<List<double>> spectralValue = new List<List<double>>();
                // In demo mode the job box holds TopazJobCustom objects, and their identifier is
                // measured. Otherwise the job text is turned into a code. The angle text must
                // split on spaces into exactly two parts, and the second part is parsed as the
                // angle. For example, "word 3" gives 3.
                if (MeasurementController.IsDemoMode())
                {
                    TopazJobCustom job = (TopazJobCustom)cmbJobName.SelectedItem;
                    spectralValue = controller.Measure(job.identifier);
                }
                else
                {
                    int code = controller.GetCode(cmbJobName.SelectedItem.ToString());
                    string[] angle = cmbAngle.SelectedItem.ToString().Split(' ');
                    if (angle.Length != 2)
                    {
                        return;
                    }
                    // int.Parse throws if the second part of the angle text is not an integer.
                    spectralValue = controller.Measure(code, int.Parse(angle[1]));
                }

                // After a measurement, both boxes are emptied so the next click starts again with
                // population. DataSource is set to null first because WinForms does not allow
                // Items.Clear on a data-bound ComboBox.
                pnlJobName.Visible = false;
                DisplayMeasurements(spectralValue);
                measureLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(10406), false);
                cmbAngle.Items.Clear();
                cmbJobName.DataSource = null;
                cmbJobName.Items.Clear();
                return;
            }

            // Port mode: the controller gets the port plus a text-parsing callback and a
            // list-display callback.
            controller.StartSpectrumMeasurement(port, ParseMeasurementText, DisplayMeasurements);
        }
        #endregion

        #region Display measurement data
        /// <summary>
        /// Shows a fixed status message, ignores its argument and returns an empty string.
        /// </summary>
        internal string ReportError(string spectralValue)
        {
            controller.ShowStatus(StringTable.Resolve(10465));
            return "";
        }

        /// <summary>
        /// Clears the grid and shows it. Each incoming value is copied into a new
        /// spectralValueList, and the rows are labeled with the backend's wavelength list. The
        /// result is always null.
        /// </summary>
        internal string DisplayMeasurements(List<List<double>> spectralValue)
        {
            spectralValueList = new List<List<double>>();
            List<int> jobIDs;
            // The grid may only be changed on its own thread, so a call from the measurement
            // thread goes through a synchronous Invoke.
            if (STR_TopazDisplay.InvokeRequired)
            {
                // It's on a different thread, so use Invoke
                MethodInvoker del = delegate
                {
                    STR_TopazDisplay.Rows.Clear();
                    pnlConnect.Visible = true;
                    STR_TopazDisplay.Visible = true;
                };
                STR_TopazDisplay.Invoke(del);
            }
            else
            {
                STR_TopazDisplay.Rows.Clear();
                pnlConnect.Visible = true;
                STR_TopazDisplay.Visible = true;
            }
            // FillGrid gives the label at index n to row n, so this list needs at least as many
            // entries as there are rows.
            jobIDs = MeasurementController.Backend.GetWavelengths();
            foreach (List<double> spectralValue1 in spectralValue)
            {
                List<double> lab = new List<double>();
                foreach (double d in spectralValue1)
                {
                    // Each value is formatted through ParseLocalized and then parsed back. The
                    // stored value therefore keeps only the precision of that format string.
                    lab.Add(double.Parse(NumberUtils.ParseLocalized(d.ToString(), "").ToString(StringTable.Resolve(10492))));
                }
                spectralValueList.Add(lab);
            }

            FillGrid(jobIDs);
            return null;
        }

        /// <summary>
        /// Parses a text reply into rows of three numbers, labeled from a fixed list of five names.
        /// After filling the grid it always shows the same status message, even when no group was
        /// parsed.
        /// </summary>
        internal string ParseMeasurementText(string spectralValue)
        {
            spectralValueList = new List<List<double>>();
            if (STR_TopazDisplay.InvokeRequired)
            {
                MethodInvoker del = delegate
                {
                    STR_TopazDisplay.Rows.Clear();
                    pnlConnect.Visible = true;
                    STR_TopazDisplay.Visible = true;
                };
                STR_TopazDisplay.Invoke(del);
            }
            else
            {
                STR_TopazDisplay.Rows.Clear();
                pnlConnect.Visible = true;
                STR_TopazDisplay.Visible = true;
            }

            List<string> jobIDs = new List<string> { StringTable.Resolve(10503), StringTable.Resolve(10508), StringTable.Resolve(10513), StringTable.Resolve(10518), StringTable.Resolve(10523) };

            int jobID = 0;
            // If the first marker appears but not at the start, the text before it is dropped.
            // With the marker at index 3, Remove(0, 3) cuts the first three characters.
            if (spectralValue.StartsWith(StringTable.Resolve(10530)) == false && spectralValue.IndexOf(StringTable.Resolve(10530)) > -1)
            {
                spectralValue = spectralValue.Remove(0, spectralValue.IndexOf(StringTable.Resolve(10530)));
            }

            // All three markers must be present. Otherwise spectralValueList stays empty and
            // FillGrid adds no rows.
            if (spectralValue.IndexOf(StringTable.Resolve(10530)) > -1)
            {
                if (spectralValue.IndexOf(StringTable.Resolve(10533)) > -1)
                {
                    if (spectralValue.IndexOf(StringTable.Resolve(10536)) > -1)
                    {
                        // Splitting on 'L' removes every 'L' character, so each group is the text
                        // between two of them.
                        string[] sepGroup = spectralValue.Split('L');
                        int counter = 0;
                        for (int jj = 0; jj < sepGroup.Length; jj++)
                        {
                            List<double> lab = new List<double>();
                            string sepV = sepGroup[jj];
                            if (sepV.Length > 0)
                            {
                                if (sepV != StringTable.Resolve(10539))
                                {
                                    // The removals run first and the replacements after, in this
                                    // order. Every pattern goes to Regex.Replace as a regular
                                    // expression, not as literal text.
                                    sepV = Regex.Replace(sepV, StringTable.Resolve(10533), "");
                                    sepV = Regex.Replace(sepV, StringTable.Resolve(10536), "");
                                    sepV = Regex.Replace(sepV, StringTable.Resolve(10544), "");
                                    sepV = Regex.Replace(sepV, StringTable.Resolve(10530), "");
                                    sepV = Regex.Replace(sepV, StringTable.Resolve(10539), "");
                                    sepV = Regex.Replace(sepV, StringTable.Resolve(10547), "");
                                    sepV = Regex.Replace(sepV, StringTable.Resolve(10550), "");
                                    sepV = Regex.Replace(sepV, StringTable.Resolve(10553), StringTable.Resolve(2149));
                                    sepV = Regex.Replace(sepV, StringTable.Resolve(10568), StringTable.Resolve(2149));
                                    sepV = Regex.Replace(sepV, StringTable.Resolve(10581), StringTable.Resolve(2149));
                                    sepV = Regex.Replace(sepV, StringTable.Resolve(10592), StringTable.Resolve(2149));
                                    sepV = Regex.Replace(sepV, StringTable.Resolve(10601), StringTable.Resolve(2149));
                                    sepV = Regex.Replace(sepV, StringTable.Resolve(10608), StringTable.Resolve(2149));

                                    // After trimming, the first three space-separated parts are
                                    // parsed. Repeated spaces would leave empty parts in those
                                    // three slots.
                                    sepV = sepV.TrimEnd().TrimStart();
                                    string[] temp = sepV.Split(' ');

                                    lab.Add(double.Parse(NumberUtils.ParseLocalized(temp[0].Trim(), "").ToString(StringTable.Resolve(10492))));
                                    lab.Add(double.Parse(NumberUtils.ParseLocalized(temp[1].Trim(), "").ToString(StringTable.Resolve(10492))));
                                    lab.Add(double.Parse(NumberUtils.ParseLocalized(temp[2].Trim(), "").ToString(StringTable.Resolve(10492))));
                                    jobID++;
                                    counter++;
                                    spectralValueList.Add(lab);
                                }

                            }

                        }

                    }
                }
            }

            FillGrid(jobIDs);
            controller.ShowStatus(Localizer.LookupTranslation(StringTable.Resolve(10613), false));
            return null;
        }

        /// <summary>
        /// Turns the integer labels into strings and hands them to the string overload.
        /// </summary>
        void FillGrid(List<int> jobIDs)
        {
            List<string> s = new List<string>();
            foreach (int j in jobIDs)
                s.Add(j.ToString());
            FillGrid(s);
        }

        /// <summary>
        /// Each row is added through its own delegate. The captured counter i increases only inside
        /// the delegate. Invoke is synchronous, so each row is finished before the next begins.
        /// Rows[i] is the row just added only if the grid was empty first, which is why both
        /// callers clear it.
        /// </summary>
        void FillGrid(List<string> jobIDs)
        {
            int i = 0;
            foreach (List<double> cat in spectralValueList)
            {
                System.Windows.Forms.MethodInvoker del = delegate
                {
                    int rowID = STR_TopazDisplay.Rows.Add();
                    STR_TopazDisplay.Rows[i].Cells[0].Value = cat[0].ToString(StringTable.Resolve(10492));
                    STR_TopazDisplay.Rows[i].Cells[1].Value = cat[1].ToString(StringTable.Resolve(10492));
                    STR_TopazDisplay.Rows[i].Cells[2].Value = cat[2].ToString(StringTable.Resolve(10492));
                    STR_TopazDisplay.Rows[i].Cells[3].Value = jobIDs[i];
                    i++;
                };

                if (STR_TopazDisplay.InvokeRequired)
                {
                    STR_TopazDisplay.Invoke(del);
                }
                else del.Invoke();

            }
        }
        #endregion

        #region Build report
        /// <summary>
        /// Marks the license as activated. It then needs spectralValueList to be filled before it
        /// runs RunMeasurement.
        /// </summary>
        private void btnConnect_Click(object sender = null, EventArgs e = null)
        {
            LicenseManager.IsActivated = true;
            if (spectralValueList == null)
            {
                statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(10662), false);
                return;
            }
            statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(10721), false);
            // This overwrites the previous text before the UI thread can repaint, so only this
            // text is shown.
            statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(10766), false);
            RunMeasurement(spectralValueList);
        }

        /// <summary>
        /// Builds the report job from the current spectralValueList before angleValues is assigned
        /// to it. From btnConnect_Click these are the same list.
        /// </summary>
        internal void RunMeasurement(List<List<double>> angleValues)
        {
            FilterMode filterMode = FilterMode.Parse(cmbSpectroModel.SelectedItem.ToString().ToUpper());
            ColorDifferenceReport job = new ColorDifferenceReport(spectralValueList, filterMode);
            measurementStarted = true;
            spectralValueList = angleValues;
            if (progressWindow == null || measurementStarted)
            {
                progressWindow = new ProgressWindow();
            }
            progressWindow.Text = Localizer.LookupTranslation(StringTable.Resolve(10805), false);

            LABData labData = new LABData(spectralValueList, AppState.CreatePageModel().GetAngleNumbers());
            // Only data with more than one angle asks ReferenceExporter. One angle leaves the
            // value false.
            bool? useAverage = false;
            if (labData.angles.Count > 1)
            {
                useAverage = ReferenceExporter.Export(labData);
            }

            string[] values = null;
            // If the value is true, answering No sets it to false. A false or null value leads to
            // the second question instead, where No sets it to true. For example, with one angle a
            // No gives true and a Yes leaves false.
            if (useAverage == true)
            {
                if (MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(10838), false), Localizer.LookupTranslation(StringTable.Resolve(10903), false), MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    useAverage = false;
                }
            }
            else if (MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(11002), false), Localizer.LookupTranslation(StringTable.Resolve(11061), false), MessageBoxButtons.YesNo) == DialogResult.No)
            {
                useAverage = true;
            }

            // The report is built on a worker thread while ShowDialog blocks this method. The
            // results are read only after the progress window closes.
            Thread worker = new Thread(delegate()
            {
                job.BuildReport(progressWindow, MeasurementController.GetDeviceModel(), "", useAverage, null, null, "");
            });
            worker.Start();
            progressWindow.ShowDialog();

            // A null or empty Names array means there is no report, so the status is set and the
            // method stops.
            if (job.Names == null)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(11154), false);
                }));
                return;
            }
            if (job.Names.Length == 0)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(11154), false);
                }));
                return;
            }

            // Opens the detail form, gives it the rows and looks up one value per detail-grid row.
            // Row x takes values[x], so values must have at least as many entries as the grid has
            // rows.
            this.Cursor = Cursors.WaitCursor;
            WindowManager.OpenDetailForm(false, true);
            WindowManager.detailForm.dataRows = angleValues;
            values = ReportQuery.GetLookupValues(job, "", useAverage, WindowManager.detailForm.DetailGrid, "");
            if (values.Length == 0)
            {
                statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(11154), false);
                this.Cursor = Cursors.Default;
                return;
            }

            for (int x = 0; x < WindowManager.detailForm.DetailGrid.Rows.Count; x++)
            {
                WindowManager.detailForm.DetailGrid.Rows[x].Cells[StringTable.Resolve(11205)].Value = NumberUtils.ParseLocalized(values[x], StringTable.Resolve(10492));
            }

            // Display moves to the detail form. Because progressWindow is set to null, the next
            // run creates a new one.
            PanelSwitcher.ShowComboPanel();
            this.SendToBack();
            this.Cursor = Cursors.Default;
            WindowManager.ShowDetailForm();
            WindowManager.detailForm.RefreshFilterVisibility();
            progressWindow = null;
            // Selects the first row before calling HandleGridCellActivation with null arguments,
            // so that handler runs for this selection.
            if (WindowManager.detailForm.DetailGrid.Rows.Count > 0)
            {
                WindowManager.detailForm.DetailGrid.Rows[0].Selected = true;
            }
            WindowManager.detailForm.BringToFront();
            WindowManager.detailForm.Focus();
            WindowManager.detailForm.HandleGridCellActivation(null, null);
            WindowManager.detailForm.StartBackgroundWork();
        }
        #endregion

        #region Close form
        /// <summary>
        /// Wired to FormClosed in InitializeComponent. Removing it means removing that wiring too.
        /// </summary>
        private void MeasureForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Disconnects the controller and aborts measureThread if one is set. Then it disconnects
        /// again when the controller is not null.
        /// </summary>
        private void MeasureForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            controller.Disconnect();
            if (measureThread != null)
            {
                measureThread.Abort();
            }
            if (controller != null)
            {
                controller.Disconnect();
            }
        }
        #endregion

        /// <summary>
        /// Only for device models other than Custom. The job text must split into two parts, and
        /// the second part is the key into the backend's wavelength index map. The mapped count
        /// sets how many numbered angle entries appear. For example, a map {5: 3} and job text
        /// "name 5" give entries 1, 2 and 3. A missing key makes the Dictionary indexer throw
        /// KeyNotFoundException.
        /// </summary>
        private void STR_Topaz_cmbJobName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (MeasurementController.GetDeviceModel() != OptionKind2.Custom)
            {
                if (cmbJobName.SelectedItem == null)
                {
                    return;
                }
                string[] parts = cmbJobName.SelectedItem.ToString().Split(' ');
                if (parts.Length != 2)
                {
                    return;
                }
                Dictionary<int, int> angleCounts = MeasurementController.Backend.GetWavelengthIndexMap();
                if (angleCounts == null)
                {
                    cmbAngle.Items.Clear();
                    return;
                }
                int count = angleCounts[int.Parse(parts[1])];
                cmbAngle.Items.Clear();
                for (int i = 0; i < count; i++)
                {
                    cmbAngle.Items.Add(StringTable.Resolve(11212) + (i + 1).ToString());
                }
            }
        }

        /// <summary>
        /// Wired to cmbAngle in InitializeComponent, so it must stay while that wiring exists.
        /// </summary>
        private void STR_Topaz_cmbAngle_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to COMPortSelect in InitializeComponent. The selection is read directly in
        /// measureButton_Click.
        /// </summary>
        private void COMPortSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
