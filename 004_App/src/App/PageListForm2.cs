/*
 * Shows a localized table in a read-only grid and lets the user pick one row, filter the rows as
 * they type, and open an InputForm to enter a value for that row. SaveEntry takes the entered
 * value and uses selectedRowIndex as a mode switch. When it is -1, SaveEntry adds an entry for the
 * selected row, unless the parent form's SubGrid already holds that key. Otherwise it updates the
 * entry named by currentKey. After either path it resets the switch and closes through
 * WindowManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    internal class PageListForm2 : Form
    {
        /// <summary>
        /// Its SubGrid table is the list that SaveEntry checks for an existing key before adding.
        /// </summary>
        private RecordBrowserForm parentForm;
        InputForm inputForm;
        private IContainer components;
        private Button addButton;
        private DataGridView dataGrid;
        private Label captionLabel;
        private TextBox searchTextBox;
        private Label searchLabel;
        /// <summary>
        /// -1 sends SaveEntry down the add path, and any other value sends it down the update path.
        /// SaveEntry sets it back to -1 after each save.
        /// </summary>
        internal int selectedRowIndex = -1;
        /// <summary>
        /// The key of the entry being replaced when SaveEntry takes the update path.
        /// </summary>
        internal string currentKey = "";

        internal PageListForm2(RecordBrowserForm parentForm)
        {
            this.parentForm = parentForm;
            this.InitializeComponent();

            DataTable table = ReportExporter.GetLocalizedTable();
            // The search filter casts DataSource back to DataTable, so this binding must stay a
            // DataTable.
            this.dataGrid.DataSource = (object)table;

            GridColumnLayouts.ApplyDateColumns(this.dataGrid);

            ButtonStyler.SetToolTip(this.addButton, StringTable.Resolve(144911));

            this.Text = Localizer.LookupTranslation(StringTable.Resolve(196575), false);

            this.captionLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(196618), false);

            this.addButton.Image = (Image)AppState.GetCachedImage(StringTable.Resolve(31131));
            this.searchLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(149546), false);
        }
        /// <summary>
        /// Storing a row index here puts SaveEntry in update mode. The loop selects the first row
        /// whose key cell equals key after trimming and lowercasing both sides, so " ab " matches
        /// "AB". If nothing matches, no row stays selected.
        /// </summary>
        internal void SelectRowByKey(int rowIndex, string key)
        {
            this.selectedRowIndex = rowIndex;
            int num = 0;
            this.dataGrid.ClearSelection();
            foreach (DataGridViewRow row in (IEnumerable)this.dataGrid.Rows)
            {
                // num counts rows alongside the foreach so the row can be addressed by index.
                this.dataGrid.Rows[num].Selected = false;
                if (row.Cells[StringTable.Resolve(0x52D)].Value.ToString().Trim().ToLower() == key.Trim().ToLower())
                {
                    this.dataGrid.Rows[num].Selected = true;

                    return;
                }
                ++num;
            }
        }
        private void addButton_Click(object sender, EventArgs e)
        {
            ShowInputForm();
        }
        private void ShowInputForm()
        {
            this.inputForm = new InputForm(this);
            // This blocks until the InputForm closes.
            this.inputForm.ShowDialog();
        }
        internal void SaveEntry(string value)
        {
            // With no row selected, SaveEntry only shows a message, and selectedRowIndex keeps its
            // value.
            if (this.dataGrid.SelectedRows.Count == 0)
            {
                int num3 = (int)MessageBox.Show(StringTable.Resolve(196265));
            }
            else
            {
                DataTable table = GridHelper.GetDataTable(ref this.dataGrid);
                int index = this.dataGrid.SelectedRows[0].Index;
                if (this.selectedRowIndex == -1)
                {
                    DataGridViewRow selectedRow = this.dataGrid.SelectedRows[0];
                    // This comparison is exact and case-sensitive, unlike the one in
                    // SelectRowByKey. A match shows a message and closes the form without saving.
                    foreach (DataRow existingRow in ((DataTable)this.parentForm.SubGrid.DataSource).Rows)
                    {
                        if (existingRow[StringTable.Resolve(0x52D)].ToString() == selectedRow.Cells[StringTable.Resolve(0x52D)].Value.ToString())
                        {
                            int num1 = (int)MessageBox.Show(Localizer.TranslateWithFallback(StringTable.Resolve(196302), false), Localizer.TranslateWithFallback(StringTable.Resolve(17105), false));
                            this.Close();
                            return;
                        }
                    }
                    RecordHelper.SaveAndRefresh(selectedRow.Cells[StringTable.Resolve(0x52D)].Value.ToString(), value, selectedRow.Cells[StringTable.Resolve(2140)].Value.ToString());
                    WindowManager.itemForm.RefreshDetails();
                }
                else
                {
                    // The new key is read from the bound table at the selected grid row's index.
                    RecordHelper.UpdateRecordAndRefresh(this.currentKey, table.Rows[index][StringTable.Resolve(0x52D)].ToString(), value);
                    WindowManager.itemForm.RefreshDetails();
                }
                this.selectedRowIndex = -1;
                WindowManager.CloseAndRestoreItemForm(this);
            }
        }
        private void dataGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            ShowInputForm();
        }
        internal void RefreshParent()
        {
            WindowManager.CloseAndRestoreItemForm(this);
        }
        private void dataGrid_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Each column the grid adds is made non-sortable.
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }
        private void searchTextBox_TextChanged(object sender, EventArgs e)
        {
            // Quotes are doubled so the text can sit inside a quoted literal in the RowFilter
            // expression. The same term is inserted twice, and the text box upper-cases what is
            // typed.
            string search = this.searchTextBox.Text.Trim().Replace("'", "''");
            ((DataTable)this.dataGrid.DataSource).DefaultView.RowFilter = StringTable.Resolve(179290) + search + StringTable.Resolve(35824) + search + StringTable.Resolve(0x8C71);
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the form, but the key is still passed on to the base handler.
            if (keyData == Keys.Escape)
                this.Close();
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed-size dialog whose grid allows no adding, deleting or resizing of rows and
        /// selects one full row at a time.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PageListForm2));
            DataGridViewCellStyle gridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle gridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle gridViewCellStyle3 = new DataGridViewCellStyle();
            this.addButton = new Button();
            this.dataGrid = new DataGridView();
            this.captionLabel = new Label();
            this.searchTextBox = new TextBox();
            this.searchLabel = new Label();
            ((ISupportInitialize)this.dataGrid).BeginInit();
            this.SuspendLayout();
            this.addButton.Cursor = Cursors.Hand;
            this.addButton.Font = new Font(StringTable.Resolve(0x14F), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.addButton.Image = (Image)resources.GetObject(StringTable.Resolve(196385));
            this.addButton.Location = new Point(301, 401);
            this.addButton.Name = StringTable.Resolve(196426);
            this.addButton.Size = new Size(64, 65);
            this.addButton.TabIndex = 51;
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += (addButton_Click);

            this.dataGrid.AllowUserToAddRows = false;

            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToResizeRows = false;
            gridViewCellStyle1.BackColor = Color.FromArgb(224, 224, 224);
            this.dataGrid.AlternatingRowsDefaultCellStyle = gridViewCellStyle1;
            this.dataGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGrid.BorderStyle = BorderStyle.None;
            this.dataGrid.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            this.dataGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            gridViewCellStyle2.BackColor = SystemColors.ControlDarkDark;
            gridViewCellStyle2.Font = new Font(StringTable.Resolve(0x14F), 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            gridViewCellStyle2.ForeColor = Color.White;
            gridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            gridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            this.dataGrid.ColumnHeadersDefaultCellStyle = gridViewCellStyle2;
            this.dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridViewCellStyle3.BackColor = SystemColors.ControlLightLight;
            gridViewCellStyle3.Font = new Font(StringTable.Resolve(0x14F), 8f);
            gridViewCellStyle3.ForeColor = SystemColors.ControlText;
            gridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            gridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            gridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dataGrid.DefaultCellStyle = gridViewCellStyle3;
            this.dataGrid.EditMode = DataGridViewEditMode.EditOnKeystroke;
            this.dataGrid.EnableHeadersVisualStyles = false;
            this.dataGrid.Location = new Point(0, 57);
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = StringTable.Resolve(24953);
            this.dataGrid.ReadOnly = true;
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGrid.Size = new Size(377, 338);
            this.dataGrid.TabIndex = 52;
            this.dataGrid.CellDoubleClick += (dataGrid_CellDoubleClick);
            this.dataGrid.ColumnAdded += (dataGrid_ColumnAdded);
            this.captionLabel.AutoSize = true;
            this.captionLabel.Font = new Font(StringTable.Resolve(0x14F), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.captionLabel.Location = new Point(2, 32);
            this.captionLabel.Name = StringTable.Resolve(196455);
            this.captionLabel.Size = new Size(159, 14);
            this.captionLabel.TabIndex = 53;
            this.captionLabel.Text = StringTable.Resolve(196496);
            this.searchTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.searchTextBox.CharacterCasing = CharacterCasing.Upper;
            this.searchTextBox.Font = new Font(StringTable.Resolve(0x14F), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.searchTextBox.Location = new Point(253, 30);
            this.searchTextBox.Name = StringTable.Resolve(35958);
            this.searchTextBox.Size = new Size(124, 21);
            this.searchTextBox.TabIndex = 105;
            this.searchTextBox.TextChanged += (searchTextBox_TextChanged);
            this.searchLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.searchLabel.AutoSize = true;
            this.searchLabel.BackColor = Color.FromArgb(215, 215, 215);
            this.searchLabel.Font = new Font(StringTable.Resolve(0x14F), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.searchLabel.Location = new Point(303, 13);
            this.searchLabel.Name = StringTable.Resolve(149515);
            this.searchLabel.Size = new Size(74, 14);
            this.searchLabel.TabIndex = 106;
            this.searchLabel.Text = StringTable.Resolve(149546);

            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(215, 215, 215);
            this.ClientSize = new Size(377, 469);
            this.Controls.Add((Control)this.searchTextBox);
            this.Controls.Add((Control)this.searchLabel);
            this.Controls.Add((Control)this.captionLabel);
            this.Controls.Add((Control)this.dataGrid);
            this.Controls.Add((Control)this.addButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.Resolve(196549);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = StringTable.Resolve(196566);
            ((ISupportInitialize)this.dataGrid).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
