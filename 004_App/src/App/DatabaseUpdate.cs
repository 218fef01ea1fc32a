using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Updates the formula database from a database file the user picks: every table of the
    /// current database is emptied and refilled from the same table of that file.
    /// </summary>
    internal class DatabaseUpdate : Form
    {
        private System.ComponentModel.IContainer components;
        private Label fileLabel;
        private TextBox fileTextBox;
        private Button browseButton;
        private Button updateButton;
        private Label statusLabel;

        internal DatabaseUpdate()
        {
            this.InitializeComponent();
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = StringTable.Resolve(189276);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.fileTextBox.Text = dialog.FileName;
            }
        }

        private void UpdateButton_Click(object sender, EventArgs e)
        {
            // A path that does not exist does nothing and shows no message.
            if (!System.IO.File.Exists(this.fileTextBox.Text))
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            this.updateButton.Enabled = false;
            try
            {
                // Names come from the current database, so a table found only in the chosen file
                // is not copied.
                foreach (string table in Program.PrimaryFlags.GetTableNames())
                {
                    Program.PrimaryFlags.CopyTableData(this.fileTextBox.Text, "updatesource", table, false, false, true);
                }
            }
            catch (Exception exception)
            {
                // Tables copied before the failure keep their new content.
                this.statusLabel.Text = exception.Message;
            }
            // Reached after success or failure alike, since the catch takes every exception. On
            // success the status label keeps its earlier text.
            this.updateButton.Enabled = true;
            this.Cursor = Cursors.Default;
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
            this.fileLabel = new Label();
            this.fileTextBox = new TextBox();
            this.browseButton = new Button();
            this.updateButton = new Button();
            this.statusLabel = new Label();
            this.SuspendLayout();
            this.fileLabel.AutoSize = true;
            this.fileLabel.Location = new Point(12, 15);
            this.fileLabel.Name = "fileLabel";
            this.fileTextBox.Location = new Point(12, 35);
            this.fileTextBox.Name = "fileTextBox";
            this.fileTextBox.Size = new Size(330, 20);
            this.fileTextBox.TabIndex = 0;
            this.browseButton.Cursor = Cursors.Hand;
            this.browseButton.Location = new Point(350, 32);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new Size(80, 26);
            this.browseButton.TabIndex = 1;
            this.browseButton.Text = Localizer.LookupTranslation(StringTable.Resolve(191343), false);
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new EventHandler(this.BrowseButton_Click);
            this.updateButton.Cursor = Cursors.Hand;
            this.updateButton.Location = new Point(350, 70);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new Size(80, 28);
            this.updateButton.TabIndex = 2;
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new EventHandler(this.UpdateButton_Click);
            this.statusLabel.Location = new Point(12, 70);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new Size(330, 40);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(444, 118);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.fileTextBox);
            this.Controls.Add(this.fileLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DatabaseUpdate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Localizer.LookupTranslation(StringTable.Resolve(201898), false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
