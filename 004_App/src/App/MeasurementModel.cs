/*
 * Holds a table of target values and derives a running total and a lower limit for each row. It
 * adds measured amounts per row and rescales the targets from those sums, passing device work to a
 * ConnectionRouter built from the licensed type name. BindGrids must run first, because it sizes
 * the arrays that AddReading, IsBelowThreshold and RecalculateTargets index into.
 * AddToolPathToEnvironment and RestorePath work as a pair on one environment variable.
 */
namespace App {

    using System;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    internal class MeasurementModel {
        internal double[] Targets;
        private double[] lowerLimits;
        internal double[] Accumulated;
        internal bool[] Selected;
        /// <summary>
        /// Source rows, which must be set before BindGrids reads the TargetColumn of each row.
        /// </summary>
        internal DataTable Measurements;
        internal ConnectionRouter Connection;
        /// <summary>
        /// toolPath and originalPath are filled by AddToolPathToEnvironment and read back by
        /// RestorePath.
        /// </summary>
        private string toolPath = "";
        private string originalPath = "";
        private RallaFen.Utils.IO.COM.COMPorts ports = new RallaFen.Utils.IO.COM.COMPorts();
        internal string SelectedPort = "";
        internal MeasurementModel() : 
                base() {
            this.Connection = new ConnectionRouter(LicenseManager.Log.GetTypeName());
        }
        internal static readonly string TargetColumn = StringTable.Resolve(1213);
        internal static readonly string AccumulatedColumn = StringTable.Resolve(3232);
        /// <summary>
        /// Sizes every per-row array to the row count of Measurements, which clears any earlier
        /// accumulation and selection. A formatted copy of the rows, with a running total, goes to
        /// targetGrid. readingsGrid gets a fresh empty two-column table that AddReading fills.
        /// </summary>
        internal void BindGrids(ref DataGridView targetGrid, ref DataGridView readingsGrid) {
            DataTable table = this.Measurements.Copy();
            this.Targets = new double[this.Measurements.Rows.Count];
            this.lowerLimits = new double[this.Measurements.Rows.Count];
            this.Accumulated = new double[this.Measurements.Rows.Count];
            this.Selected = new bool[this.Measurements.Rows.Count];
            double total = 0;
            int i = 0;
            for (; (i < this.Measurements.Rows.Count); i++) {
                this.Selected[i] = false;
                this.Targets[i] = NumberUtils.ParseLocalized(this.Measurements.Rows[i][TargetColumn].ToString(), "");
                table.Rows[i][TargetColumn] = this.Targets[i].ToString(StringTable.Resolve(3271));
                // The running total re-parses the source cell, so it matches Targets[i]: targets
                // 10 and 20 show accumulated values 10 and 30.
                total = (total + NumberUtils.ParseLocalized(this.Measurements.Rows[i][TargetColumn].ToString(), ""));
                table.Rows[i][AccumulatedColumn] = total.ToString(StringTable.Resolve(3225));
                // Lower limit is the target minus 10%, rounded by Math.Round's default to-even
                // rule: a target of 25 gives 25 - Round(2.5) = 25 - 2 = 23, and a target of 50
                // gives 45.
                lowerLimits[i] = (Targets[i] - System.Math.Round(((Targets[i] * 10) 
                            / 100)));
            }
            targetGrid.DataSource = table;
            System.Data.DataTable dataTable = new DataTable();
            System.Data.DataColumn dataColumn = new DataColumn(TargetColumn);
            dataColumn.DataType = System.Type.GetType(StringTable.Resolve(126271));
            System.Data.DataColumn dataColumn1 = new DataColumn(AppState.DefaultPage);
            dataColumn1.DataType = System.Type.GetType(StringTable.Resolve(126271));
            dataTable.Columns.Add(dataColumn);
            dataTable.Columns.Add(dataColumn1);
            readingsGrid.Columns.Clear();
            readingsGrid.DataSource = dataTable;
            readingsGrid.Columns[0].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(
                        3952), false);
            readingsGrid.Columns[0].DefaultCellStyle.Format = StringTable.Resolve(3225);
            readingsGrid.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }
        /// <summary>
        /// Puts toolPath, plus a separator, at the front of the variable only if it is not already
        /// there, and keeps the earlier value for RestorePath. Setting the variable is the last
        /// step and any exception is swallowed, so a failure leaves the variable unchanged.
        /// </summary>
        internal void AddToolPathToEnvironment() {
            try {
                this.toolPath = System.IO.Path.Combine(Application.StartupPath, StringTable.Resolve(
                                94543));
                string path = System.Environment.GetEnvironmentVariable(StringTable.Resolve(126298));
                this.originalPath = path;
                if ((path.IndexOf(this.toolPath) <= -1)) {
                    System.Environment.SetEnvironmentVariable(StringTable.Resolve(126298), (this.toolPath 
                                    + (StringTable.Resolve(37693) + path)));
                }
            }
            catch (System.Exception) {
            }
        }
        /// <summary>
        /// Writes back the saved value only while toolPath is still found in the variable, which
        /// also discards any other change made to it since AddToolPathToEnvironment ran.
        /// </summary>
        internal void RestorePath() {
            if ((System.Environment.GetEnvironmentVariable(StringTable.Resolve(126298)).IndexOf(this.toolPath) 
                        > -1)) {
                System.Environment.SetEnvironmentVariable(StringTable.Resolve(126298), this.originalPath);
            }
        }
        internal void FillPortList(ref ComboBox comboBox) {
            foreach (string portName in this.ports.getCOMPorts()) {
                if ((portName != null)) {
                    comboBox.Items.Add(portName);
                }
            }
        }
        internal bool ConnectSelectedPort() {
            return this.Connection.Connect(this.SelectedPort);
        }
        internal bool IsReady() {
            return this.Connection.IsReady();
        }
        /// <summary>
        /// Returns true at once when the device is not ready. Otherwise it resets the device and
        /// tries Disconnect up to five times, stopping at the first success. If all five fail,
        /// users other than viewers see a message and false is returned.
        /// </summary>
        internal bool WaitForDevice() {
            if ((this.Connection.IsReady() == false)) {
                return true;
            }
            this.Connection.Reset();
            bool disconnected = false;
            for (int i = 0; (i < 5); i++) {
                if (this.Connection.Disconnect()) {
                    disconnected = true;
                    break;
                }
            }
            if ((disconnected == false)) {
                if ((AppState.IsViewerUser() == false)) {
                    System.Windows.Forms.MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(
                                        126307), false));
                }
            }
            return disconnected;
        }
        /// <summary>
        /// Adds amount to the sum for index, then writes that sum and the page into row index if it
        /// exists, or else appends a new row. An appended row lands at the end of the table, which
        /// is row index only when index equals the current row count.
        /// </summary>
        internal void AddReading(ref DataGridView readingsGrid, string page, double amount, int index) {
            DataTable table = ((DataTable)(readingsGrid.DataSource));
            this.Accumulated[index] = (this.Accumulated[index] + amount);
            if ((index < table.Rows.Count)) {
                table.Rows[index][AppState.DefaultPage] = page;
                table.Rows[index][TargetColumn] = this.Accumulated[index].ToString(
                        StringTable.Resolve(3271));
            }
            else {
                System.Data.DataRow dataRow = table.NewRow();
                dataRow[AppState.DefaultPage] = page;
                dataRow[TargetColumn] = this.Accumulated[index].ToString(StringTable.Resolve(
                            3271));
                table.Rows.Add(dataRow);
            }
        }
        /// <summary>
        /// Returns true when amount is above the row's lower limit: with a target of 50 and a limit
        /// of 45, an amount of 46 gives true and 45 gives false.
        /// </summary>
        internal bool IsBelowThreshold(double amount, int index) {
            if ((this.lowerLimits[index] < amount)) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Scales every target by the largest accumulated-to-target ratio among the readings rows
        /// and marks only row index as selected. Example: targets 10 and 20 with accumulated 12 and
        /// 18 give ratios 1.2 and 0.9, so the factor is 1.2. Targets become 12 and 24, running
        /// totals 12 and 36, and lower limits 12 - Round(1.2) = 11 and 24 - Round(2.4) = 22.
        /// </summary>
        internal void RecalculateTargets(ref DataGridView targetGrid, ref DataGridView readingsGrid, ref DataGridView summaryGrid, int index) {
            // Starting at zero means that when nothing has been accumulated, every target becomes
            // 0.
            double factor = 0;
            int i = 0;
            for (; (i < readingsGrid.Rows.Count); i++) {
                double accumulated = this.Accumulated[i];
                if ((factor < (accumulated / this.Targets[i]))) {
                    factor = (accumulated / this.Targets[i]);
                }
            }
            double total = 0;
            for (int j = 0; (j < this.Targets.Length); j++) {
                // The assignment inside the sum stores the target rounded to one decimal and adds
                // that rounded value to the total.
                total = (total + (this.Targets[j] = (System.Math.Round(((this.Targets[j] * factor) 
                                    * 10)) / 10)));
                this.lowerLimits[j] = (this.Targets[j] - System.Math.Round(((this.Targets[j] * 10) 
                                / 100)));
                targetGrid.Rows[j].Cells[TargetColumn].Value = (System.Math.Round((this.Targets[j] * 10)) 
                            / 10);
                targetGrid.Rows[j].Cells[AccumulatedColumn].Value = (System.Math.Round((total * 10)) / 10);
                if ((j == index)) {
                    this.Selected[j] = true;
                }
                else {
                    this.Selected[j] = false;
                }
            }
        }
        internal string ReadStatus() {
            return this.Connection.ReadStatus();
        }
        internal void InitializeDevice() {
            this.Connection.Initialize();
        }
        internal void ResetDevice() {
            this.Connection.Reset();
        }
        internal void ApplyConfiguration(string setting) {
            this.Connection.ApplySetting(setting);
        }
        internal bool ContainsEntry(string entry) {
            return this.Connection.HasEntry(entry);
        }
        /// <summary>
        /// Queries ScaleApi directly, whatever the connection type.
        /// </summary>
        internal string GetDeviceInfo() {
            return ScaleApi.ReadStatus();
        }
    }
}
