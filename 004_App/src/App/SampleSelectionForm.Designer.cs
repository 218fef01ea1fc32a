namespace App
{
    partial class SampleSelectionForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridView dataGridViewSamples;
        private System.Windows.Forms.Button buttonSelect;
        private System.Windows.Forms.DateTimePicker dateTimePicker;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dataGridViewSamples = new System.Windows.Forms.DataGridView();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSamples)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewSamples
            // 
            this.dataGridViewSamples.AllowUserToAddRows = false;
            this.dataGridViewSamples.AllowUserToDeleteRows = false;
            this.dataGridViewSamples.AllowUserToResizeColumns = false;
            this.dataGridViewSamples.AllowUserToResizeRows = false;
            this.dataGridViewSamples.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewSamples.ColumnHeadersHeight = 30;
            this.dataGridViewSamples.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewSamples.Location = new System.Drawing.Point(24, 13);
            this.dataGridViewSamples.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dataGridViewSamples.MultiSelect = false;
            this.dataGridViewSamples.Name = StringTable.Resolve(174951);
            this.dataGridViewSamples.ReadOnly = true;
            this.dataGridViewSamples.RowHeadersVisible = false;
            this.dataGridViewSamples.RowHeadersWidth = 51;
            this.dataGridViewSamples.RowTemplate.Height = 30;
            this.dataGridViewSamples.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSamples.Size = new System.Drawing.Size(452, 280);
            this.dataGridViewSamples.TabIndex = 4;
            this.dataGridViewSamples.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSamples_CellDoubleClick);
            // 
            // buttonSelect
            // 
            this.buttonSelect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonSelect.Location = new System.Drawing.Point(176, 385);
            this.buttonSelect.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSelect.Name = StringTable.Resolve(187905);
            this.buttonSelect.Size = new System.Drawing.Size(129, 44);
            this.buttonSelect.TabIndex = 5;
            this.buttonSelect.Text = StringTable.Resolve(187922);
            this.buttonSelect.UseVisualStyleBackColor = true;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.Location = new System.Drawing.Point(107, 331);
            this.dateTimePicker.Name = StringTable.Resolve(187933);
            this.dateTimePicker.Size = new System.Drawing.Size(278, 23);
            this.dateTimePicker.TabIndex = 6;
            this.dateTimePicker.Value = new System.DateTime(2021, 1, 19, 12, 0, 0, 0);
            // 
            // SampleSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(498, 476);
            this.Controls.Add(this.dateTimePicker);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.dataGridViewSamples);
            this.Font = new System.Drawing.Font(StringTable.Resolve(335), 9.75F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = StringTable.Resolve(187954);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.Resolve(188001);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SampleSelectionForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSamples)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
