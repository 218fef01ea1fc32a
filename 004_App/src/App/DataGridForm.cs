/*
 * Shows a DataTable in a read-only grid that fills a maximized window and selects whole rows. The
 * constructor binds the table and rewrites the values of two of its columns through
 * NumberFormatting. It then sets header text, widths, order, alignment and number format for those
 * two columns. Last, GridHelper.LockSelection may restrict selection and copying. GetGridView
 * hands the configured grid to callers.
 */
using System.Windows.Forms;
using System.Data;

namespace App
{
    class DataGridForm : Form
    {
        /// <summary>
        /// The table is kept by reference, so the value rewriting in the constructor also changes
        /// the caller's rows.
        /// </summary>
        DataTable dataTable;
        private System.ComponentModel.IContainer components;
        private DataGridView _transitDataGridView;

        internal DataGridForm(DataTable dataTable)
        {
            this.dataTable = dataTable;
            // InitializeComponent must run first, because it creates the grid that the rest of the
            // constructor configures.
            InitializeComponent();
            _transitDataGridView.DataSource = this.dataTable;
            // Each value is replaced by NumberFormatting.FormatValue applied to its string form.
            // Both columns must exist in the table, or the row indexer throws.
            foreach (DataRow row in dataTable.Rows)
            {
                row[StringTable.Resolve(1213)] = NumberFormatting.FormatValue(row[StringTable.Resolve(1213)].ToString());
                row[StringTable.Resolve(3232)] = NumberFormatting.FormatValue(row[StringTable.Resolve(3232)].ToString());
            }

            _transitDataGridView.DataSource = this.dataTable;
            _transitDataGridView.Font = new System.Drawing.Font(StringTable.Resolve(335), 20);
            _transitDataGridView.RowTemplate.Height = 40;

            // The column lookups return null for a name the bound table lacks, so these settings
            // rely on the same two columns. FillWeight 10 and 13 split width in that ratio when
            // the grid fills its width. DisplayIndex 2 and 3 place the columns third and fourth.
            _transitDataGridView.Columns[StringTable.Resolve(1213)].Visible = true;
            _transitDataGridView.Columns[StringTable.Resolve(1213)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(3952), false);
            _transitDataGridView.Columns[StringTable.Resolve(1213)].MinimumWidth = 60;
            _transitDataGridView.Columns[StringTable.Resolve(1213)].FillWeight = 10;
            _transitDataGridView.Columns[StringTable.Resolve(1213)].DisplayIndex = 2;
            _transitDataGridView.Columns[StringTable.Resolve(1213)].DefaultCellStyle.Format = NumberFormatting.GetNumberFormat();
            _transitDataGridView.Columns[StringTable.Resolve(1213)].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            _transitDataGridView.Columns[StringTable.Resolve(3232)].Visible = true;
            _transitDataGridView.Columns[StringTable.Resolve(3232)].HeaderText = Localizer.LookupTranslation(StringTable.Resolve(144365), false);
            _transitDataGridView.Columns[StringTable.Resolve(3232)].MinimumWidth = 70;
            _transitDataGridView.Columns[StringTable.Resolve(3232)].FillWeight = 13;
            _transitDataGridView.Columns[StringTable.Resolve(3232)].DisplayIndex = 3;
            _transitDataGridView.Columns[StringTable.Resolve(3232)].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _transitDataGridView.Columns[StringTable.Resolve(3232)].DefaultCellStyle.Format = NumberFormatting.GetNumberFormat();
            // Depending on DesktopKeyFiles.HasFirstKeyFile, this turns off multi-row selection and
            // clipboard copying for the grid.
            GridHelper.LockSelection(_transitDataGridView);
        }

        internal DataGridView GetGridView()
        {
            return _transitDataGridView;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose call, not from a finalizer,
            // and only when it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._transitDataGridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this._transitDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // _transitDataGridView
            // 
            this._transitDataGridView.AllowUserToAddRows = false;
            this._transitDataGridView.AllowUserToDeleteRows = false;
            this._transitDataGridView.AllowUserToOrderColumns = true;
            this._transitDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._transitDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._transitDataGridView.Location = new System.Drawing.Point(0, 0);
            this._transitDataGridView.Name = StringTable.Resolve(207034);
            this._transitDataGridView.ReadOnly = true;
            this._transitDataGridView.RowHeadersVisible = false;
            this._transitDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._transitDataGridView.Size = new System.Drawing.Size(855, 442);
            this._transitDataGridView.TabIndex = 0;
            // 
            // DataGridForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(855, 442);
            this.Controls.Add(this._transitDataGridView);
            this.Font = new System.Drawing.Font(StringTable.Resolve(335), 9F);
            this.Name = StringTable.Resolve(207063);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.Resolve(207108);
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this._transitDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
