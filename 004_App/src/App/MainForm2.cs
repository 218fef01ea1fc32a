namespace App
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// History window: the current user's saved estimates within a date range, and a PDF report of
    /// the chosen ones (all listed ones when none is selected) built by ReportBuilder3.
    /// </summary>
    internal class MainForm2 : Form
    {
        private System.ComponentModel.IContainer components;
        private Label fromLabel;
        private DateTimePicker fromPicker;
        private Label toLabel;
        private DateTimePicker toPicker;
        private Button reportButton;
        private DataGridView historyGrid;

        internal MainForm2()
        {
            this.InitializeComponent();
            this.fromPicker.Value = DateTime.Today.AddMonths(-1);
            this.toPicker.Value = DateTime.Today;
            // The handlers are attached after the initial values are set, so setting them does not
            // reload the list twice before the load below.
            this.fromPicker.ValueChanged += new EventHandler(this.Picker_ValueChanged);
            this.toPicker.ValueChanged += new EventHandler(this.Picker_ValueChanged);
            // This is hooked before the first load so the columns created by binding the table
            // also get blank headers.
            this.historyGrid.ColumnAdded += new DataGridViewColumnEventHandler(this.HistoryGrid_ColumnAdded);
            this.LoadHistory();
        }

        /// <summary>
        /// The columns' names are made up: their headers show no text.
        /// </summary>
        private void HistoryGrid_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            e.Column.HeaderText = "";
        }

        /// <summary>
        /// Reloads every open history window, for example after a job has been saved.
        /// </summary>
        internal static void RefreshAllForms()
        {
            foreach (Form form in Application.OpenForms)
            {
                MainForm2 history = form as MainForm2;
                if (history != null)
                {
                    history.LoadHistory();
                }
            }
        }

        /// <summary>
        /// Lists the estimates dated from the start of the first day to the end of the last day.
        /// </summary>
        internal void LoadHistory()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Name");
            table.Columns.Add("Date", typeof(DateTime));
            table.Columns.Add("Note");
            table.Columns.Add("Total", typeof(double));
            foreach (Estimate estimate in Estimate.LoadList(LoginForm2.CurrentUser.Id2, Program.SecondaryFlags))
            {
                DateTime date = DateHelper.FromUnixTime(estimate.Date);
                // Only calendar days are compared, and both ends are inclusive.
                if (date.Date >= this.fromPicker.Value.Date && date.Date <= this.toPicker.Value.Date)
                {
                    table.Rows.Add(estimate.Id2, estimate.Name, date, estimate.Note, estimate.Total);
                }
            }
            this.historyGrid.DataSource = table;
            // Binding selects the first row by default, which would narrow the report to that one
            // estimate. Clearing it means the report covers every listed estimate until the user
            // selects some.
            this.historyGrid.ClearSelection();
        }

        private void Picker_ValueChanged(object sender, EventArgs e)
        {
            this.LoadHistory();
        }

        private void ReportButton_Click(object sender, EventArgs e)
        {
            List<string> ids = new List<string>();
            // The cast gives both branches of the conditional one type, since the selected-row and
            // row collections are different types.
            System.Collections.IEnumerable rows = this.historyGrid.SelectedRows.Count > 0 ? (System.Collections.IEnumerable)this.historyGrid.SelectedRows : this.historyGrid.Rows;
            foreach (DataGridViewRow row in rows)
            {
                ids.Add(row.Cells["Id"].Value.ToString());
            }
            // An empty list produces no report.
            if (ids.Count == 0)
            {
                return;
            }
            // Selected rows come in reverse order of selection, so the report lists them by id.
            ids.Sort((a, b) => int.Parse(a).CompareTo(int.Parse(b)));
            string header;
            // The end bound is midnight after the last chosen day, so estimates from anywhere in
            // that day fall inside the report range. For example, 1 to 31 March is sent as 1 March
            // 00:00 to 1 April 00:00.
            string html = ReportBuilder3.BuildReport(ids, out header, DateHelper.ToUnixTimeString(this.fromPicker.Value.Date), DateHelper.ToUnixTimeString(this.toPicker.Value.Date.AddDays(1)));
            new ChartRenderer().RenderAndOpen(TempFileHelper.GetTempFilePath("pdf"), html, header);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.fromLabel = new Label();
            this.fromPicker = new DateTimePicker();
            this.toLabel = new Label();
            this.toPicker = new DateTimePicker();
            this.reportButton = new Button();
            this.historyGrid = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)this.historyGrid).BeginInit();
            this.SuspendLayout();
            this.fromLabel.AutoSize = true;
            this.fromLabel.Location = new Point(12, 16);
            this.fromLabel.Name = "fromLabel";
            this.fromPicker.Format = DateTimePickerFormat.Short;
            this.fromPicker.Location = new Point(60, 12);
            this.fromPicker.Name = "fromPicker";
            this.fromPicker.Size = new Size(110, 20);
            this.fromPicker.TabIndex = 0;
            this.toLabel.AutoSize = true;
            this.toLabel.Location = new Point(190, 16);
            this.toLabel.Name = "toLabel";
            this.toPicker.Format = DateTimePickerFormat.Short;
            this.toPicker.Location = new Point(220, 12);
            this.toPicker.Name = "toPicker";
            this.toPicker.Size = new Size(110, 20);
            this.toPicker.TabIndex = 1;
            this.reportButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.reportButton.Cursor = Cursors.Hand;
            this.reportButton.Location = new Point(572, 8);
            this.reportButton.Name = "reportButton";
            this.reportButton.Size = new Size(100, 28);
            this.reportButton.TabIndex = 2;
            this.reportButton.UseVisualStyleBackColor = true;
            this.reportButton.Click += new EventHandler(this.ReportButton_Click);
            this.historyGrid.AllowUserToAddRows = false;
            this.historyGrid.AllowUserToDeleteRows = false;
            this.historyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.historyGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.historyGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.historyGrid.Location = new Point(12, 44);
            this.historyGrid.Name = "historyGrid";
            this.historyGrid.ReadOnly = true;
            this.historyGrid.RowHeadersVisible = false;
            this.historyGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.historyGrid.Size = new Size(660, 405);
            this.historyGrid.TabIndex = 3;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(684, 461);
            this.Controls.Add(this.historyGrid);
            this.Controls.Add(this.reportButton);
            this.Controls.Add(this.toPicker);
            this.Controls.Add(this.toLabel);
            this.Controls.Add(this.fromPicker);
            this.Controls.Add(this.fromLabel);
            this.Name = "MainForm2";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Localizer.LookupTranslation(StringTable.Resolve(157670), false);
            ((System.ComponentModel.ISupportInitialize)this.historyGrid).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
