/*
 * Shows a small fixed-size window that asks for one text value, prefilled with the value passed
 * in, and reports the outcome through Result. Callers read Result after the window closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    internal class InputDialog : Form
    {
        private System.ComponentModel.IContainer components;

        private Label promptLabel;

        private Button okButton;

        private Button cancelButton;

        private TextBox valueTextBox;

        /// <summary>
        /// OK copies the text box contents here and Cancel sets an empty string. Closing the window
        /// any other way leaves it at this initial empty string, so Cancel and an empty OK look the
        /// same.
        /// </summary>
        internal string Result = "";

        internal InputDialog(string initialValue)
        {
            // Must run first, because it creates the controls that the lines below write to. Their
            // design-time captions are then replaced by translated ones.
            this.InitializeComponent();
            this.valueTextBox.Text = initialValue;
            this.promptLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(191573), false);
            this.Text = Localizer.LookupTranslation(StringTable.Resolve(191664), false);
            this.okButton.Text = Localizer.LookupTranslation(StringTable.Resolve(191717), false);
            this.cancelButton.Text = Localizer.LookupTranslation(StringTable.Resolve(175372), false);
            this.okButton.Click += new EventHandler(this.OkButton_Click);
            this.cancelButton.Click += new EventHandler(this.CancelButton_Click);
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
            this.promptLabel = new Label();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.valueTextBox = new TextBox();
            base.SuspendLayout();
            this.promptLabel.AutoSize = true;
            this.promptLabel.Font = new Font(StringTable.Resolve(335), 8.25f);
            this.promptLabel.Location = new Point(44, 19);
            this.promptLabel.Name = StringTable.Resolve(2009);
            this.promptLabel.Size = new Size(35, 13);
            this.promptLabel.TabIndex = 0;
            this.promptLabel.Text = StringTable.Resolve(2009);
            this.okButton.Cursor = Cursors.Hand;
            this.okButton.Location = new Point(85, 85);
            this.okButton.Name = StringTable.Resolve(191456);
            this.okButton.Size = new Size(83, 46);
            this.okButton.TabIndex = 1;
            this.okButton.Text = StringTable.Resolve(16022);
            this.okButton.UseVisualStyleBackColor = true;
            this.cancelButton.Cursor = Cursors.Hand;
            this.cancelButton.Location = new Point(322, 85);
            this.cancelButton.Name = StringTable.Resolve(190260);
            this.cancelButton.Size = new Size(83, 46);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = StringTable.Resolve(191467);
            this.cancelButton.UseVisualStyleBackColor = true;
            this.valueTextBox.Font = new Font(StringTable.Resolve(335), 8.25f);
            this.valueTextBox.Location = new Point(46, 51);
            this.valueTextBox.Name = StringTable.Resolve(191482);
            this.valueTextBox.Size = new Size(138, 21);
            this.valueTextBox.TabIndex = 3;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(496, 143);
            base.Controls.Add(this.valueTextBox);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.okButton);
            base.Controls.Add(this.promptLabel);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = StringTable.Resolve(191499);
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            this.Text = StringTable.Resolve(191536);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            this.Result = this.valueTextBox.Text;
            base.Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.Result = "";
            base.Close();
        }
    }
}
