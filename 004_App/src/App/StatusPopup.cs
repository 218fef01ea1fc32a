using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Small topmost window that shows one line of text while a long task runs. It has no buttons;
    /// the caller closes it.
    /// </summary>
    internal class StatusPopup : Form
    {
        private System.ComponentModel.IContainer components;
        private Label messageLabel;

        internal StatusPopup()
        {
            InitializeComponent();
        }

        internal void SetMessage(string message)
        {
            messageLabel.Text = message;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.messageLabel = new Label();
            this.SuspendLayout();
            this.messageLabel.Dock = DockStyle.Fill;
            this.messageLabel.Location = new Point(0, 0);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new Size(300, 80);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(300, 80);
            this.ControlBox = false;
            this.Controls.Add(this.messageLabel);
            this.Font = new Font(FontFamily.GenericSansSerif, 9F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StatusPopup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
