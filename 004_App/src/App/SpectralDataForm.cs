using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Spectral-data window: the stored colour measurements (tbcolordata, L*a*b* per angle) that
    /// the spectro search compares a new measurement with, filtered by code or name as you type.
    /// </summary>
    internal class SpectralDataForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Label searchLabel;
        private TextBox searchTextBox;
        private DataGridView dataGrid;

        internal SpectralDataForm()
        {
            this.InitializeComponent();
            this.dataGrid.DataSource = DatabaseHelper.ExecuteQuery("select * from tbcolordata where name!=''");
        }

        private void SearchTextBox_TextChanged(object sender, EventArgs e)
        {
            DataTable table = (DataTable)this.dataGrid.DataSource;
            // Single quotes are doubled so the text stays inside the quoted filter literal.
            string search = this.searchTextBox.Text.Trim().Replace("'", "''");
            table.DefaultView.RowFilter = search == "" ? "" : "mamau LIKE '%" + search + "%' OR name LIKE '%" + search + "%'";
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
            this.searchLabel = new Label();
            this.searchTextBox = new TextBox();
            this.dataGrid = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)this.dataGrid).BeginInit();
            this.SuspendLayout();
            this.searchLabel.AutoSize = true;
            this.searchLabel.Location = new Point(12, 15);
            this.searchLabel.Name = "searchLabel";
            this.searchTextBox.Location = new Point(70, 12);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new Size(200, 20);
            this.searchTextBox.TabIndex = 0;
            this.searchTextBox.TextChanged += new EventHandler(this.SearchTextBox_TextChanged);
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Location = new Point(12, 42);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.ReadOnly = true;
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGrid.Size = new Size(760, 407);
            this.dataGrid.TabIndex = 1;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 461);
            this.Controls.Add(this.dataGrid);
            this.Controls.Add(this.searchTextBox);
            this.Controls.Add(this.searchLabel);
            this.Name = "SpectralDataForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Localizer.LookupTranslation(StringTable.Resolve(198525), false);
            ((System.ComponentModel.ISupportInitialize)this.dataGrid).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
