using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Asks whether the corrected amounts from a colour measurement are to be used. The caller
    /// reads Confirmed and the two column names after the dialog closes; until Yes is clicked they
    /// name the plain amount and running-total columns.
    /// </summary>
    internal class ConfirmDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private Label questionLabel;
        private Button yesButton;
        private Button noButton;

        internal bool Confirmed = false;

        /// <summary>
        /// The amount column to read.
        /// </summary>
        internal string ResultCode = MeasurementModel.TargetColumn;

        /// <summary>
        /// The running-total column that goes with ResultCode.
        /// </summary>
        internal string ResultDetail = MeasurementModel.AccumulatedColumn;

        internal ConfirmDialog()
        {
            InitializeComponent();
        }

        private void YesButton_Click(object sender, EventArgs e)
        {
            // The corrected amounts are in the parts and grams columns that CostReport adds.
            Confirmed = true;
            ResultCode = StringTable.Resolve(9661);
            ResultDetail = StringTable.Resolve(9670);
            Close();
        }

        private void NoButton_Click(object sender, EventArgs e)
        {
            Close();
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
            this.questionLabel = new Label();
            this.yesButton = new Button();
            this.noButton = new Button();
            this.SuspendLayout();
            this.questionLabel.Location = new Point(12, 12);
            this.questionLabel.Name = "questionLabel";
            this.questionLabel.Size = new Size(296, 50);
            this.questionLabel.TabIndex = 0;
            this.questionLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.yesButton.Cursor = Cursors.Hand;
            this.yesButton.Location = new Point(60, 72);
            this.yesButton.Name = "yesButton";
            this.yesButton.Size = new Size(90, 32);
            this.yesButton.TabIndex = 1;
            this.yesButton.UseVisualStyleBackColor = true;
            this.yesButton.Click += new EventHandler(this.YesButton_Click);
            this.noButton.Cursor = Cursors.Hand;
            this.noButton.Location = new Point(170, 72);
            this.noButton.Name = "noButton";
            this.noButton.Size = new Size(90, 32);
            this.noButton.TabIndex = 2;
            this.noButton.UseVisualStyleBackColor = true;
            this.noButton.Click += new EventHandler(this.NoButton_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(320, 116);
            this.Controls.Add(this.noButton);
            this.Controls.Add(this.yesButton);
            this.Controls.Add(this.questionLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
