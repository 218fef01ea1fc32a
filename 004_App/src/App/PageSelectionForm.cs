/*
 * Shows the rows of a supplied DataTable in a maximized dialog, lets the user filter them by
 * typing a search term, and records the chosen row when they confirm. The grid is bound on Load,
 * and the search box then filters through the default view of the grid's bound table. The OK
 * button and a cell double-click both run ConfirmSelection. It copies the selected row's cells
 * into the internal fields, looks up SelectedPage from the key, and closes the form, so callers
 * read those fields afterwards.
 */
namespace App
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    internal class PageSelectionForm : Form
    {
        private DataTable sourceTable;
        /// <summary>
        /// Stays null until a row is confirmed, then holds the lookup result for PageKey.
        /// </summary>
        internal RecordModel SelectedPage;
        private IContainer components;
        /// <summary>
        /// Stays -1 until a row is confirmed, but TryParse writes 0 here if the cell text is not an
        /// integer.
        /// </summary>
        internal int PageId = -1;
        internal string PageTitle = "";
        internal string PageKey = "";
        private TableLayoutPanel layoutPanel;
        private Panel searchPanel;
        private Panel buttonPanel;
        private DataGridView pageGrid;
        private TextBox searchTextBox;
        private Label searchLabel;
        private Button okButton;

        internal PageSelectionForm(DataTable sourceTable)
        {
            this.sourceTable = sourceTable;
            this.InitializeComponent();
            this.Text = Localizer.LookupTranslation(StringTable.Resolve(0x8cec), false);
            this.searchLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(0x5309), false);
            this.okButton.Text = Localizer.LookupTranslation(StringTable.Resolve(0x8cb5), false);
            ButtonStyling.ApplyFlatStyle(new Button[] { this.okButton }, true);
            new ToolTip().SetToolTip(this.okButton, Localizer.LookupTranslation(StringTable.Resolve(0x8cf5), false));
            this.okButton.BackgroundImage = (Image) ResourceCache.LoadBitmap(StringTable.Resolve(0x802d), false, false);
        }

        private void SearchTextChanged(object sender, EventArgs e)
        {
            // Setting RowFilter on the DefaultView changes which rows the grid shows without
            // touching the table's contents.
            DataView defaultView = ((DataTable) this.pageGrid.DataSource).DefaultView;
            string a = FilterSanitizer.CleanText(this.searchTextBox.Text.Trim());
            // The same trimmed, cleaned term is spliced into four places between five resolved
            // fragments.
            defaultView.RowFilter = StringTable.Resolve(0x8bd5) + a + StringTable.Resolve(0x8bf0) + a + StringTable.Resolve(0x8c15) + a + StringTable.Resolve(0x8c3c) + a + StringTable.Resolve(0x8c71);
        }

        private void ConfirmSelection(object sender = null, EventArgs e = null)
        {
            // With nothing selected, a warning appears, the form stays open and the fields keep
            // their old values.
            if (this.pageGrid.SelectedRows.Count == 0)
            {
                DialogResult result = MessageBox.Show(Localizer.LookupTranslation(StringTable.Resolve(0x8b65), false), Localizer.LookupTranslation(StringTable.Resolve(0x7d17), false), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Only the first selected row is read, and MultiSelect is false, so there is at
                // most one.
                bool flag = int.TryParse(this.pageGrid.SelectedRows[0].Cells[StringTable.Resolve(0x87f)].Value.ToString(), out this.PageId);
                this.PageTitle = this.pageGrid.SelectedRows[0].Cells[StringTable.Resolve(0xd38)].Value.ToString();
                this.PageKey = this.pageGrid.SelectedRows[0].Cells[StringTable.Resolve(0x8bc8)].Value.ToString();
                this.SelectedPage = ScaleJob.FindByPosition(Program.SecondaryFlags, this.PageKey);
                base.Close();
            }
        }

        private void PageGridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.ConfirmSelection(null, null);
        }

        private void FormLoad(object sender, EventArgs e)
        {
            // The ref argument lets the helper replace the grid reference itself.
            GridConfigurator.BindGrid(ref this.pageGrid, this.sourceTable);
        }

        private void InitializeComponent()
        {
            this.layoutPanel = new TableLayoutPanel();
            this.searchPanel = new Panel();
            this.searchTextBox = new TextBox();
            this.searchLabel = new Label();
            this.buttonPanel = new Panel();
            this.okButton = new Button();
            this.pageGrid = new DataGridView();
            this.layoutPanel.SuspendLayout();
            this.searchPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            ((ISupportInitialize) this.pageGrid).BeginInit();
            base.SuspendLayout();
            this.layoutPanel.ColumnCount = 1;
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.layoutPanel.Controls.Add(this.searchPanel, 0, 0);
            this.layoutPanel.Controls.Add(this.buttonPanel, 0, 2);
            this.layoutPanel.Controls.Add(this.pageGrid, 0, 1);
            this.layoutPanel.Dock = DockStyle.Fill;
            this.layoutPanel.Location = new Point(0, 0);
            this.layoutPanel.Name = StringTable.Resolve(0x233);
            this.layoutPanel.RowCount = 3;
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 9.944752f));
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 90.05525f));
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 56f));
            this.layoutPanel.Size = new Size(0x260, 0x17f);
            this.layoutPanel.TabIndex = 0;
            this.searchPanel.Controls.Add(this.searchTextBox);
            this.searchPanel.Controls.Add(this.searchLabel);
            this.searchPanel.Dock = DockStyle.Fill;
            this.searchPanel.Location = new Point(0, 0);
            this.searchPanel.Margin = new Padding(0);
            this.searchPanel.Name = StringTable.Resolve(0x1ce);
            this.searchPanel.Size = new Size(0x260, 0x20);
            this.searchPanel.TabIndex = 0;
            this.searchTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.searchTextBox.Location = new Point(0x1b1, 6);
            this.searchTextBox.Name = StringTable.Resolve(0x8c76);
            this.searchTextBox.Size = new Size(0xa3, 0x16);
            this.searchTextBox.TabIndex = 1;
            this.searchTextBox.TextChanged += new EventHandler(this.SearchTextChanged);
            this.searchLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.searchLabel.AutoSize = true;
            this.searchLabel.Location = new Point(0x174, 9);
            this.searchLabel.Name = StringTable.Resolve(0x8c8b);
            this.searchLabel.Size = new Size(0x2c, 14);
            this.searchLabel.TabIndex = 0;
            this.searchLabel.Text = StringTable.Resolve(0x5309);
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Dock = DockStyle.Fill;
            this.buttonPanel.Location = new Point(0, 0x146);
            this.buttonPanel.Margin = new Padding(0);
            this.buttonPanel.Name = StringTable.Resolve(0x193e);
            this.buttonPanel.Size = new Size(0x260, 0x39);
            this.buttonPanel.TabIndex = 1;
            this.okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.okButton.Location = new Point(0x213, 4);
            this.okButton.Name = StringTable.Resolve(0x8ca0);
            this.okButton.Size = new Size(0x42, 50);
            this.okButton.TabIndex = 0;
            this.okButton.Text = StringTable.Resolve(0x8cb5);
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.ConfirmSelection);
            this.pageGrid.AllowUserToAddRows = false;
            this.pageGrid.AllowUserToDeleteRows = false;
            this.pageGrid.AllowUserToResizeRows = false;
            this.pageGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pageGrid.Dock = DockStyle.Fill;
            this.pageGrid.Location = new Point(3, 0x23);
            this.pageGrid.MultiSelect = false;
            this.pageGrid.Name = StringTable.Resolve(0x8cc2);
            this.pageGrid.ReadOnly = true;
            this.pageGrid.RowHeadersVisible = false;
            this.pageGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.pageGrid.Size = new Size(0x25a, 0x120);
            this.pageGrid.TabIndex = 2;
            this.pageGrid.CellDoubleClick += new DataGridViewCellEventHandler(this.PageGridCellDoubleClick);
            base.AutoScaleDimensions = new SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(0x260, 0x17f);
            base.Controls.Add(this.layoutPanel);
            this.Font = new Font(StringTable.Resolve(0x14f), 9f);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.Name = StringTable.Resolve(0x8cdb);
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = StringTable.Resolve(0x8cdb);
            base.WindowState = FormWindowState.Maximized;
            base.Load += new EventHandler(this.FormLoad);
            this.layoutPanel.ResumeLayout(false);
            this.searchPanel.ResumeLayout(false);
            this.searchPanel.PerformLayout();
            this.buttonPanel.ResumeLayout(false);
            ((ISupportInitialize) this.pageGrid).EndInit();
            base.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
