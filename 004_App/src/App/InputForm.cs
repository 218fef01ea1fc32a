using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Asks for the amount of the colorant chosen in the page list and hands it to the page list,
    /// which saves the entry.
    /// </summary>
    internal class InputForm : Form
    {
        private System.ComponentModel.IContainer components;
        private PageListForm2 pageList;
        private Label promptLabel;
        private Button okButton;
        private Button cancelButton;

        internal TextBox ValueBox;

        internal InputForm(PageListForm2 pageList)
        {
            this.pageList = pageList;
            InitializeComponent();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            Close();
            pageList.SaveEntry(ValueBox.Text);
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ValueBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits and one decimal point only.
            FilterSanitizer.FilterDecimalKeyPress(sender, e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                OkButton_Click(null, null);
                return true;
            }
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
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
            this.ValueBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            this.promptLabel.AutoSize = true;
            this.promptLabel.Location = new Point(20, 20);
            this.promptLabel.Name = "promptLabel";
            this.promptLabel.Size = new Size(46, 13);
            this.promptLabel.TabIndex = 0;
            this.promptLabel.Text = "Amount";
            this.ValueBox.Location = new Point(20, 42);
            this.ValueBox.Name = "ValueBox";
            this.ValueBox.Size = new Size(200, 20);
            this.ValueBox.TabIndex = 1;
            this.ValueBox.KeyPress += new KeyPressEventHandler(this.ValueBox_KeyPress);
            this.okButton.Cursor = Cursors.Hand;
            this.okButton.Location = new Point(20, 78);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(90, 30);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OkButton_Click);
            this.cancelButton.Cursor = Cursors.Hand;
            this.cancelButton.Location = new Point(130, 78);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(90, 30);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.CancelButton_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(244, 124);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.ValueBox);
            this.Controls.Add(this.promptLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Amount";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
