using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Shows the release notes installed beside the program (WhatsNew.txt).
    /// </summary>
    internal class WhatsNew : Form
    {
        private System.ComponentModel.IContainer components;
        private TextBox notesTextBox;

        internal WhatsNew()
        {
            this.InitializeComponent();
            string path = Path.Combine(Application.StartupPath, "WhatsNew.txt");
            this.notesTextBox.Text = File.Exists(path) ? File.ReadAllText(path) : "";
            this.notesTextBox.Select(0, 0);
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
            this.notesTextBox = new TextBox();
            this.SuspendLayout();
            this.notesTextBox.BackColor = SystemColors.Window;
            this.notesTextBox.Dock = DockStyle.Fill;
            this.notesTextBox.Multiline = true;
            this.notesTextBox.Name = "notesTextBox";
            this.notesTextBox.ReadOnly = true;
            this.notesTextBox.ScrollBars = ScrollBars.Vertical;
            this.notesTextBox.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(520, 420);
            this.Controls.Add(this.notesTextBox);
            this.MinimizeBox = false;
            this.Name = "WhatsNew";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Localizer.TranslateWithFallback(StringTable.Resolve(200265), false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
