/*
 * Shows a read-only two-column grid listing every page record that ModelRepository returns. Next
 * to each one is the value that CostReport picks for it from the source grid. The grid is filled
 * only when the form's Load event fires. That happens after the constructor has stored the grid
 * and report that the handler needs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    internal class PageListForm : Form
    {
        private DataGridView sourceGrid;

        private CostReport costReport;

        private System.ComponentModel.IContainer components;

        private DataGridView pageGrid;

        internal PageListForm(DataGridView sourceGrid, CostReport costReport)
        {
            // Both fields are only read later, in PageListForm_Load.
            this.costReport = costReport;
            this.sourceGrid = sourceGrid;
            this.InitializeComponent();
            this.Text = Localizer.Translate(StringTable.Resolve(191443), false);
        }

        private void PageListForm_Load(object sender, EventArgs e)
        {
            _ = (System.Data.DataTable)this.sourceGrid.DataSource;
            System.Data.DataTable table = new System.Data.DataTable();
            table.Columns.Add(StringTable.Resolve(171205));
            table.Columns.Add(StringTable.Resolve(191402));
            // Builds one row per model, in the order GetModels returns them. With no models, the
            // grid still shows both columns but has no rows.
            foreach (PageRecord page in ModelRepository.GetModels())
            {
                string preferredValue = this.costReport.GetPreferredValue(this.sourceGrid, page);
                System.Data.DataRow row = table.NewRow();
                row[StringTable.Resolve(171205)] = page.Title;
                row[StringTable.Resolve(191402)] = preferredValue;
                table.Rows.Add(row);
            }
            GridHelper.FillColumnWidths(this.pageGrid);
            this.pageGrid.DataSource = table;
            // Header texts are set after binding. The columns are generated from the table only
            // once DataSource is assigned, so looking them up by name before that would find
            // nothing.
            this.pageGrid.Columns[StringTable.Resolve(171205)].HeaderText = Localizer.Translate(StringTable.Resolve(171205), false);
            this.pageGrid.Columns[StringTable.Resolve(191402)].HeaderText = Localizer.Translate(StringTable.Resolve(191402), false);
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
            this.pageGrid = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)this.pageGrid).BeginInit();
            base.SuspendLayout();
            this.pageGrid.AllowUserToAddRows = false;
            this.pageGrid.AllowUserToDeleteRows = false;
            this.pageGrid.AllowUserToResizeColumns = false;
            this.pageGrid.AllowUserToResizeRows = false;
            this.pageGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pageGrid.Dock = DockStyle.Fill;
            this.pageGrid.Location = new Point(0, 0);
            this.pageGrid.Name = StringTable.Resolve(191413);
            this.pageGrid.RowHeadersVisible = false;
            this.pageGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.pageGrid.Size = new Size(317, 364);
            this.pageGrid.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(317, 364);
            base.Controls.Add(this.pageGrid);
            base.Font = new Font(StringTable.Resolve(335), 9f);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = StringTable.Resolve(191430);
            base.ShowIcon = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = StringTable.Resolve(191430);
            base.Load += new EventHandler(this.PageListForm_Load);
            ((System.ComponentModel.ISupportInitialize)this.pageGrid).EndInit();
            base.ResumeLayout(false);
        }
    }
}
